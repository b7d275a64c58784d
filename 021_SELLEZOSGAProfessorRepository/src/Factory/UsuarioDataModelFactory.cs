/*
 * Copies a domain Usuario into a usuario row, taking only Id, UserName as usuario and Password as
 * senha. The other columns stay null.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.IoC;

namespace SELLEZO.SGAProfessor.Repository.Factory
{
    public class UsuarioDataModelFactory
    {
        public static UsuarioDataModel Create(Usuario model)
        {

            return new UsuarioDataModel()
            {
                Id = model.Id,
                Usuario = model.UserName,
                Senha = model.Password
            };
        }

    }
}
