/*
 * Extends ISMCViewModel with one settable property, NoticiaSelecionada, typed NoticiaViewModel
 * from the ViewModel.InputModel namespace.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface IDetalheNoticiaViewModel : ISMCViewModel
    {
        /// <summary>
        /// Notícia
        /// </summary>
        NoticiaViewModel NoticiaSelecionada { get; set; }
    }
}
