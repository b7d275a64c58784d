using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.ValsaZo.Aluno.Application.Interface;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page;
using SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.Inicio;
using SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.Notas;
using SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.RetificacaoFalta;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes;
using SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.CredenciaisDeAcesso;
using SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.FaleConosco;
using SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.Financeiro;
using SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.RatingAula;
using SELLEZO.ValsaZo.Aluno.Application.Page.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.CPA;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.Inicio;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.MaisOpcoes;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.MaisOpcoes.CredencialDeAcesso;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.MaisOpcoes.FaleConosco;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.Notas;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.RetificarFalta;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Login;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.MaisOpcoes;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.MaisOpcoes.Financiero;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.MaisOpcoes.RatingAula;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.StrictoSensu;
using SELLEZO.SGAProfessor.Application.ViewModel.Opcoes;

namespace SELLEZO.ValsaZo.Aluno.Application.IoC
{
    /// <summary>
    /// Wires every screen and its screen logic into the container. Registrations use
    /// Lifestyle.Singleton, so resolving an interface yields the same instance for as long as the
    /// container lives; the pages shown in more than one place at once (class lists, Mais, material
    /// lists) and the material list view models are Transient (see there).
    /// </summary>
    public class AlunoApplicationModule : ISMCContainerModule
    {
        /// <summary>
        /// Static so that code outside the container can reach it. It stays null until Configure
        /// has run, so anything that reads it earlier gets null. The private setter means only this
        /// class assigns it.
        /// </summary>
        public static ISMCIocContainer Container { get; private set; }

