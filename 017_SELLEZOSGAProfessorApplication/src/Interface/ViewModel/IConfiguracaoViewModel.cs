using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System.ComponentModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    /// <summary>
    /// Teacher settings: stay connected, notifications, profile and device details.
    /// </summary>
    public interface IConfiguracaoViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        bool PermanecerConectado { get; set; }
        bool NotificacaoProfessor { get; set; }
    }
}
