using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.Framework.Mobile.Core.ViewModels.Login.Interface
{
    /// <summary>
    /// View model da página de login.
    /// </summary>
    public interface ISMCLoginViewModel : ISMCViewModel
    {
    }
}
