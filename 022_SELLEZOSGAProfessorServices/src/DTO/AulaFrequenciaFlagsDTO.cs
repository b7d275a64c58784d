/*
 * Property bag with two permission flags, a class sequence and a status from the domain enum.
 * DataLimiteChamada is not nullable, so it is DateTime.MinValue when unset.
 */
using SELLEZO.SGAProfessor.Domain.Enumerators;
using System;

namespace SELLEZO.SGAProfessor.Services.DTO
{
    public class AulaFrequenciaFlagsDTO
    {
        public bool PermiteEncerrarChamada { get; set; }
        
        public bool PermiteLancamentoFrequencia { get; set; }

        public int SeqAula { get; set; }

        public SituacaoExecucaoAula SituacaoExecucaoAula { get; set; }

        public DateTime DataLimiteChamada { get; set; }
    }
}
