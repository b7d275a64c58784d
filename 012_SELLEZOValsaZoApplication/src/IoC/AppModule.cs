/*
 * Registers the login-selection page and view model, the login helper and two platform services in
 * the container it is given, and keeps that container in a static property so code outside
 * injection can resolve from it. The pages, view models and login helper are registered as
 * transient, so each resolve builds a new instance. The two platform services are supplied by
 * factories that ask the Xamarin.Forms DependencyService.
 */
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Application.Interface;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Application.ViewModel;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using Xamarin.Forms;
using SELLEZO.ValsaZo.Institucional.Application.Page;
using SELLEZO.ValsaZo.Institucional.Application.Helper;

namespace SELLEZO.ValsaZo.Application.IoC
{
    /// <summary>
    /// Registrador de dependências
    /// </summary>
    public class AppModule : ISMCContainerModule
    {
        #region Propriedades

        /// <summary>
        /// Null until Configure runs, which is the only place that assigns it.
        /// </summary>
        public static ISMCIocContainer Container { get; private set; }

        #endregion Propriedades

        #region Configuração

        /// <summary>
        /// IOC Container
        /// </summary>
        public void Configure(ISMCIocContainer container)
        {
            // Stored before any registration, so the static Container is the same instance these
            // calls fill.
            Container = container;

            container.Register<ISelecionarLoginPage, SelecionarLoginPage>(Lifestyle.Transient);
            container.Register<ISelecionarLoginViewModel, SelecionarLoginViewModel>(Lifestyle.Transient);

        

            #region Login
           
            container.Register<ILoginHelper, LoginHelper>(Lifestyle.Transient);

            #endregion

            #region Plugins

            // The factory defers the DependencyService lookup until the service is resolved, so
            // the implementation registered by the platform project is the one returned.
            container.Register<IOutboundMessage>(() => DependencyService.Get<IOutboundMessage>());
            container.Register<ISMCGoogleAnalytics>(() => DependencyService.Get<ISMCGoogleAnalytics>());
            #endregion Plugins

        }

        #endregion Configuração
    }
}
