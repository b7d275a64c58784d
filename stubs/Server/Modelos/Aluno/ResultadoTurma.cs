// Stand-in for the institution's web APIs: a stricto sensu student's result in one class (BuscarHistoricoEscolar, ConsultarNotasFrequencias).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Resultado do aluno numa turma stricto sensu; a nota fica null até ser lançada.
    /// </summary>
    public class ResultadoTurma
    {
        #region [ Propriedades ]

        public short? Nota { get; set; }

        /// <summary>
        /// Conceito da escala de apuração (A, B, C, ...).
        /// </summary>
        public string Conceito { get; set; }

        public short? Faltas { get; set; }

        public string PercentualFrequencia { get; set; }

        /// <summary>
        /// Situação final, por exemplo "Aprovado" ou "Cursando".
        /// </summary>
        public string Situacao { get; set; }

        public DateTime? DataExame { get; set; }

        #endregion
    }
}
