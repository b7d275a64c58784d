/*
 * Builds Aluno entities in one of two ways. From an enrollment model, its numeric codes become
 * strings. From an image and a student code, only those two properties are set and the rest keep
 * their defaults.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Services.Model.Interface;

namespace SELLEZO.SGAProfessor.Services.Factory
{
    public class AlunoFactory
    {
        public static Aluno New(IMatriculaDoAlunoModel model)
        {
            return new Aluno
            {
                CodigoAluno = model.CodigoAluno.ToString(),
                NomeAluno = model.NomeCompleto,
                CodigoPessoa = model.CodigoPessoa.ToString(),
            };
        }

        public static Aluno New(string imagem, string codAluno)
        {
            return new Aluno
            {
                Imagem = imagem,
                CodigoAluno = codAluno
            };
        }
    }
}
