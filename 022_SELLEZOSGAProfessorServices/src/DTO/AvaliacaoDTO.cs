/*
 * Property bag for one evaluation: class keys, three dates, a description, a decimal value, a
 * type, a sequence and an abbreviation. Only CodPessoaProfessor is nullable, so unset dates are
 * DateTime.MinValue.
 */
using System;

namespace SELLEZO.SGAProfessor.Services.DTO
{
    public class AvaliacaoDTO
    {
        public int SeqTurma { get; set; }

        public int SemestreTurma { get; set; }

        public int AnoTurma { get; set; }

        public DateTime DataAvaliacao { get; set; }

        public DateTime DataInicio { get; set; }

        public DateTime DataFim { get; set; }

        public string DescricaoAvaliacao { get; set; }

        public decimal ValorAvaliacao { get; set; }

        public string TipoAvaliacao { get; set; }

        public int SeqAvaliacao { get; set; }

        public string SiglaAvaliacao { get; set; }

        public int? CodPessoaProfessor { get; set; }
    }
}
