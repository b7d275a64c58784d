/*
 * Holds one student's result on one assessment: class, enrolment and assessment keys, the
 * assessment's value as a double, the grade as a nullable decimal, attendance, and dates kept as
 * strings. Type and abbreviation are typed object, so JSON deserialization leaves them untyped.
 */
using SELLEZO.SGAProfessor.Services.Model.Interface;

namespace SELLEZO.SGAProfessor.Services.Model {
    public class AvaliacaoDoProfessorModel : IAvaliacaoDoProfessorModel {
     
        public int SeqTurma { get; set; }
        public int AnoTurma { get; set; }
        public int SemestreTurma { get; set; }
        public int SeqMatricula { get; set; }
        public int CodigoAluno { get; set; }
        public int SeqAvaliacao { get; set; }
        public string DataAvaliacao { get; set; }
        public string DescricaoAvaliacao { get; set; }
        public double ValorAvaliacao { get; set; }
        public object TipoAvaliacao { get; set; }
        public object SiglaAvaliacao { get; set; }
        public string DataInicio { get; set; }
        public string DataFim { get; set; }
        public decimal? ValorNota { get; set; }
        public string DataAlteracao { get; set; }
        public bool Comparecimento { get; set; }
        public string NomeAluno { get; set; }
    }
}
