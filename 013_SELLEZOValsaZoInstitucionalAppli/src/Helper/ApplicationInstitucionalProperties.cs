/*
 * Static holder whose private AppSettings property resolves ISMCSettings from the current IoC
 * container on every read, caching nothing.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.IoC;


namespace SELLEZO.ValsaZo.Institucional.Application.Helper
{
    public static class ApplicationInstitucionalProperties
    {
        private static ISMCSettings AppSettings
        {
            get
            {
                return SELLEZOIocContainer.Current.Create<ISMCSettings>();
            }
        }
    }
}
