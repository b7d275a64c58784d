/*
 * Describes one lesson for attendance taking: its teacher, date and roll-call cut-off date, time
 * and place as text, class and lesson keys, execution status, and flags for whether attendance may
 * be entered or closed and whether it was saved only on the device.
 */
using SELLEZO.SGAProfessor.Domain.Enumerators;
using System;


namespace SELLEZO.SGAProfessor.Services.Model
{
    public class AulaFrequenciaModel
    {
        public int CodigoProfessor { get; set; }

        public DateTime DataAula { get; set; }

        public DateTime DataLimiteChamada { get; set; }

        public string DescricaoAula { get; set; }

        public string HoraAula { get; set; }

        public string LocalAula { get; set; }

        public string LocalFolhaPonto { get; set; }

        public bool PermiteEncerrarChamada { get; set; }

        public bool PermiteLancamentoFrequencia { get; set; }

        public int SeqAula { get; set; }

        public long SeqTurma { get; set; }

        public SituacaoExecucaoAula SituacaoExecucaoAula { get; set; }

        public bool SalvoSomenteLocal { get; set; }
    }
}
