/*
 * Lists the app's menu options as numbered values from 0 to 32, and most members carry a TextEnum
 * attribute whose Texto holds their display text. The numbers are set explicitly, so moving a
 * member keeps its value. Changing a number changes which member any stored or compared integer
 * maps to.
 */
using SELLEZO.Framework.Mobile.Core.Enumerators;

namespace SELLEZO.SGAProfessor.Application.Enumerators
{
    public enum OptionsType
    {
        /// <summary>
        /// Shares the value 0 with Desabilitado, so turning 0 back into a name may give either of
        /// the two.
        /// </summary>
        None = 0,

        /// <summary>
        /// The empty item (no option): the menu does not navigate for it.
        /// </summary>
        Desabilitado = None,

        /// <summary>
        /// Mensagens and Financeiro have no TextEnum attribute, so no Texto is declared for them
        /// here.
        /// </summary>
        Mensagens = 1,

        Financeiro = 2,

        /// <summary>
        /// Has the same Texto as SegundaViaBoletoStricto (25), so only the value tells them apart.
        /// </summary>
        [TextEnum(Texto = "2ª via de boleto")]
        SegundaViaBoleto = 3,

        /// <summary>
        /// Has the same Texto as MeterialDidaticoStrictoSensu (23), so the text alone cannot tell
        /// the two apart.
        /// </summary>
        [TextEnum(Texto = "Material didático")]
        MaterialDidatico = 4,

        [TextEnum(Texto = "Configurações")]
        Configuracoes = 5,

        [TextEnum(Texto = "Sair")]
        Logout = 6,

        [TextEnum(Texto = "Guia do aluno")]
        GuiaDoAluno = 7,

        [TextEnum(Texto = "Carteirinha virtual")]
        CarteirinhaVirtual = 8,

        [TextEnum(Texto = "Concessão de bolsa")]
        ConcessaoBolsa = 9,

        [TextEnum(Texto = "Negociação com cartão de crédito")]
        NegociacaoComCartaoDeCredito = 10,

        [TextEnum(Texto = "Fale conosco")]
        FaleConosco = 11,

        [TextEnum(Texto = "Ouvidoria")]
        Ouvidoria = 12,

        [TextEnum(Texto = "Carreiras Nexo")]
        ZENDERENCarreiras = 13,

        [TextEnum(Texto = "Suporte técnico")]
        SuporteTecnico = 14,

        [TextEnum(Texto = "Configuração de WIFI")]
        ConfiguracaoWIFI = 15,

        [TextEnum(Texto = "Avaliação de aula")]
        RatingStarAula = 16,

        [TextEnum(Texto = "Unidade occidental")]
        SelecionarInstituicao = 17,

        [TextEnum(Texto = "Financeiro unidade occidental")]
        FinanceiroStrictoSensu = 18,

        [TextEnum(Texto = "Consultar histórico")]
        ConstularHistorico = 19,

        [TextEnum(Texto = "Estatuto da universidade")]
        EstatutoDaUniversidadeStrictoSenso = 20,

        [TextEnum(Texto = "Regime geral")]
        RegimeGeralStrictoSenso = 21,

        [TextEnum(Texto = "Plano de ensino")]
        PlanoDeEnsino = 22,

        [TextEnum(Texto = "Material didático")]
        MeterialDidaticoStrictoSensu = 23,

        [TextEnum(Texto = "Credencial de Acesso")]
        CredencialDeAcesso = 24,

        [TextEnum(Texto = "2ª via de boleto")]
        SegundaViaBoletoStricto = 25,

        [TextEnum(Texto = "Solicitação de Bolsa")]
        ConcessaoBolsaStricto = 26,

        [TextEnum(Texto = "Negociação de Parcelas")]
        NegociacaoParcelasStricto = 27,

        [TextEnum(Texto = "Notificações de Acompanhamento da Secretária")]
        NotificacoesPos = 28,

        [TextEnum(Texto = "Aplicativo Nexo Em Casa")]
        AplicativoCovid = 29,

        [TextEnum(Texto = "Questionários")]
        Questionarios = 30,

        [TextEnum(Texto= "Calendário Acadêmico")]
        Calendario = 31,

        /// <summary>
        /// The highest value, and like None it carries no TextEnum attribute.
        /// </summary>
        ControleAcessoEstacionamento = 32
    }
}
