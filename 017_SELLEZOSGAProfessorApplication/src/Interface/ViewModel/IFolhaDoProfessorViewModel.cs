/*
 * Bindable contract whose only own member is a settable IsBusy flag.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System.ComponentModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IFolhaDoProfessorViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        bool IsBusy { get; set; }
    }
}
