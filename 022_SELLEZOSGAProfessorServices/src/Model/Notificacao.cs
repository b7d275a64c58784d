namespace SELLEZO.SGAProfessor.Services.Model
{
    /// <summary>
    /// Push notification settings of the device, as the teacher app registers them
    /// (AtualizarNotificacoes).
    /// </summary>
    public class Notificacao
    {
        public string TokenNotificacao { get; set; }

        public string TokenFirebase { get; set; }

        public bool PermiteNotificacoes { get; set; }

        public bool NotificacoesGerais { get; set; }

        public bool NotificacoesSGA { get; set; }

        public string NomeDispositivo { get; set; }

        /// <summary>
        /// Both tokens come first, then the flags, then the device name.
        /// </summary>
        public static Notificacao New(string tokenNotificacao, string tokenFirebase,
            bool permiteNotificacoes, bool notificacoesGerais, bool notificacoesSGA, string nomeDispositivo)
        {
            return new Notificacao()
            {
                TokenNotificacao = tokenNotificacao,
                TokenFirebase = tokenFirebase,
                PermiteNotificacoes = permiteNotificacoes,
                NotificacoesGerais = notificacoesGerais,
                NotificacoesSGA = notificacoesSGA,
                NomeDispositivo = nomeDispositivo
            };
        }
    }
}
