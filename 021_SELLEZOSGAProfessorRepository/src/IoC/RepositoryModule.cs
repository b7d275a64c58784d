/*
 * Registers the container bindings for the repository layer. Configure binds each repository
 * interface to its concrete class under the PerWebRequest lifestyle. It also stores the container
 * in a static property so other code can reach it later.
 */
#region

using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Repository.Repositories;
#endregion

namespace SELLEZO.SGAProfessor.Repository.IoC
{
    public class RepositoryModule : ISMCContainerModule
    {
        /// <summary>
        /// Stays null until Configure runs, so any code that reads Container must run after this
        /// module is configured; a second Configure call replaces the stored container.
        /// </summary>
        public static ISMCIocContainer Container { get; private set; }

        public void Configure(ISMCIocContainer container)
        {
            // The container is stored before the registrations, so it is already set even if a
            // Register call throws.
            Container = container;
            // All fourteen bindings use the same PerWebRequest lifestyle. A new repository needs a
            // line here pairing its interface with its class, or resolving that interface through
            // this container will fail.
            container.Register<ITurmaRepository, TurmaRepository>(Lifestyle.PerWebRequest);
            container.Register<IUsuarioRepository, UsuarioRepository>(Lifestyle.PerWebRequest);
            container.Register<IAlunoRepository, AlunoRepository>(Lifestyle.PerWebRequest);
            container.Register<IAvaliacaoRepository, AvaliacaoRepository>(Lifestyle.PerWebRequest);
            container.Register<IGradeRepository, GradeRepository>(Lifestyle.PerWebRequest);
            container.Register<IProfessorRepository, ProfessorRepository>(Lifestyle.PerWebRequest);
            container.Register<IMatriculaRepository, MatriculaRepository>(Lifestyle.PerWebRequest);
            container.Register<IHorarioRepository, HorarioRepository>(Lifestyle.PerWebRequest);
            container.Register<IFrequenciaRepository, FrequenciaRepository>(Lifestyle.PerWebRequest);
            container.Register<IMensagemRepository, MensagemRepository>(Lifestyle.PerWebRequest);
            container.Register<IApuracaoRepository, ApuracaoRepository>(Lifestyle.PerWebRequest);
            container.Register<IAlunoAulaFrequenciaRepository, AlunoAulaFrequenciaRepository>(Lifestyle.PerWebRequest);
            container.Register<IAulaFrequenciaRepository, AulaFrequenciaRepository>(Lifestyle.PerWebRequest);
            container.Register<ITurmaFrequenciaRepository, TurmaFrequenciaRepository>(Lifestyle.PerWebRequest);
        }
    }
}
