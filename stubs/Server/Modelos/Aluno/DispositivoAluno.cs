// Stand-in for the institution's web APIs: a device's push choice sent by the student app (aluno/AtualizarNotificacoes).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Escolha de notificações de um dispositivo do aplicativo do aluno. Só em memória.
    /// </summary>
    public class DispositivoAluno
    {
        #region [ Propriedades ]

        public string Login { get; set; }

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
