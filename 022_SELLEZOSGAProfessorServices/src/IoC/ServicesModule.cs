/*
 * Wires the service layer into the dependency container: Configure keeps the container in a static
 * property for later lookups and maps six service interfaces to their implementations, so those
 * services resolve only after Configure has run.
 */
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.SGAProfessor.Services.Services.Professor;
using SELLEZO.SGAProfessor.Services.Resources;


namespace SELLEZO.SGAProfessor.Services.IoC
{
    public class ServicesModule : ISMCContainerModule
    {

        /// <summary>
        /// Null until Configure runs; each later call replaces it.
        /// </summary>
        public static ISMCIocContainer Container { get; private set; }

        public void Configure(ISMCIocContainer container)
        {
            Container = container;
            container.Register<IProfessorAcademicoService, ProfessorAcademicoService>();
            container.Register<IMasterDataService, MasterDataService>();
            container.Register<INoticiaService, NoticiaService>();
            container.Register<IProfessorService, ProfessorService>();
            container.Register<INotificacoesService, NotificacoesService>();
            container.Register<IFrequenciaService, FrequenciaService>();
        }
    }
}
