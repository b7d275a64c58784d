using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System.ComponentModel;
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    /// <summary>
    /// Authorised timesheet mirrors of the teacher, one per month; selecting one opens it.
    /// </summary>
    public interface IEspelhoDePontoListViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        ICommand RecarregarEspelhoDePontoCommand { get; }
    }
}
