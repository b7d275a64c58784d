/*
 * Builds the entries of the "Mais opções" menu and of its financial submenus for the general,
 * stricto sensu and lato sensu areas of the app. Each of the five static methods follows the same
 * path. It creates the full list of candidate entries in a fixed order. It sets each entry's
 * visibility from the logged application type, from the items returned by
 * ConfiguracaoAppProperties.RecuperarItemConfiguracao and from the ToggleFeatureHelper flags. It
 * then copies only the visible entries into a new ObservableCollection. The class holds no state,
 * so every call reads the current shared settings; calling again after login or configuration
 * changes yields an updated menu.
 */
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.TypeEnum;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Application.Enumerators;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SELLEZO.ValsaZo.Aluno.Application.Helpers
{
    /// <summary>
    /// Este helper irá reunir todos os atributos possiveis para alimentar as opções do menu "Mais opções" da aplicação
    /// </summary>
    public abstract class MaisOpcoesHelper
    {
        /// <summary>
        /// Método resposável para alimentar a collection das Opções com tudo que foi determinado no negócio de exibição de opções
        /// </summary>
        /// <returns>Retorna um ObservableCollection<OpcaoViewModel> do layout menus</returns>
        public static ObservableCollection<OpcaoViewModel> CarregarOpcoes()
        {
            // The list holds every candidate entry. Its insertion order becomes the order of the
            // returned menu, because Where keeps source order and the ObservableCollection
            // constructor copies items in sequence.
            List<OpcaoViewModel> Opcoes = new List<OpcaoViewModel>();

            // Entries with no explicit IsVisible, like this one, take the view model's own default
            // value. The final filter keeps them only if that default is true.
            Opcoes.Add(new OpcaoViewModel { Name = "Mensagens", OptionType = OptionsType.Mensagens, Icon = "IconMaisContato.png", RedirectIcon = "ico_bt_avancar.png" });

            // Visible only when the logged application type is neither PorDisciplina nor None. For
            // example, with AplicacaoLogada equal to PorDisciplina the first comparison is false,
            // the whole expression is false, and the final filter drops the entry. The stricto and
            // lato sensu menus repeat the same rule.
            Opcoes.Add(new OpcaoViewModel { Name ="Controle de Acesso", OptionType = OptionsType.ControleAcessoEstacionamento, Icon = "ico_controle_acesso.png", IsVisible = TipoAplicacaoHelper.AplicacaoLogada != TipoAplicacao.PorDisciplina && TipoAplicacaoHelper.AplicacaoLogada != TipoAplicacao.None });

            // Uses the general Financeiro option type. The stricto sensu menu uses
            // FinanceiroStrictoSensu under the same label, so code reacting to a selection tells
            // the two financial areas apart by OptionType, not by Name.
            Opcoes.Add(new OpcaoViewModel { Name = "Financeiro", OptionType = OptionsType.Financeiro, Icon = "IconMaisFinaceiro.png", RedirectIcon = "ico_bt_avancar.png" });        

            Opcoes.Add(new OpcaoViewModel { Name = "Material didático", OptionType = OptionsType.MaterialDidatico, Icon = "IconMaisExt.png", RedirectIcon = "ico_bt_avancar.png" });

            // Label and visibility come from the configuration item for the key, fetched by two
            // separate calls. Both calls must use the same key; editing one without the other
            // would pair one setting's label with another's visibility. This relies on
            // RecuperarItemConfiguracao returning an item for the key, since TextoLabel and
            // IsVisible are read from the result directly.
            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Calendario).TextoLabel, OptionType = OptionsType.Calendario, Icon = "ico_app_calendario.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Calendario).IsVisible });

            Opcoes.Add(new OpcaoViewModel { Name = "Guia do Aluno", OptionType = OptionsType.GuiaDoAluno, Icon = "ico_folha_professor.png" });

            // In this menu the label is fixed and no configuration key is read. The stricto and
            // lato sensu menus instead take label and visibility from the
            // CarteirinhaVirtualStricto and CarteirinhaVirtualLatoSensu keys.
            Opcoes.Add(new OpcaoViewModel { Name = "Carteirinha Virtual", OptionType = OptionsType.CarteirinhaVirtual, Icon = "IconCarteiraEstudante.png" });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.CredencialDeAcesso).TextoLabel, IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.CredencialDeAcesso).IsVisible, OptionType = OptionsType.CredencialDeAcesso, Icon = "icon_acesso.png" });                      

            // Unlike the other configured entries, RedirectIcon here is the same image as Icon
            // rather than ico_bt_avancar.png.
            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.SuporteTecnico).TextoLabel, OptionType = OptionsType.SuporteTecnico, Icon = "icon_helpcenter.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.SuporteTecnico).IsVisible,  RedirectIcon = "icon_helpcenter.png"});            

            Opcoes.Add(new OpcaoViewModel { Name = "Plano de Ensino", OptionType = OptionsType.PlanoDeEnsino, Icon = "ico_folha_professor.png" });

            // Shown only when both the configuration item and the ExibirMenuCovid toggle are true.
            // With the item visible but the toggle false, the && yields false and the entry is
            // filtered out.
            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.AplicativoCovid).TextoLabel, OptionType = OptionsType.AplicativoCovid, Icon = "ico_app_covid.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.AplicativoCovid).IsVisible && ToggleFeatureHelper.ExibirMenuCovid });

            // Same double gate as the entry above, with ExibirQuestionarios as the toggle.
            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Questionario).TextoLabel, OptionType = OptionsType.Questionarios, Icon = "ico_app_form.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Questionario).IsVisible && ToggleFeatureHelper.ExibirQuestionarios});            

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.FaleConoscoMenu).TextoLabel, OptionType = OptionsType.FaleConosco, Icon = "icon_fones.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.FaleConoscoMenu).IsVisible, RedirectIcon = "ico_bt_avancar.png"});

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Ouvidoria).TextoLabel, OptionType = OptionsType.Ouvidoria, Icon = "icon_ouvidoria.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Ouvidoria).IsVisible, RedirectIcon = "ico_bt_avancar.png" });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ZENDERENCarreiras).TextoLabel, IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ZENDERENCarreiras).IsVisible, OptionType = OptionsType.ZENDERENCarreiras, Icon = "icon_jobs.png", RedirectIcon = "ico_bt_avancar.png"});

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConfiguracaoWifi).TextoLabel, IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConfiguracaoWifi).IsVisible, OptionType = OptionsType.ConfiguracaoWIFI, Icon = "icon_wifi.png", RedirectIcon = "ico_bt_avancar.png" });

            // Configurações and the logout entry are added last, so they close the menu whenever
            // they are visible.
            Opcoes.Add(new OpcaoViewModel { Name = "Configurações", OptionType = OptionsType.Configuracoes, Icon = "IconMaisConfig.png", RedirectIcon = "ico_bt_avancar.png" });

            Opcoes.Add(new OpcaoViewModel { Name = "Sair e Desconectar", OptionType = OptionsType.Logout, Icon = "IconMaisSair.png" });

            // Filtering happens once, when the collection is built. Later changes to an entry's
            // IsVisible do not add or remove items, and the result is an empty collection if no
            // entry is visible.
            return new ObservableCollection<OpcaoViewModel>(Opcoes.Where(p => p.IsVisible));
        }

        /// <summary>
        /// Método resposável para alimentar a collection das Opções com tudo que foi determinado no negócio de exibição de opções para área stricto sensu
        /// </summary>
        /// <returns>Retorna um ObservableCollection<OpcaoViewModel> do layout menus</returns>
        public static ObservableCollection<OpcaoViewModel> CarregarOpcoesStrictoSensu()
        {
            // Same build-then-filter pattern as CarregarOpcoes, with a different set and order.
            // Configurações comes first here, and stricto-specific option types and configuration
            // keys replace some of the general ones.
            List<OpcaoViewModel> Opcoes = new List<OpcaoViewModel>();

            Opcoes.Add(new OpcaoViewModel { Name = "Configurações", OptionType = OptionsType.Configuracoes, Icon = "IconMaisConfig.png", RedirectIcon = "ico_bt_avancar.png" });

            Opcoes.Add(new OpcaoViewModel { Name = "Controle de Acesso", OptionType = OptionsType.ControleAcessoEstacionamento, Icon = "ico_controle_acesso.png", IsVisible = TipoAplicacaoHelper.AplicacaoLogada != TipoAplicacao.PorDisciplina && TipoAplicacaoHelper.AplicacaoLogada != TipoAplicacao.None });

            Opcoes.Add(new OpcaoViewModel { Name = "Financeiro", OptionType = OptionsType.FinanceiroStrictoSensu, Icon = "IconMaisFinaceiro.png", RedirectIcon = "ico_bt_avancar.png" });

            // Only this menu offers the ConstularHistorico option; the enum member is used under
            // that name.
            Opcoes.Add(new OpcaoViewModel { Name = "Consultar Histórico", OptionType = OptionsType.ConstularHistorico, Icon = "ico_folha_professor.png", RedirectIcon = "ico_bt_avancar.png" });

            // Visibility follows the CarteirinhaVirtualStricto configuration item, unlike the
            // fixed, unconditional entry in the general menu.
            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.CarteirinhaVirtualStricto).TextoLabel, OptionType = OptionsType.CarteirinhaVirtual, Icon = "IconCarteiraEstudante.png" , IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.CarteirinhaVirtualStricto).IsVisible});

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.CredencialDeAcesso).TextoLabel, IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.CredencialDeAcesso).IsVisible, OptionType = OptionsType.CredencialDeAcesso, Icon = "icon_acesso.png"});

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.SuporteTecnico).TextoLabel, OptionType = OptionsType.SuporteTecnico, Icon = "icon_helpcenter.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.SuporteTecnico).IsVisible, RedirectIcon = "icon_helpcenter.png" });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConfiguracaoWifi).TextoLabel, IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConfiguracaoWifi).IsVisible, OptionType = OptionsType.ConfiguracaoWIFI, Icon = "icon_wifi.png", RedirectIcon = "ico_bt_avancar.png" });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.AplicativoCovid).TextoLabel, OptionType = OptionsType.AplicativoCovid, Icon = "ico_app_covid.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.AplicativoCovid).IsVisible && ToggleFeatureHelper.ExibirMenuCovid });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.FaleConoscoMenu).TextoLabel, OptionType = OptionsType.FaleConosco, Icon = "icon_fones.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.FaleConoscoMenu).IsVisible, RedirectIcon = "ico_bt_avancar.png" });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Ouvidoria).TextoLabel, OptionType = OptionsType.Ouvidoria, Icon = "icon_ouvidoria.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Ouvidoria).IsVisible, RedirectIcon = "ico_bt_avancar.png" });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Questionario).TextoLabel, OptionType = OptionsType.Questionarios, Icon = "ico_app_form.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Questionario).IsVisible && ToggleFeatureHelper.ExibirQuestionarios });

            // The logout entry stays last, matching the other main menus.
            Opcoes.Add(new OpcaoViewModel { Name = "Sair e Desconectar", OptionType = OptionsType.Logout, Icon = "IconMaisSair.png" });

            // Same single-pass visibility filter as the other methods; entries keep the order in
            // which they were added.
            return new ObservableCollection<OpcaoViewModel>(Opcoes.Where(p => p.IsVisible));
        }

        /// <summary>
        /// Método resposável para alimentar a collection das Opções com tudo que foi determinado no negócio de exibição de opções para área financeiro
        /// </summary>
        /// <returns>Retorna um ObservableCollection<OpcaoViewModel> do layout menus</returns>
        public static ObservableCollection<OpcaoViewModel> CarregarOpcoesFinanceiro()
        {
            // Builds the financial submenu for the general area. There are only three candidates,
            // so the result holds between zero and three entries.
            List<OpcaoViewModel> Opcoes = new List<OpcaoViewModel>();

            // The boleto entry has a fixed label and no IsVisible, so whether it appears depends
            // only on the view model's default.
            Opcoes.Add(new OpcaoViewModel { Name = "Emissão do Boleto Bancário", OptionType = OptionsType.SegundaViaBoleto, Icon = "icon_sec_boleto.png" });            

            // The scholarship and card-negotiation entries are each gated by their own
            // configuration key, read twice per entry.
            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConcessaoBolsas).TextoLabel, OptionType = OptionsType.ConcessaoBolsa, Icon = "icon_bolsa.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConcessaoBolsas).IsVisible });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.NegociacaoComCartaoDeCredito).TextoLabel, OptionType = OptionsType.NegociacaoComCartaoDeCredito, Icon = "icon_negociacao.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.NegociacaoComCartaoDeCredito).IsVisible });

            return new ObservableCollection<OpcaoViewModel>(Opcoes.Where(p => p.IsVisible));
        }

        /// <summary>
        /// Método resposável para alimentar a collection das Opções com tudo que foi determinado no negócio de exibição de opções para área financeiro stricto
        /// </summary>
        /// <returns>Retorna um ObservableCollection<OpcaoViewModel> do layout menus</returns>
        public static ObservableCollection<OpcaoViewModel> CarregarOpcoesFinanceiroStricto()
        {
            // Stricto sensu counterpart of CarregarOpcoesFinanceiro. All three entries, the boleto
            // included, take label and visibility from stricto-specific configuration keys, so
            // configuration alone can hide every entry.
            List<OpcaoViewModel> Opcoes = new List<OpcaoViewModel>();

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.SegundaViaBoletoStricto).TextoLabel, OptionType = OptionsType.SegundaViaBoletoStricto, Icon = "icon_sec_boleto.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.SegundaViaBoletoStricto).IsVisible });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConcessaoBolsaStricto).TextoLabel, OptionType = OptionsType.ConcessaoBolsaStricto, Icon = "icon_bolsa.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConcessaoBolsaStricto).IsVisible });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.NegociacaoParcelasStricto).TextoLabel, OptionType = OptionsType.NegociacaoParcelasStricto, Icon = "icon_negociacao.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.NegociacaoParcelasStricto).IsVisible });

            return new ObservableCollection<OpcaoViewModel>(Opcoes.Where(p => p.IsVisible));
        }

        /// <summary>
        /// Método resposável para alimentar a collection das Opções com tudo que foi determinado no negócio de exibição de opções para área latosensu
        /// </summary>
        /// <returns>Retorna um ObservableCollection<OpcaoViewModel> do layout menus</returns>
        public static ObservableCollection<OpcaoViewModel> CarregarOpcoesLatoSensu()
        {
            // Lato sensu menu. It starts with Financeiro and shares the general Financeiro option
            // type with CarregarOpcoes rather than the stricto one.
            List<OpcaoViewModel> Opcoes = new List<OpcaoViewModel>();

            Opcoes.Add(new OpcaoViewModel { Name = "Financeiro", OptionType = OptionsType.Financeiro, Icon = "IconMaisFinaceiro.png", RedirectIcon = "ico_bt_avancar.png" });

            // Same access-control rule as the general menu, based on AplicacaoLogada.
            Opcoes.Add(new OpcaoViewModel { Name = "Controle de Acesso", OptionType = OptionsType.ControleAcessoEstacionamento, Icon = "ico_controle_acesso.png", IsVisible = TipoAplicacaoHelper.AplicacaoLogada != TipoAplicacao.PorDisciplina && TipoAplicacaoHelper.AplicacaoLogada != TipoAplicacao.None });

            Opcoes.Add(new OpcaoViewModel { Name = "Material didático", OptionType = OptionsType.MaterialDidatico, Icon = "IconMaisExt.png", RedirectIcon = "ico_bt_avancar.png" });

            // The wallet card here follows the CarteirinhaVirtualLatoSensu key for both label and
            // visibility.
            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.CarteirinhaVirtualLatoSensu).TextoLabel, OptionType = OptionsType.CarteirinhaVirtual, Icon = "IconCarteiraEstudante.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.CarteirinhaVirtualLatoSensu).IsVisible});

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.CredencialDeAcesso).TextoLabel, IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.CredencialDeAcesso).IsVisible, OptionType = OptionsType.CredencialDeAcesso, Icon = "icon_acesso.png" });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.SuporteTecnico).TextoLabel, OptionType = OptionsType.SuporteTecnico, Icon = "icon_helpcenter.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.SuporteTecnico).IsVisible, RedirectIcon = "icon_helpcenter.png" });

            // The Covid and questionnaire entries each need their configuration item and the
            // matching ToggleFeatureHelper flag to be true.
            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.AplicativoCovid).TextoLabel, OptionType = OptionsType.AplicativoCovid, Icon = "ico_app_covid.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.AplicativoCovid).IsVisible && ToggleFeatureHelper.ExibirMenuCovid});

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Questionario).TextoLabel, OptionType = OptionsType.Questionarios, Icon = "ico_app_form.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Questionario).IsVisible && ToggleFeatureHelper.ExibirQuestionarios});

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.FaleConoscoMenu).TextoLabel, OptionType = OptionsType.FaleConosco, Icon = "icon_fones.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.FaleConoscoMenu).IsVisible, RedirectIcon = "ico_bt_avancar.png" });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Ouvidoria).TextoLabel, OptionType = OptionsType.Ouvidoria, Icon = "icon_ouvidoria.png", IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Ouvidoria).IsVisible, RedirectIcon = "ico_bt_avancar.png" });

            Opcoes.Add(new OpcaoViewModel { Name = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConfiguracaoWifi).TextoLabel, IsVisible = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConfiguracaoWifi).IsVisible, OptionType = OptionsType.ConfiguracaoWIFI, Icon = "icon_wifi.png", RedirectIcon = "ico_bt_avancar.png" });

            Opcoes.Add(new OpcaoViewModel { Name = "Configurações", OptionType = OptionsType.Configuracoes, Icon = "IconMaisConfig.png", RedirectIcon = "ico_bt_avancar.png" });

            // The logout entry is the last candidate here, as in the other main menus.
            Opcoes.Add(new OpcaoViewModel { Name = "Sair e Desconectar", OptionType = OptionsType.Logout, Icon = "IconMaisSair.png" });

            // Returns a new collection on every call, so each caller gets its own instance to bind
            // to or modify.
            return new ObservableCollection<OpcaoViewModel>(Opcoes.Where(p => p.IsVisible));
        }

    }

}
