/*
 * Base entity giving derived types an integer Id and a DataAlteracao timestamp.
 */
using System;

namespace SELLEZO.ValsaZo.Institucional.Domain.Entities
{
    public class EntityBase
    {
        public int Id { get; set; }
        public DateTime DataAlteracao { get; set; }
    }
}
