/*
 * Plain property bag holding a class sequence, an optional start date and a teacher code stored as
 * a string.
 */
using System;

namespace SELLEZO.SGAProfessor.Services.DTO
{
    public class ApuracaoFrequenciaAulaFiltroDTO
    {
        public int SequencialAula { get; set; }

        public DateTime? DataInicial { get; set; }

        public string CodigoProfessor {get; set; }
    }
}
