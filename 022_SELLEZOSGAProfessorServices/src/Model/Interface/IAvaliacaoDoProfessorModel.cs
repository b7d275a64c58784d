/*
 * Describes one student's result on one assessment, combining class keys, enrollment, assessment
 * details, the grade and attendance.
 */
namespace SELLEZO.SGAProfessor.Services.Model.Interface
{
    public interface IAvaliacaoDoProfessorModel
    {
        int SeqTurma { get; set; }
        int AnoTurma { get; set; }
        int SemestreTurma { get; set; }
        int SeqMatricula { get; set; }
        int CodigoAluno { get; set; }
        int SeqAvaliacao { get; set; }
        /// <summary>
        /// Dates in this model are strings rather than DateTime, so parsing and formatting are left
        /// to whoever reads them.
        /// </summary>
        string DataAvaliacao { get; set; }
        string DescricaoAvaliacao { get; set; }
        double ValorAvaliacao { get; set; }
        object TipoAvaliacao { get; set; }
        object SiglaAvaliacao { get; set; }
        string DataInicio { get; set; }
        string DataFim { get; set; }
        /// <summary>
        /// ValorNota is nullable, so a missing grade stays distinct from a grade of zero.
        /// </summary>
        decimal? ValorNota { get; set; }
        string DataAlteracao { get; set; }
        bool Comparecimento { get; set; }
        string NomeAluno { get; set; }
    }
}
