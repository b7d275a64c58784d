/*
 * A view model with no members of its own: its constructor only passes the navigation service to
 * the base class, so every behavior it has comes from there.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class ArquivoNoticiaViewModel : SELLEZOBaseServiceViewModel, IArquivoNoticiaViewModel
    {
        #region [ Construtores ]

        public ArquivoNoticiaViewModel(ISMCNavigationService navigation) : base(navigation)
        {

        }
        #endregion
    }
}
