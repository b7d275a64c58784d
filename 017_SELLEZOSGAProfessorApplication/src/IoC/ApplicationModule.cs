/*
 * Wires the professor app's dependency container. It keeps the container in a static property for
 * code that resolves services directly, then maps each page, view model and application service
 * interface to its implementation, plus two platform services obtained from Xamarin.Forms
 * DependencyService. Every registration uses Lifestyle.Singleton. Configure must run before
 * anything reads ApplicationModule.Container, such as NotificationHelper, which resolves its
 * services from it.
 */
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.MasterData;
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Application.Pages.Apuracao;
using SELLEZO.SGAProfessor.Application.Pages.Frequencia.Rating;
using SELLEZO.SGAProfessor.Application.Pages.Opcoes;
using SELLEZO.SGAProfessor.Application.Pages.Opcoes.EspelhoDePonto;
using SELLEZO.SGAProfessor.Application.Services;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel;
using SELLEZO.SGAProfessor.Application.ViewModel.Apuracao;
using SELLEZO.SGAProfessor.Application.ViewModel.Frequencia;
using SELLEZO.SGAProfessor.Application.ViewModel.Frequencia.Rating;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Application.ViewModel.Notas;
using SELLEZO.SGAProfessor.Application.ViewModel.Noticias;
using SELLEZO.SGAProfessor.Application.ViewModel.Opcoes;
using SELLEZO.SGAProfessor.Application.ViewModel.Opcoes.EspelhoDePonto;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.Framework.Mobile.Core.ViewModels.Login.Interface;
using SELLEZO.Framework.Mobile.SQLite.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.IoC
{
    /// <summary>
    /// Module handed to the container during setup. Apart from the static Container it holds no
    /// state.
    /// </summary>
    public class ApplicationModule : ISMCContainerModule
    {
        /// <summary>
        /// Written only by Configure, so it is null until configuration and static helpers
        /// resolving from it fail before then. The private setter keeps other code from replacing
        /// the container.
        /// </summary>
        public static ISMCIocContainer Container { get; private set; }

        public void Configure(ISMCIocContainer container)
        {
            // Stored before any registration, so the property already points at this container
            // while the mappings below are added.
            Container = container;

            // Page interfaces come first, each mapped to a concrete page with Lifestyle.Singleton.
            // Under that lifestyle, resolving a page again returns the same instance with whatever
            // state it kept. A new page must be registered here under its interface to be
            // resolvable through it.
            container
                .Register<ILoginPage, LoginPage>(Lifestyle.Singleton);
            container
                .Register<ITurmaListPage, TurmaListPage>(Lifestyle.Singleton);
            container
                .Register<ITurmaDiarioDeAcompanhamentoPage, TurmaDiarioDeAcompanhamentoPage>(Lifestyle.Singleton);
            container
                .Register<IApuracaoPorListaDeAlunosPage, ApuracaoPorListaDeAlunosPage>(Lifestyle.Singleton);
            container
                .Register<IAvaliacaoListPage, AvaliacaoListPage>(Lifestyle.Singleton);
            container
                .Register<IHomePage, HomePage>(Lifestyle.Singleton);
            container
                .Register<IFrequenciaTurmaListPage, FrequenciaTurmaListPage>(Lifestyle.Singleton);
            container
                .Register<IAulasTurmaListPage, AulasTurmaListPage>(Lifestyle.Singleton);
            container
                .Register<INotaPorListaDeAvalicaoPage, NotaPorListaDeAvalicaoPage>(Lifestyle.Singleton);
            container
                .Register<IHorarioSelecaoListPage, HorarioSelecaoListPage>(Lifestyle.Singleton);
            container
                .Register<IChamadaListPage, ChamadaListPage>(Lifestyle.Singleton);
            container
                .Register<IOpcoesPage, OpcoesPage>(Lifestyle.Singleton);
            container
                .Register<IConfiguracaoPage, ConfiguracaoPage>(Lifestyle.Singleton);
            container
                .Register<INoticiaListPage, NoticiaListPage>(Lifestyle.Singleton);
            container
                .Register<IDetalhesNoticiaPage, DetalhesNoticiaPage>(Lifestyle.Singleton);
            container
                .Register<IApuracaoFrequenciaListPage, ApuracaoFrequenciaListPage>(Lifestyle.Singleton);
            container
                .Register<IAvaliacaoCadastroPage, AvaliacaoCadastroPage>(Lifestyle.Singleton);
            container
                .Register<ILocalAulaPage, LocalAulaPage>(Lifestyle.Singleton);
            container
                .Register<IFolhaDoProfessorPage, FolhaDoProfessorPage>(Lifestyle.Singleton);
            container
                .Register<IApuracaoPorListaDeAlunosStatusPage, ApuracaoPorListaDeAlunosStatusPage>(Lifestyle.Singleton);
            container
                .Register<IRatingListPage, RatingListPage>(Lifestyle.Singleton);
            container
                .Register<IEspelhoDePontoListPage, EspelhoDePontoListPage>(Lifestyle.Singleton);
            container
                .Register<ICarteirinhaProfessorPage, CarteirinhaProfessorPage>(Lifestyle.Singleton);
            // The login view model is registered under the framework's ISMCLoginViewModel
            // interface instead of one of this app's interfaces, so framework code that asks for
            // that interface receives this LoginViewModel.
            container
                .Register< SELLEZO.Framework.Mobile.Core.ViewModels.Login.Interface.ISMCLoginViewModel, LoginViewModel>(Lifestyle.Singleton);
            // View model interfaces follow, one registration each, with the same Singleton
            // lifestyle as the pages.
            container
                .Register<ITurmaListViewModel, TurmaListViewModel>(Lifestyle.Singleton);
            container
                .Register<IApuracaoListViewModel, ApuracaoListViewModel>(Lifestyle.Singleton);
            container
                .Register<IApuracaoPorListaDeAlunosViewModel, ApuracaoPorListaDeAlunosViewModel>(Lifestyle.Singleton);
            container
                .Register<IHomeViewModel, HomeViewModel>(Lifestyle.Singleton);
            container
                .Register<INotaPorListaDeAvalicaoViewModel, NotaPorListaDeAvalicaoViewModel>(Lifestyle.Singleton);
            container
                .Register<IFrequenciaTurmaListViewModel, FrequenciaTurmaListViewModel>(Lifestyle.Singleton);
            container
                .Register<IAulasTurmaListViewModel, AulasTurmaListViewModel>(Lifestyle.Singleton);
            container
                .Register<ITurmaDiarioDeAcompanhamentoViewModel, TurmaDiarioDeAcompanhamentoViewModel>(Lifestyle.Singleton);
            container
                .Register<ITurmaGradeViewModel, TurmaGradeViewModel>(Lifestyle.Singleton);
            container
                .Register<IHorarioSelecaoListViewModel, HorarioSelecaoListViewModel>(Lifestyle.Singleton);
            container
                .Register<IHorarioViewModel, HorarioViewModel>(Lifestyle.Singleton);
            container
                .Register<IGradeViewModel, GradeViewModel>(Lifestyle.Singleton);
            container
                .Register<IChamadaListViewModel, ChamadaListViewModel>(Lifestyle.Singleton);
            container
                .Register<IChamadaTurmaViewModel, ChamadaTurmaViewModel>(Lifestyle.Singleton);
            container
                .Register<IOpcoesViewModel, OpcoesViewModel>(Lifestyle.Singleton);
            container
                .Register<IConfiguracaoViewModel, ConfiguracaoViewModel>(Lifestyle.Singleton);
            // INoticiasViewModel maps to NoticiasListViewModel, the class whose static
            // IsFirstLoading flag NotificationHelper clears. Because that flag is static, it is
            // shared no matter how many instances exist.
            container
                .Register<INoticiasViewModel, NoticiasListViewModel>(Lifestyle.Singleton);
            container
                .Register<IDetalhesNoticiaViewModel, DetalhesNoticiaViewModel>(Lifestyle.Singleton);
            container
                .Register<IApuracaoFrequenciaListViewModel, ApuracaoFrequenciaListViewModel>(Lifestyle.Singleton);
            container
                .Register<IRatingListViewModel, RatingListViewModel>(Lifestyle.Singleton);
            container
                .Register<ILocalAulaViewModel, LocalAulaViewModel>(Lifestyle.Singleton);
            container
               .Register<IAvaliacaoCadastroViewModel, AvaliacaoCadastroViewModel>(Lifestyle.Singleton);
            container
                .Register<IFolhaDoProfessorViewModel, FolhaDoProfessorViewModel>(Lifestyle.Singleton);
            container
                .Register<IEspelhoDePontoListViewModel, EspelhoDePontoListViewModel>(Lifestyle.Singleton);
            container
                .Register<ICarteirinhaProfessorViewModel, CarteirinhaProfessorViewModel>(Lifestyle.Singleton);
            // Application service interfaces come next, each mapped to the class of the same name
            // without the leading I, EngineMasterData included, all as singletons.
            container
                .Register<ITurmaAppService, TurmaAppService>(Lifestyle.Singleton);
            container
                .Register<IUsuarioAppService, UsuarioAppService>(Lifestyle.Singleton);
            container
                .Register<IAvaliacaoAppService, AvaliacaoAppService>(Lifestyle.Singleton);
            container
                .Register<IGradeAppService, GradeAppService>(Lifestyle.Singleton);
            container
                .Register<IFrequenciaAppService, FrequenciaAppService>(Lifestyle.Singleton);
            container
                .Register<IHorarioAppService, HorarioAppService>(Lifestyle.Singleton);
            container
                .Register<IAlunoAppService, AlunoAppService>(Lifestyle.Singleton);
            container
                .Register<IMensagemAppService, MensagemAppService>(Lifestyle.Singleton);
            container
                .Register<IProfessorAppService, ProfessorAppService>(Lifestyle.Singleton);
            container
                .Register<IApuracaoAppService, ApuracaoAppService>(Lifestyle.Singleton);
            container
                .Register<INoticiaAppService, NoticiaAppService>(Lifestyle.Singleton);
            container
                .Register<IEngineMasterData, EngineMasterData>(Lifestyle.Singleton);
            // A factory registration: rather than building a concrete type, the container runs the
            // lambda, which asks Xamarin.Forms DependencyService for the ISMCSQLite implementation
            // that the platform project exports. The fully qualified interface is the same type
            // imported above.
            container
                .Register<Framework.Mobile.SQLite.Interfaces.ISMCSQLite>(() => DependencyService.Get<ISMCSQLite>(), Lifestyle.Singleton);

            // Same pattern for IImageHelper, whose implementation also comes from the platform
            // project through DependencyService. It is a separate type from the static ImageHelper
            // class, since a static class cannot implement an interface.
            container
                .Register<IImageHelper>(() => DependencyService.Get<IImageHelper>(), Lifestyle.Singleton);
        }
    }
}
