/*
 * Shared base that gives entities an int Id and a DataAlteracao timestamp.
 */
using System;

namespace SELLEZO.SGAProfessor.Domain.Entities.Base
{
    public class EntityBase
    {
        #region Propriedades
      
        public int Id { get; set; }

        public DateTime DataAlteracao { get; set; }

        #endregion
    }
}
