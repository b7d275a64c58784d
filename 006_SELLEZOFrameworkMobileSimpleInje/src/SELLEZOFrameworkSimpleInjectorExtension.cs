/*
 * Converts the framework's lifestyle enum to Simple Injector lifestyles for Configure. Request
 * becomes Scoped and Singleton stays Singleton.
 */
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SimpleLifestyle = SimpleInjector.Lifestyle;

namespace SELLEZO.Framework.Mobile.SimpleInjector
{
    public static class SELLEZOFrameworkSimpleInjectorExtension
    {
        public static SimpleLifestyle GetImplementationLifestyle(this Lifestyle lifestyle)
        {
            switch (lifestyle)
            {
                case Lifestyle.Request:
                    return SimpleLifestyle.Scoped;
                case Lifestyle.Singleton:
                    return SimpleLifestyle.Singleton;
                // Every other value, including Transient and any undefined enum value, falls
                // through to Transient.
                default:
                    return SimpleLifestyle.Transient;
            }
        }
    }
}
