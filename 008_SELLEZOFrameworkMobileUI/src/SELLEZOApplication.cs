/*
 * Base application that stores an optional platform module, creates a fresh module container, then
 * calls the SELLEZOFrameworkSetup hook from its constructor.
 */
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.Model.IoC;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI
{
    public class SELLEZOApplication : Application
    {
        #region Propriedades

        public ISMCContainerModule PlatformModule { get; private set; }

        public SELLEZOContainerModuleCollection Container { get; private set; }

        #endregion

        #region Construtores
        protected SELLEZOApplication(ISMCContainerModule platformModule = null)
        {
            PlatformModule = platformModule;

            Container = SELLEZOContainerModuleCollection.New();

            SELLEZOFrameworkSetup();
        }
        #endregion

        #region Sobrescritas

        /// <summary>
        /// Runs inside the base constructor, after PlatformModule and Container are set but before
        /// a derived constructor's body runs.
        /// </summary>
        protected virtual void SELLEZOFrameworkSetup() { }



        #endregion

    }
}
