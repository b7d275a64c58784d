using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.SGAProfessor.Domain.DomainServices;
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;

namespace SELLEZO.SGAProfessor.Domain.IoC
{
    /// <summary>
    /// Módulo de inversão de controle da camada Domain
    /// </summary>
    public class DomainModule : ISMCContainerModule
    {
        /// <summary>
        /// Stub para acessar o container da aplicação
        /// </summary>
        public static ISMCIocContainer Container { get; private set; }

        /// <summary>
        /// Metodo de registro de dependencias da camada de dominio
        /// </summary>
        /// <param name="container">Container de injeção da aplicação</param>
        public void Configure(ISMCIocContainer container)
        {
            // Stored before any registration so code reading DomainModule.Container can resolve
            // the services registered here once Configure has run; it stays null until then and is
            // replaced if Configure runs again.
            Container = container;
            // Every domain service is registered as transient, so each resolve gets a new
            // instance. Nothing here holds state that must be shared between callers.
            container.Register<IUsuarioDomainService, UsuarioDomainService>(Lifestyle.Transient, false);
            container.Register<ITurmaDomainService, TurmaDomainService>(Lifestyle.Transient, false);
            container.Register<IAlunoDomainService, AlunoDomainService>(Lifestyle.Transient, false);
            container.Register<IAvaliacaoDomainService, AvaliacaoDomainService>(Lifestyle.Transient, false);
            container.Register<IHorarioDomainService, HorarioDomainService>(Lifestyle.Transient, false);
            container.Register<ITurmaFrequenciaDomainService, TurmaFrequenciaDomainService>(Lifestyle.Transient, false);
            container.Register<IGradeDomainService, GradeDomainService>(Lifestyle.Transient, false);
            container.Register<IMensagemDomainService, MensagemDomainService>(Lifestyle.Transient, false);
            container.Register<IProfessorDomainService, ProfessorDomainService>(Lifestyle.Transient, false);
            container.Register<IApuracaoDomainService, ApuracaoDomainService>(Lifestyle.Transient, false);
        }
    }
}
