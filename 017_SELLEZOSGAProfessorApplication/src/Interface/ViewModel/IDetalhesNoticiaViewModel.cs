/*
 * Bindable contract exposing one settable NoticiaViewModel, taken from the ViewModel.Noticias
 * namespace, as NoticiaSelecionada.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.Noticias;
using System.ComponentModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IDetalhesNoticiaViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        NoticiaViewModel NoticiaSelecionada { get; set; }
    }
}
