/*
 * Enrolment of one student in a class for a year and semester, with its status, the Aluno it
 * points to and that student's Apuracao results.
 */
using SELLEZO.SGAProfessor.Domain.Entities.Base;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Domain.Entities
{
    public class Matricula : EntityBase
    {
        #region Public Properties

        public long SeqTurma { get; set; }

        public int AnoTurma { get; set; }

        public int SemestreTurma { get; set; }

        public long CodigoAluno { get; set; }

        public long SeqMatricula { get; set; }

        /// <summary>
        /// A plain string, separate from the Apuracoes collection of Apuracao entities below.
        /// </summary>
        public string Apuracao { get; set; }

        public string StatusMatricula { get; set; }

        #endregion
        #region :: relacionamentos ::

        public Aluno Aluno { get; set; }

        public ICollection<Apuracao> Apuracoes { get; set; }

        #endregion
        #region Constructors

        /// <summary>
        ///  Construtor default.
        /// </summary>
        public Matricula()
        {
            // Empty on construction so results can be added to a new enrolment directly.
            Apuracoes = new HashSet<Apuracao>();
        }

        #endregion Constructors
    }
}
