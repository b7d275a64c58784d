/*
 * Copies the logged-in user's origin code, enrollment, name, course, unit and shift into a
 * UsuarioViewModel. A null user yields an empty view model, so callers never receive null.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class UsuarioViewModelFactory
    {
        public static UsuarioViewModel Create(this Usuario usuario)
        {
            if (usuario != null)
            {
                return new UsuarioViewModel
                {
                    CodOrigem = usuario.CodOrigem,
                    Matricula = usuario.Matricula,
                    NomeAluno = usuario.NomeAluno,
                    NomeCurso = usuario.NomeCurso,
                    NomeUnidade = usuario.NomeUnidade,
                    Turno = usuario.Turno
                };
            }

            return new UsuarioViewModel();
        }
    }
}
