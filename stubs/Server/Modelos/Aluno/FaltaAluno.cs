// Stand-in for the institution's web APIs: one lesson in which the student was absent (BuscarFaltas).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Aula com falta lançada para o aluno, e a retificação pedida para ela.
    /// </summary>
    public class FaltaAluno
    {
        #region [ Propriedades ]

        public long SeqAula { get; set; }

        public DateTime DataAula { get; set; }

        public string HoraInicio { get; set; }

        public string HoraFim { get; set; }

        public int NumeroAulas { get; set; }

        public short QuantidadeFaltas { get; set; }

        public DateTime DataLancamento { get; set; }

        /// <summary>
        /// Último dia em que a retificação pode ser pedida.
        /// </summary>
        public DateTime LimiteSolicitacao { get; set; }

        public RetificacaoFalta Retificacao { get; set; }

        #endregion
    }
}
