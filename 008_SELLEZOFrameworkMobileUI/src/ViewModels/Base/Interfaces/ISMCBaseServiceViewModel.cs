using SELLEZO.Framework.Mobile.Model.Logging;
using SELLEZO.Framework.Mobile.UI.CustomControls.Modal.Interfaces;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;

namespace SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces
{
    /// <summary>
    /// View model com os serviços de navegação, mensagens, modal e log.
    /// </summary>
    public interface ISMCBaseServiceViewModel : ISMCViewModel
    {
        ISMCNavigationService Navigation { get; }

        ISMCDialogService Message { get; set; }

        ISMCModal Modal { get; set; }

        ISMCLogger Logger { get; }
    }
}
