/*
 * Bindable contract whose one own member, RecuperaTurmas, returns Task and takes a pullRefresh
 * flag.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System.ComponentModel;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface ITurmaListViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        Task RecuperaTurmas(bool pullRefresh);
    }
}
