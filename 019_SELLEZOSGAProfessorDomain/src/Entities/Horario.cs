/*
 * Time slot with a code and hour text, linked back to the Grade entries that use it.
 */
using SELLEZO.SGAProfessor.Domain.Entities.Base;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Domain.Entities
{
    public class Horario : EntityBase
    {
        #region Public Properties

        public string CodigoHorario { get; set; }

        public string Hora { get; set; }

        #endregion Public Properties
        #region :: relacionamentos ::

        /// <summary>
        /// Lista de turmas ligadas ao horario
        /// </summary>

        public ICollection<Grade> Grades { get; set; }

        #endregion :: relacionamentos ::

        #region Constructors

        /// <summary>
        ///  Construtor default.
        /// </summary>

        public Horario()
        {
            // Empty on construction, like Grade.Horarios, so both sides of the link start
            // non-null.
            Grades = new HashSet<Grade>();
        }

        #endregion Constructors
    }
}
