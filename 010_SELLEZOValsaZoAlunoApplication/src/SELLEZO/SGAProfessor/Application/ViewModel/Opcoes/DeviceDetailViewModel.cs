/*
 * A view model for a device-detail screen, built on the framework's service view model base. Its
 * constructor passes the navigation service to the base and sets IsBusy to true, so the screen
 * starts in the busy state.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Opcoes
{
    public class DeviceDetailViewModel : SELLEZOBaseServiceViewModel, IDeviceDetailViewModel
    {
        #region Construtores

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public DeviceDetailViewModel(ISMCNavigationService navigation, ISMCConnectivity connection) : base( navigation)
        {
            IsBusy = true;
        }

        #endregion Construtores
    }
}
