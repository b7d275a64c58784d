/*
 * Teacher profile with contact data and image, linked to the Grade entries and Turma classes the
 * teacher has.
 */
using SELLEZO.SGAProfessor.Domain.Entities.Base;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Domain.Entities
{
    /// <summary>
    /// Classe de entidade do Professor.
    /// </summary>
    public class Professor : EntityBase
    {
        #region Propriedades
        
        /// <summary>
        /// A string here while CodigoPessoa is an int; AulaFrequencia and TurmaFrequencia keep
        /// CodigoProfessor as int.
        /// </summary>
        public string CodigoProfessor { get; set; }

        public int CodigoPessoa { get; set; }

        public string Nome { get; set; }

        public string Email { get; set; }

        public string Imagem { get; set; }

        public string Matricula { get; set; }

        public ICollection<Grade> Grades { get; set; }

        public ICollection<Turma> Turmas { get; set; }

        #endregion
        #region :: Construtores ::

        public Professor()
        {
            // Both collections start empty so a new Professor has non-null Turmas and Grades.
            Turmas = new HashSet<Turma>();
            Grades = new HashSet<Grade>();
        }

        #endregion
    }
}
