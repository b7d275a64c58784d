/*
 * Builds the user entity from the form view model, copying the user name and moving the PassWord
 * field into Password.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Domain.Entities;

namespace SELLEZO.SGAProfessor.Application.Factory
{
    public class UsuarioFactory
    {
        public static Usuario Create(UsuarioViewModel viewModel)
        {
            return new Usuario
            {
                UserName = viewModel.UserName,
                Password = viewModel.PassWord
            };
        }
    }
}
