using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System.ComponentModel;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    /// <summary>
    /// Teacher's virtual card, shown as the HTML the service returns.
    /// </summary>
    public interface ICarteirinhaProfessorViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        WebViewSource ContentSource { get; set; }
    }
}
