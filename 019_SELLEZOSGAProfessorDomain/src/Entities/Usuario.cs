/*
 * Login data, a user name and password, on top of the EntityBase fields.
 */
using SELLEZO.SGAProfessor.Domain.Entities.Base;

namespace SELLEZO.SGAProfessor.Domain.Entities
{
    public class Usuario : EntityBase
    {   
        #region Propriedades
       
        public string UserName { get; set; }

        public string Password { get; set; }

        #endregion
    }
}