        /// <summary>
        /// Container is assigned before any registration, so later modules can rely on it being set
        /// once this method is entered. Each call maps an interface to the concrete type the
        /// container builds for it. Because all lifetimes are singleton, a screen's fields survive
        /// between visits and are shared by every consumer of the interface.
        /// </summary>
        public void Configure(ISMCIocContainer container)
        {
            // Sets the container object to be used in the next SharedApplicationModule's to be configured.
            Container = container;

            // Paginas
            container.Register<IAlunoInicioPage, InicioPage>(Lifestyle.Singleton);
            // List screens are single instances, so returning to one shows the same object, with
            // whatever state it held when it was left.
            container.Register<IHorarioListPage, HorariosListPage>(Lifestyle.Singleton);
            // The class list is a tab root and is also pushed from Mais (materials, teaching plan), and
            // Mais is a tab root that is also pushed for the financial options: a page can have one
            // parent only, so these two are built anew each time.
            container.Register<IDisciplinaListPage, DisciplinaListPage>(Lifestyle.Transient);
            container.Register<INotasFrequenciaPage, NotasFrequenciaPage>(Lifestyle.Singleton);
            container.Register<ICalendarioListPage, CalendarioListPage>(Lifestyle.Singleton);
            // The tabbed screen is one shared instance like the rest, so there is one tab host per
            // container.
            container.Register<IAlunoTabbedPage, AlunoTabbedPage>(Lifestyle.Singleton);
            container.Register<IMaisOpcoesPage, MaisOpcoesPage>(Lifestyle.Transient);
            // Each folder level is a page of its own on the same stack, with its own level.
            container.Register<IMateriaisDidaticosListPage, MateriaisDidaticosListPage>(Lifestyle.Transient);
            container.Register<IParcelasFinanceiroListPage, ParcelasFinanceiroListPage>(Lifestyle.Singleton);

            container.Register<IHtmlNoticiaPage, HtmlNoticiaPage>(Lifestyle.Singleton);

            // The login screen is reused rather than rebuilt, so any input it holds stays in the
            // instance until its own code clears it.
            container.Register<ILoginAlunoPage, LoginAlunoPage>(Lifestyle.Singleton);
            container.Register<IConfiguracoesPage, ConfiguracoesPage>(Lifestyle.Singleton);

            // The teacher's Comunicação tab roots its own copy (ProfessorTabbedPage): a page stands in one tree.
            container.Register<IGrupoMensagemListPage, GrupoMensagemListPage>(Lifestyle.Transient);
            container.Register<IMensagemResumoListPage, MensagemResumoListPage>(Lifestyle.Singleton);
            container.Register<IDetalheMensagemPage, DetalheMensagemPage>(Lifestyle.Singleton);
            // A new page for each group shown, as its view model: its Recebidas/Enviadas choice is
            // its own.
            container.Register<IHistoricoMensagensPage, HistoricoMensagensPage>(Lifestyle.Transient);
            container.Register<IEnviarMensagemPage, EnviarMensagemPage>(Lifestyle.Singleton);
            container.Register<ISelecionarParticipantePage, SelecionarParticipantePage>(Lifestyle.Singleton);
            container.Register<ILerMensagemPage, LerMensagemPage>(Lifestyle.Singleton);
            container.Register<IVerListaDestinatariosPage, VerListaDestinatariosPage>(Lifestyle.Singleton);

            // The interface and concrete class are spelled differently. Binding is by type, so
            // both names must stay as declared.
            container.Register<ICarteirinhaVirtualPage, CarterinhaVirtualPages>(Lifestyle.Singleton);

            container.Register<IAulaListPage, AulaListPage>(Lifestyle.Singleton);
            container.Register<IDetalheNoticiaPage, DetalheNoticiaPage>(Lifestyle.Singleton);
            container.Register<IDetalhesParcelaFinanceiroPage, DetalhesParcelaFinanceiroPage>(Lifestyle.Singleton);

            // Strito
            // The stricto tabs Notas and Material are two pages of this kind, each with its own
            // view model (IsMaterialDidatico), so these are made anew on each resolve.
            container.Register<ITurmaStrictoSensuPage, TurmaStrictoSensuPage>(Lifestyle.Transient);
            // Pushed on a tab's stack: a page can have one parent only, and a new tab page (a new login,
            // a return from the institutional app) comes while the old stack may still hold it.
            container.Register<IDetalheDaNotaStrictoSensuPage, DetalheDaNotaStrictoSensuPage>(Lifestyle.Transient);
            // The concrete name omits the "De" found in the interface name. The mapping depends
            // only on the types given here.
            container.Register<ISelecionarInstituicaoDeEnsinoPage, SelecionarInstituicaoEnsinoPage>(Lifestyle.Singleton);
            container.Register<ILinhaDoTempoPage, LinhaDoTempoPage>(Lifestyle.Singleton);

            container.Register<IDetalheAvaliarAulaRatingPage, DetalheAvaliarAulaRatingPage>(Lifestyle.Singleton);

            // Graduacao Mais Opções
            container.Register<INotificacaoListPage, NotificacaoListPage>(Lifestyle.Singleton);
            container.Register<IDetalheDaNotificacaoPage, DetalheDaNotificacaoPage>(Lifestyle.Singleton);

            container.Register<IFaleConoscoPage, FaleConoscoPage>(Lifestyle.Singleton);

            container.Register<IDeviceDetailPage, DeviceDetailPage>(Lifestyle.Singleton);
            container.Register<ITermoAdesaoBolsaPage, TermoAdesaoBolsaPage>(Lifestyle.Singleton);


            // Graduacao Mais opções
            container.Register<IListaDeFaltasRetificacaoPage, ListaDeFaltasRetificacaoPage>(Lifestyle.Singleton);
            container.Register<IRetificacaoDeFaltaPage, RetificacaoDeFaltaPage>(Lifestyle.Singleton);


            container.Register<IParcelaNegociacaoListPage, ParcelaNegociacaoListPage>(Lifestyle.Singleton);
            container.Register<IResumoNegociacaoPage, ResumoNegociacaoPage>(Lifestyle.Singleton);

            // A material folder pushes another page of this kind over itself: one instance per page.
            container.Register<IListaDeMaterialStrictoSensuPage, ListaDeMaterialStrictoSensuPage>(Lifestyle.Transient);
            container.Register<ICredencialDeAcessoPage, CredencialDeAcessoPage>(Lifestyle.Singleton);
            container.Register<IAlterarSenhaPage, AlterarSenhaPage>(Lifestyle.Singleton);
            container.Register<IGenericWebViewPage, GenericWebViewPage>(Lifestyle.Singleton);
            // Each unanswered questionnaire pushes a banner of its own (QuestionarioHelper), so
            // several can stand at once: one instance per banner, page and view model.
            container.Register<IBannerPage, BannerPage>(Lifestyle.Transient);

            // The interface spelling differs from the class spelling. Renaming either one requires
            // updating this line. Pushed on the Mais tab's stack, so made anew as the grade detail is.
            container.Register<IHistoricoDeNotaFequenciaPage, HistoricoDeNotaFrequenciaPage>(Lifestyle.Transient);

            container.Register<ISuporteTecnicoPage, SuporteTecnicoPage>(Lifestyle.Singleton);
            container.Register<IControleAcessoEstacionamentoPage, ControleAcessoEstacionamentoPage>(Lifestyle.Singleton);

            // View Models
            container.Register<IInicioViewModel, InicioViewModel>(Lifestyle.Singleton);
            container.Register<IHorarioListViewModel, HorarioListViewModel>(Lifestyle.Singleton);
            container.Register<IDisciplinaMaterialListViewModel, DisciplinaMaterialListViewModel>(Lifestyle.Singleton);
            container.Register<IDisciplinaNotaListViewModel, DisciplinaNotaListViewModel>(Lifestyle.Singleton);
            // Grades and attendance logic is shared, so values loaded for one visit remain present
            // on the next until the instance refreshes them.
            container.Register<INotasFrequenciaViewModel, NotasFrequenciaViewModel>(Lifestyle.Singleton);
            container.Register<ICalendarioListViewModel, CalendarioListViewModel>(Lifestyle.Singleton);
            container.Register<IMaisOpcoesViewModel, MaisOpcoesViewModel>(Lifestyle.Singleton);
            container.Register<IMaisOpcoesStrictoSensuViewModel, MaisOpcoesStrictoSensuViewModel>(Lifestyle.Singleton);
            container.Register<IMateriaisDidaticosListViewModel, MateriaisDidaticosListViewModel>(Lifestyle.Transient);
            container.Register<IParcelasFinanceiroListViewModel, ParcelasFinanceiroListViewModel>(Lifestyle.Singleton);
            container.Register<IConfiguracoesViewModel, ConfiguracoesViewModel>(Lifestyle.Singleton);

            // The login logic instance is reused across sign-ins. Values it holds persist in the
            // instance unless its own code resets them.
            container.Register<ILoginAlunoViewModel, LoginAlunoViewModel>(Lifestyle.Singleton);
            container.Register<IHtmlNoticiaViewModel, HtmlNoticiaViewModel>(Lifestyle.Singleton);
            container.Register<IArquivoNoticiaViewModel, ArquivoNoticiaViewModel>(Lifestyle.Singleton);
            container.Register<IGrupoMensagemListViewModel, GrupoMensagemListViewModel>(Lifestyle.Singleton);
            container.Register<IMensagemResumoListViewModel, MensagemResumoListViewModel>(Lifestyle.Singleton);

            // A single message logic instance serves every message screen that resolves this
            // interface.
            container.Register<IMensagemViewModel, MensagemViewModel>(Lifestyle.Singleton);
            // One per page shown: each holds the lists of its own group and the message being
            // written, loaded once per instance.
            container.Register<IHistoricoMensagensViewModel, HistoricoMensagensViewModel>(Lifestyle.Transient);
            container.Register<IEnviarMensagemViewModel, EnviarMensagemViewModel>(Lifestyle.Transient);
            container.Register<ISelecionarParticipanteViewModel, SelecionarParticipanteViewModel>(Lifestyle.Singleton);
            container.Register<ILerMensagemViewModel, LerMensagemViewModel>(Lifestyle.Singleton);
            container.Register<IVerListaDestinatariosViewModel, VerListaDestinatariosViewModel>(Lifestyle.Singleton);

            container.Register<ICarteirinhaVirtualViewModel, CarteirinhaVirtualViewModel>(Lifestyle.Singleton);

            container.Register<IDetalheAvaliarAulaRatingViewModel, DetalheAvaliarAulaRatingViewModel>(Lifestyle.Singleton);
            container.Register<IDetalhesParcelaFinanceiroViewModel, DetalhesParcelaFinanceiroViewModel>(Lifestyle.Singleton);

            // The interface uses "Detalhe" while the class uses "Detalhes". Only the types matter
            // for resolution.
            container.Register<IDetalheNoticiaViewModel, DetalhesNoticiaViewModel>(Lifestyle.Singleton);
            container.Register<IAulaListViewModel, AulaListViewModel>(Lifestyle.Singleton);

            // Strito Sensu
            container.Register<ITurmaStrictoSensuViewModel, TurmaStrictoSensuViewModel>(Lifestyle.Transient);
            container.Register<IDetalheDaNotaStrictoSensuViewModel, DetalheDaNotaStrictoSensuViewModel>(Lifestyle.Singleton);
            // As with its screen, the class name lacks the "De" of its interface. Keep both in
            // step when renaming.
            container.Register<ISelecionarInstituicaoDeEnsinoViewModel, SelecionarInstituicaoEnsinoViewModel>(Lifestyle.Singleton);
            container.Register<ILinhaDoTempoViewModel, LinhaDoTempoViewModel>(Lifestyle.Singleton);
            container.Register<IParcelaFinanceiroListStrictoSensuViewModel, ParcelaFinanceiroListStrictoSensuViewModel>(Lifestyle.Singleton);

            // Graduacao 
            container.Register<ICPAViewModel,CPAViewModel>(Lifestyle.Singleton);
            container.Register<INotificacaoListViewModel, NotificacaoListViewModel>(Lifestyle.Singleton);
            container.Register<IDetalheDaNotificacaoViewModel, DetalheDaNotificacaoViewModel>(Lifestyle.Singleton);
            container.Register<IFaleConoscoViewModel, FaleConoscoViewModel>(Lifestyle.Singleton);

            container.Register<IDeviceDetailViewModel, DeviceDetailViewModel>(Lifestyle.Singleton);

            container.Register<ITermoAdesaoBolsaViewModel, TermoAdesaoBolsaViewModel>(Lifestyle.Singleton);


            container.Register<IDisciplinaPlanoDeEstudolListViewModel, DisciplinaPlanoDeEstudolListViewModel>(Lifestyle.Singleton);

            container.Register<IListaDeFaltasRetificacaoViewModel, ListaDeFaltasRetificacaoViewModel>(Lifestyle.Singleton);
            container.Register<IRetificacaoDeFaltaViewModel, RetificacaoDeFaltaViewModel>(Lifestyle.Singleton);

            // Financial option logic is shared, so installment and negotiation screens resolving
            // these interfaces each see one persistent instance.
            container.Register<IMaisOpcoesFinanceiroViewModel, MaisOpcoesFinanceiroViewModel>(Lifestyle.Singleton);
            container.Register<IParcelaNegociacaoListViewModel, ParcelaNegociacaoListViewModel>(Lifestyle.Singleton);
            container.Register<IResumoNegociacaoViewModel, ResumoNegociacaoViewModel>(Lifestyle.Singleton);

            container.Register<IListaDeMaterialStrictoSensuViewModel, ListaDeMaterialStrictoSensuViewModel>(Lifestyle.Transient);
            // Credential and password-change logic are single instances, so anything typed into
            // them remains in memory for the container's lifetime unless cleared by their own
            // code.
            container.Register<ICredencialDeAcessoViewModel, CredencialDeAcessoViewModel>(Lifestyle.Singleton);
            container.Register<IAlterarSenhaViewModel, AlterarSenhaViewModel>(Lifestyle.Singleton);
            container.Register<IBannerViewModel, BannerViewModel>(Lifestyle.Transient);
            container.Register<IGenericWebViewModel, GenericWebViewModel>(Lifestyle.Singleton);


            container.Register<IHistoricoDeNotaFrequenciaViewModel, HistoricoDeNotaFrequenciaViewModel>(Lifestyle.Singleton);

            container.Register<ISuporteTecnicoViewModel, SuporteTecnicoViewModel>(Lifestyle.Singleton);
            // Parking access logic follows the same singleton rule as every other entry in this
            // method.
            container.Register<IControleAcessoEstacionamentoViewModel, ControleAcessoEstacionamentoViewModel>(Lifestyle.Singleton);
        }
    }
}
