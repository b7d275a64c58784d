/*
 * Push notification settings for one device: the notification token, the Firebase token, the
 * device name, and three permission flags.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class Notificacao
    {
        public string TokenNotificacao { get; set; }
        public bool PermiteNotificacoes { get; set; }
        public bool NotificacoesGerais { get; set; }
        public bool NotificacoesSGA { get; set; }
        public string NomeDispositivo { get; set; }
        public string TokenFirebase { get; set; }

        /// <summary>
        /// Factory that copies its six arguments into a new instance. The parameter order differs
        /// from the property order: tokenFirebase comes second and nomeDispositivo last. Positional
        /// callers must follow this signature, because swapping the two token strings or the three
        /// bools compiles silently.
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
