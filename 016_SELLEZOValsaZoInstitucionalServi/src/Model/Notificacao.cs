/*
 * Device notification settings that the notification service copies field by field into the JSON
 * body it posts.
 */
namespace SELLEZO.ValsaZo.Institucional.Services.Model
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
        /// Fills all six properties; the arguments come in a different order from the property
        /// declarations, with the Firebase token second and the device name last.
        /// </summary>
        public static Notificacao New(string tokenNotificacao, string tokenFirebase, bool permiteNotificacoes, bool notificacoesGerais, bool notificacoesSGA, string nomeDispositivo)
        {
            return new Notificacao
            {
                TokenNotificacao = tokenNotificacao,
                TokenFirebase = tokenFirebase,
                PermiteNotificacoes = permiteNotificacoes,
                NotificacoesGerais = notificacoesGerais,
                NotificacoesSGA = notificacoesSGA,
                NomeDispositivo = nomeDispositivo,
            };
        }
    }
}
