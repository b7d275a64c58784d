/*
 * Registers the three institutional services with the IoC container as singletons and keeps that
 * container in a static property, so other code can resolve from it once Configure has run.
 */
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.ValsaZo.Institucional.Services.Interface;
using SELLEZO.ValsaZo.Institucional.Services.Services;

namespace SELLEZO.ValsaZo.Institucional.Services.IoC
{
    public class InstitucionalServiceModel : ISMCContainerModule
    {
        /// <summary>
        /// Stays null until Configure runs.
        /// </summary>
        public static ISMCIocContainer Container { get; private set; }

        public void Configure(ISMCIocContainer container)
        {
            Container = container;
            container.Register<IInstitucionalServices, InstitucionalServices>(Lifestyle.Singleton, false);
            container.Register<IInstitucionalMasterDataServices, InstitucionalMasterDataServices>(Lifestyle.Singleton, false);
            container.Register<INotificacoesService, NotificacoesService>(Lifestyle.Singleton, false);
        }
    }
}
