/*
 * Builds containers, and can attach a dynamic proxy that the generic Create and Resolve use. The
 * proxy is assigned after the constructor has run.
 */
using SELLEZO.Framework.Mobile.Core.AOP;

namespace SELLEZO.Framework.Mobile.SimpleInjector
{
    public class SELLEZOFrameworkSimpleInjectorContainerFactory
    {
        public static SELLEZOFrameworkSimpleInjectorContainer Create()
        {
            return new SELLEZOFrameworkSimpleInjectorContainer();
        }

        public static SELLEZOFrameworkSimpleInjectorContainer Create(ISMCPortableDynamicProxy dynamicProxy)
        {
            return new SELLEZOFrameworkSimpleInjectorContainer { DynamicProxy = dynamicProxy };
        }
    }
}
