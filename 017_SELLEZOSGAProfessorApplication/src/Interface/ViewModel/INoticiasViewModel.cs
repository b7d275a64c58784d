/*
 * Bindable contract that also implements INavigationFromPush and IPushCompletedTask from the
 * push-notification namespace and exposes a read-only VisualizarNoticiaCommand.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using System.ComponentModel;
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
	public interface INoticiasViewModel : ISMCViewModel, INotifyPropertyChanged, INavigationFromPush, IPushCompletedTask
	{
		ICommand VisualizarNoticiaCommand { get; }
	}
}
