/*
 * Schedule entry of a class on a given day, tied to one Professor and to many Horario slots;
 * Horario lists its Grades in turn, so the two form a two-way many-to-many link.
 */
using SELLEZO.SGAProfessor.Domain.Entities.Base;
using System;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Domain.Entities
{
    public class Grade : EntityBase
    {
        #region Public Properties

        public string CodigoGrade { get; set; }

        public long SeqTurma { get; set; }

        public int AnoTurma { get; set; }

        public int SemestreTurma { get; set; }

        public DateTime Dia { get; set; }

        #endregion Public Properties

        #region :: relacionamentos ::

        public Professor Professor { get; set; }

        public ICollection<Horario> Horarios { get; set; }

        #endregion :: relacionamentos ::

        #region Constructors

        /// <summary>
        ///  Construtor default.
        /// </summary>

        public Grade()
        {
            // Created here so slots can be added to a new Grade without a null check.
            Horarios = new HashSet<Horario>();
        }

        #endregion Constructors
    }
}
