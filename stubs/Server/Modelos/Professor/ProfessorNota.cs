// Stand-in for the institution's web APIs: one student's result in one assessment.
using System;
using Newtonsoft.Json;

namespace Server.Modelos.Professor
{
    /// <summary>
    /// Apuração de um aluno numa avaliação: nota e comparecimento.
    /// </summary>
    public class ProfessorNota
    {
        #region [ Propriedades ]

        public long CodigoAluno { get; set; }

        public decimal? Nota { get; set; }

        public bool? Comparecimento { get; set; }

        [JsonIgnore]
        public DateTime DataAlteracao { get; set; }

        #endregion
    }
}
