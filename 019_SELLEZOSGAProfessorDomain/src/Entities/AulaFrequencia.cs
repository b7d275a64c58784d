/*
 * One class session of a teacher's class, with its date, roll-call deadline, flags that allow
 * recording or closing attendance, its execution state and whether it was saved only on the
 * device. It declares its own Id instead of deriving from EntityBase.
 */
using SELLEZO.SGAProfessor.Domain.Enumerators;
using System;

namespace SELLEZO.SGAProfessor.Domain.Entities
{
    public class AulaFrequencia
    {
        #region Constructors

        public AulaFrequencia()
        {
        }
        #endregion Constructors

        #region Public Properties
   
        public int Id { get; set; }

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

        /// <summary>
        /// Left unassigned this is 0, which is NaoLancada and also NaoApurada.
        /// </summary>
        public SituacaoExecucaoAula SituacaoExecucaoAula { get; set; }

        public Boolean SalvoSomenteLocal { get; set; }

        #endregion
    }
}
