// Stand-in for the institution's web APIs: one notice from the secretaria to the student (BuscarListaDeNotificacao).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Notificação da secretaria para o aluno; no stricto sensu, de um vínculo.
    /// </summary>
    public class NotificacaoAluno
    {
        #region [ Propriedades ]

        public DateTime Data { get; set; }

        public string Responsavel { get; set; }

        public string Descricao { get; set; }

        /// <summary>
        /// Vínculo stricto sensu a que a notificação se refere; null para todos.
        /// </summary>
        public long? SeqVinculo { get; set; }

        #endregion
    }
}
