/*
 * Wires this library's services into an IoC container. The container calls Configure on this
 * module, which keeps the container in a static property and then maps each service interface to
 * its implementation. Container stays null until Configure has run, so code that reads it must run
 * after module setup. A later call to Configure replaces the stored container.
 */
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Services.Interface.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.Services;
using SELLEZO.ValsaZo.Aluno.Services.Services.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.Services.StrictoSensu;
using StrictoSensuInterface = SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu;

namespace SELLEZO.ValsaZo.Aluno.Services.IoC
{
    /// <summary>
    /// Módulo para registrar os serviços desta biblioteca
    /// </summary>
    public class AlunoServiceModule : ISMCContainerModule
    {
        /// <summary>
        /// Recupera o container atual para esta aplicação
        /// </summary>
        public static ISMCIocContainer Container { get; private set; }

        /// <summary>
        /// Receives the application's container and records every mapping this library provides; no
        /// services are resolved here, only registered.
        /// </summary>
        public void Configure(ISMCIocContainer container)
        {
            // Stored before the registrations so other code can resolve these services through
            // AlunoServiceModule.Container.
            Container = container;

            // Every mapping here uses Lifestyle.Transient with the same false second argument, so
            // a new registration needs matching arguments to behave like the others.
            container.Register<IHorarioService, HorarioService>(Lifestyle.Transient, false);
            container.Register<IDisciplinaService, DisciplinaService>(Lifestyle.Transient, false);
            container.Register<ICalendarioService, CalendarioService>(Lifestyle.Transient, false);
            container.Register<IAlunoTurmaService, AlunoTurmaService>(Lifestyle.Transient, false);
            container.Register<IDadosFinanceirosService, DadosFinanceirosService>(Lifestyle.Transient, false);
            container.Register<IMaterialDidaticoService, MaterialDidaticoService>(Lifestyle.Transient, false);
            container.Register<INoticiaService, NoticiaService>(Lifestyle.Transient, false);
            container.Register<IInformacoesUsuarioService, InformacoesUsuarioService>(Lifestyle.Transient, false);
            container.Register<IMensagensService, MensagensService>(Lifestyle.Transient, false);
            container.Register<IComunicacaoService, ComunicacaoService>(Lifestyle.Transient, false);
            container.Register<INotificacoesService, NotificacoesService>(Lifestyle.Transient, false);
            container.Register<IUrlAplicativoService, UrlAplicativoService>(Lifestyle.Transient, false);
            container.Register<IQuestionarioService, QuestionarioService>(Lifestyle.Transient, false);

            //Serviços de Stricto Sensu
            container.Register<StrictoSensuInterface.ITurmaStrictoSensuService, TurmaStrictoSensuService>(Lifestyle.Transient, false);
            // The interface is taken through the StrictoSensuInterface alias, while the
            // implementation comes from the imported Services.StrictoSensu namespace.
            container.Register<StrictoSensuInterface.IAlunoStrictoSensuService, AlunoStrictoSensuService>(Lifestyle.Transient, false);
        }
    }
}
