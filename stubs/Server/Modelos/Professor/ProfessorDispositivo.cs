// Stand-in for the institution's web APIs: a device's push choices as the teacher app registers them
// (aluno/AtualizarNotificacoes on the teacher's API path).
using System;

namespace Server.Modelos.Professor
{
    /// <summary>
    /// Escolha de notificações de um dispositivo do professor, guardada em memória.
    /// </summary>
    public class ProfessorDispositivo
    {
        #region [ Propriedades ]

        public long CodigoPessoa { get; set; }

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
