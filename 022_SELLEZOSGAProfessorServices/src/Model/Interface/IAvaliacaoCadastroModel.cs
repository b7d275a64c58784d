/*
 * Describes an assessment as entered for registration. It is tied to a class by year, semester and
 * sequence, with optional weights, web-delivery window and notes.
 */
using System;

namespace SELLEZO.SGAProfessor.Services.Model.Interface
{
    public interface IAvaliacaoCadastroModel
    {
        int AnoTurma { get; set; }
        int? CodPessoaProfessor { get; set; }
        DateTime? DataAvaliacao { get; set; }
        DateTime? DataFimWeb { get; set; }
        DateTime? DataInicioWeb { get; set; }
        string DescricaoAvaliacao { get; set; }
        bool EntregaWeb { get; set; }
        int? PesoReavaliacao { get; set; }
        bool? NaoSubstituiReavaliacaoSeMenor { get; set; }
        string Observacao { get; set; }
        int? PesoNotaParcial { get; set; }
        bool? ReavaliacaoPorModulo { get; set; }
        int SemestreTurma { get; set; }
        /// <summary>
        /// SeqAvaliacao is nullable while AnoTurma, SemestreTurma and SeqTurma are required ints.
        /// </summary>
        int? SeqAvaliacao { get; set; }
        int SeqTurma { get; set; }
        string SiglaAvaliacao { get; set; }
        string TipoAvaliacao { get; set; }
        /// <summary>
        /// ValorAvaliacao is decimal? here but double in IAvaliacaoDoProfessorModel, so copying
        /// between them needs a conversion.
        /// </summary>
        decimal? ValorAvaliacao { get; set; }
    }
}
