// Stand-in for the institution's web APIs: a device's choice of push notifications, as
// AtualizarNotificacoes sends it.
using System;

namespace Server.Modelos
{
    /// <summary>
    /// Escolha de notificações de um dispositivo, guardada em memória.
    /// </summary>
    public class RegistroNotificacao
    {
        #region [ Propriedades ]

        public string TokenInstitucional { get; set; }

        public string TokenNotificacao { get; set; }

        public string TokenFirebase { get; set; }

        public bool PermiteNotificacoes { get; set; }

        public bool NotificacoesGerais { get; set; }

        public bool NotificacoesSGA { get; set; }

        public string NomeDispositivo { get; set; }

        public DateTime DataAtualizacao { get; set; }

        #endregion
    }
}
