/*
 * Container module that wires the institutional screens. Configure keeps the passed container in
 * the static Container property. It then registers 18 page interfaces, one app service and 18
 * view-model interfaces, each mapped to a concrete class with Lifestyle.Transient. Other code,
 * such as NotificationHelper, resolves services through the static Container, so Configure must
 * have run before any such call.
 */
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.Page;
using SELLEZO.ValsaZo.Institucional.Application.Page.ADorraNor;
using SELLEZO.ValsaZo.Institucional.Application.Page.Configuracao;
using SELLEZO.ValsaZo.Institucional.Application.Page.Ensino;
using SELLEZO.ValsaZo.Institucional.Application.Page.Extensao;
using SELLEZO.ValsaZo.Institucional.Application.Page.FormasIngresso;
using SELLEZO.ValsaZo.Institucional.Application.Page.Pesquisa;
using SELLEZO.ValsaZo.Institucional.Application.Service;
using SELLEZO.ValsaZo.Institucional.Application.Service.Interface;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.ADorraNor;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.Configuracao;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.Ensino;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.Extensao;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.FormasIngresso;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.Pesquisa;

namespace SELLEZO.ValsaZo.Institucional.Application.IoC
{
    public class InstitucionalApplicationModule : ISMCContainerModule
    {
        #region [ Container ]

        /// <summary>
        /// Null until Configure runs; each later Configure call replaces it, and the private setter
        /// leaves Configure as the only writer.
        /// </summary>
        public static ISMCIocContainer Container { get; private set; }
        #endregion [ Container ]

        public void Configure(ISMCIocContainer container)
        {
            Container = container;

            //Page
            container.Register<IInicioPage, InicioPage>(Lifestyle.Transient, false);
            // The app service is registered among the pages and is also transient, so every
            // resolve yields a new instance.
            container.Register<IInstitucionalAppService, InstitucionalAppService>(Lifestyle.Transient, false);
            // Pages are registered in this block and their view models in the block below, as two
            // separate lists.
            container.Register<IListaDeUnidadesPage, ListaDeUnidadesPage>(Lifestyle.Transient, false);
            container.Register<IUnidadeDetalhePage, UnidadeDetalhePage>(Lifestyle.Transient, false);
            container.Register<IInformacoesPage, InformacoesPage>(Lifestyle.Transient, false);
            container.Register<IOpcoesInstitucionalPage, OpcoesInstitucionalPage>(Lifestyle.Transient, false);
            container.Register<IADorraNorOpcoesPage, ADorraNorOpcoesPage>(Lifestyle.Transient, false);
            container.Register<IApresentacaoDorraNorPage, ApresentacaoDorraNorPage>(Lifestyle.Transient, false);
            container.Register<IMissaoValoresPage, MissaoValoresPage>(Lifestyle.Transient, false);
            container.Register<IReitoriaPage, ReitoriaPage>(Lifestyle.Transient, false);
            container.Register<IFormasDeIngressoOpcoesPage, FormasDeIngressoOpcoesPage>(Lifestyle.Transient, false);
            container.Register<IFormaDeIngressoDetalhePage, FormaDeIngressoDetalhePage>(Lifestyle.Transient, false);
            container.Register<IListaDeNoticiasPage, ListaDeNoticiasPage>(Lifestyle.Transient, false);
            container.Register<IListaDeEnsinoPage, ListaDeEnsinoPage>(Lifestyle.Transient, false);
            container.Register<IDetalheEnsinoPage, DetalheEnsinoPage>(Lifestyle.Transient, false);
            container.Register<IPesquisaPage, PesquisaPage>(Lifestyle.Transient, false);
            container.Register<IExtensaoPage, ExtensaoPage>(Lifestyle.Transient, false);
            container.Register<IConfiguracaoInstituicaoPage, ConfiguracaoInstituicaoPage>(Lifestyle.Transient, false);
            // The second Register argument is false on every line in this method; its effect is
            // defined by the container's Register method.
            container.Register<IDetalheNoticiaInstitucionalPage, DetalheNoticiaInstitucionalPage>(Lifestyle.Transient, false);


            //ViewModel
            container.Register<IInicioViewModel, InicioViewModel>(Lifestyle.Transient, false);
            // Every view-model line uses Lifestyle.Transient, so each resolve gets its own
            // instance rather than a shared one.
            container.Register<IListaDeUnidadesViewModel, ListaDeUnidadesViewModel>(Lifestyle.Transient, false);
            container.Register<IUnidadeDetalheViewModel, UnidadeDetalheViewModel>(Lifestyle.Transient, false);
            container.Register<IInformacoesViewModel, InformacoesViewModel>(Lifestyle.Transient, false);
            container.Register<IOpcoesInstitucionalViewModel, OpcoesInstitucionalViewModel>(Lifestyle.Transient, false);
            container.Register<IADorraNorOpcoesViewModel, ADorraNorOpcoesViewModel>(Lifestyle.Transient, false);
            container.Register<IApresentacaoDorraNorViewModel, ApresentacaoDorraNorViewModel>(Lifestyle.Transient, false);
            container.Register<IMissaoValoresViewModel, MissaoValoresViewModel>(Lifestyle.Transient, false);
            container.Register<IReitoriaViewModel, ReitoriaViewModel>(Lifestyle.Transient, false);
            container.Register<IFormasDeIngressoOpcoesViewModel, FormasDeIngressoOpcoesViewModel>(Lifestyle.Transient, false);
            container.Register<IFormaDeIngressoDetalheViewModel, FormaDeIngressoDetalheViewModel>(Lifestyle.Transient, false);
            // IListaDeNoticiasViewModel is declared in the Interface.Page namespace and is reached
            // through that using directive, not through Interface.ViewModel.
            container.Register<IListaDeNoticiasViewModel, ListaDeNoticiasViewModel>(Lifestyle.Transient, false);
            container.Register<IListaDeEnsinoViewModel, ListaDeEnsinoViewModel>(Lifestyle.Transient, false);
            container.Register<IDetalheEnsinoViewModel, DetalheEnsinoViewModel>(Lifestyle.Transient, false);
            // Interface and class names differ here: IPesquisaDetalheViewModel resolves to
            // PesquisaViewModel.
            container.Register<IPesquisaDetalheViewModel, PesquisaViewModel>(Lifestyle.Transient, false);
            // Likewise, IExtensaoDetalheViewModel resolves to ExtensaoViewModel, not to a class
            // named after the interface.
            container.Register<IExtensaoDetalheViewModel, ExtensaoViewModel>(Lifestyle.Transient, false);
            container.Register<IConfiguracaoInstituicaoViewModel, ConfiguracaoInstituicaoViewModel>(Lifestyle.Transient, false);
            // Each interface registered in this method appears exactly once, so no line overrides
            // another.
            container.Register<IDetalheNoticiaInstitucionalViewModel, DetalheNoticiaInstitucionalViewModel>(Lifestyle.Transient, false);
        }
    }
}
