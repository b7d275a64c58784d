/*
 * Container module for this model layer: when it is applied to a container, it maps
 * ISMCSASAuthenticationModel to SMCSASAuthenticationModel.
 */
using SELLEZO.Framework.Mobile.Model.Authentication;
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.Model.Interfaces;

namespace SELLEZO.Framework.Mobile.Model.IoC
{
    public class SELLEZOFrameworkMobileModelModule : ISMCContainerModule
    {
        public SELLEZOFrameworkMobileModelModule() { }

        public void Configure(ISMCIocContainer container)
        {
            // Transient is passed explicitly even though it is also the default value of the
            // lifestyle parameter.
            container.Register<ISMCSASAuthenticationModel, SMCSASAuthenticationModel>(Lifestyle.Transient);
        }
    }
}
