using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System.ComponentModel;
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    /// <summary>
    /// Options of the teacher's Mais tab; selecting an option runs it.
    /// </summary>
    public interface IOpcoesViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        ICommand InstitucionalCommand { get; }
    }
}
