/*
 * Checks the shared container's registrations and lifestyles, and one instance registration on a
 * new container.
 */
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Authentication;
using SELLEZO.Framework.Mobile.Model.Interfaces;
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.Service.Interface;
using SELLEZO.Framework.Mobile.SimpleInjector;
using SELLEZO.Framework.Mobile.SQLite.Context;
using SELLEZO.Framework.Mobile.SQLite.Interfaces;
using SELLEZO.Framework.Mobile.UI.Navigation;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using Xamarin.Forms;
using Xunit;

namespace SELLEZO.ValsaZo.Tests
{
    [Collection(ColecaoApp.Nome)]
    public class IoCTeste
    {
        [Fact]
        public void Configure_RegistraOsModulosBaseEOsPassados()
        {
            var container = SELLEZOIocContainer.Current;

            // The framework's base modules are registered along with the test module.
            Assert.IsType<SMCSASAuthenticationModel>(container.Resolve<ISMCSASAuthenticationModel>());
            Assert.IsType<SELLEZODbContext>(container.Resolve<ISMCDbContext>());
            Assert.IsType<SELLEZONavigationService>(container.Resolve<ISMCNavigationService>());
            Assert.IsType<ServicoTeste>(container.Resolve<IServicoTeste>());
            // ISMCSQLite from the container is the same object as the one from Xamarin's
            // DependencyService.
            Assert.Same(DependencyService.Get<ISMCSQLite>(), container.Resolve<ISMCSQLite>());
        }

        [Fact]
        public void Lifestyle_SingletonDaAMesmaInstanciaETransientNovas()
        {
            var container = SELLEZOIocContainer.Current;

            // Registered by interface as a singleton, so every resolve returns the same instance.
            Assert.Same(container.Resolve<IServicoTeste>(), container.Resolve<IServicoTeste>());
            Assert.Same(container.Resolve<ISMCAuthenticationServiceSAS>(), container.Resolve<ISMCAuthenticationServiceSAS>());
            // The class itself is registered as transient, so each resolve builds a new object.
            Assert.NotSame(container.Resolve<ServicoTeste>(), container.Resolve<ServicoTeste>());
        }

        [Fact]
        public void Register_InstanciaPorSuaInterface_ResolveEssaInstancia()
        {
            // A new container, separate from the shared one, so this registration does not touch
            // the app's.
            var container = new SELLEZOFrameworkSimpleInjectorContainer();
            var servico = new ServicoTeste();

            container.Register<IServicoTeste>(servico, Lifestyle.Singleton);
            // The test registers before calling Configure and resolves only afterwards.
            container.Configure();

            Assert.Same(servico, container.Resolve<IServicoTeste>());
        }
    }
}
