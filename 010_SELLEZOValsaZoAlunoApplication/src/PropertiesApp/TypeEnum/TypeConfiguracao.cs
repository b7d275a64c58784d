namespace SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.TypeEnum
{
    /// <summary>
    /// Configuration and menu keys. Values are explicit and may be stored or exchanged as numbers,
    /// so keep each number as it is and add new entries at the end.
    /// </summary>
    public enum TypeConfiguracao
    {
        /// <summary>
        /// Ouvidoria
        /// </summary>
        Ouvidoria = 0,

        /// <summary>
        /// Fale conosco
        /// </summary>
        FaleConosco = 1,

        /// <summary>
        /// Configuração do campus
        /// </summary>
        ConfiguracaoWifi = 2,

        /// <summary>
        /// Guia do aluno
        /// </summary>
        GuiaDoAluno = 3,

        /// <summary>
        /// Cancelar envio do boleto
        /// </summary>
        CancelarEnvioBoleto = 4,

        /// <summary>
        /// Fale conosco Menu
        /// </summary>
        FaleConoscoMenu = 5,

        /// <summary>
        /// Espelho do ponto
        /// </summary>
        EspelhoDePonto = 6,

        /// <summary>
        /// Negociação com cartão de crédito
        /// </summary>
        NegociacaoComCartaoDeCredito = 7,

        /// <summary>
        /// Carreiras
        /// </summary>
        ZENDERENCarreiras = 8,

        /// <summary>
        /// Retificação de faltas
        /// </summary>
        RetificacaoDeFaltas = 9,

        /// <summary>
        /// Concessão de bolsas
        /// </summary>
        ConcessaoBolsas = 10,

        /// <summary>
        /// Carteirinha virtual lato sensu
        /// </summary>
        CarteirinhaVirtualLatoSensu = 11,

        /// <summary>
        /// Credencial de acesso
        /// </summary>
        CredencialDeAcesso = 12,

        /// <summary>
        /// Segunda via do boleto stricto
        /// </summary>
        SegundaViaBoletoStricto = 13,

        /// <summary>
        /// Concessão de Bolsa stricto
        /// </summary>
        ConcessaoBolsaStricto = 14,

        /// <summary>
        /// Negociação de parcelas stricto
        /// </summary>
        NegociacaoParcelasStricto = 15,

        /// <summary>
        /// Carteirinha Virtual Stricto
        /// </summary>
        CarteirinhaVirtualStricto = 16,

        /// <summary>
        /// Notificações de acompanhamento da secretária
        /// </summary>
        NotificacoesPos = 17,

        /// <summary>
        /// Suporte técnico
        /// </summary>
        SuporteTecnico = 18,

        /// <summary>
        /// Aplicativo Em Casa
        /// </summary>
        AplicativoCovid = 19,

        /// <summary>
        /// Questionários
        /// </summary>
        Questionario = 20,

        /// <summary>
        /// Calendário Acadêmico
        /// </summary>
        Calendario = 21,

        /// <summary>
        /// Espelho de ponto (menu Mais do professor)
        /// </summary>
        MenuEspelhoPonto = 22,

        /// <summary>
        /// Credenciais de acesso (menu Mais do professor)
        /// </summary>
        MenuCredenciaisAcesso = 23,

        /// <summary>
        /// Suporte técnico (menu Mais do professor)
        /// </summary>
        MenuSuporteTecnico = 24,

        /// <summary>
        /// Fale conosco (menu Mais do professor)
        /// </summary>
        MenuSAC = 25,

        /// <summary>
        /// Aplicativo Em Casa (menu Mais do professor)
        /// </summary>
        MenuCovid19 = 26,

        /// <summary>
        /// Questionários (menu Mais do professor)
        /// </summary>
        MenuQuestionario = 27,

        /// <summary>
        /// Configuração do Wi-Fi (menu Mais do professor)
        /// </summary>
        MenuWifi = 28,

        /// <summary>
        /// Calendário acadêmico (menu Mais do professor)
        /// </summary>
        MenuCalendarioAcademico = 29,

        /// <summary>
        /// Ouvidoria (menu Mais do professor)
        /// </summary>
        MenuOuvidoria = 30,

        /// <summary>
        /// Wi-Fi (configurações do professor)
        /// </summary>
        WiFi = 31,
    }
}
