/*
 * Builds two separate data models from one Aluno entity: one for the profile fields and one for
 * the image. Neither method checks its argument, so a null aluno throws NullReferenceException
 * when its first property is read.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Repository.DataModel;

namespace SELLEZO.SGAProfessor.Repository.Factory
{
    public class AlunoDataModelFactory
    {
        public static AlunoDataModel Create(Aluno aluno)
        {
            return new AlunoDataModel
            {
                CodigoAluno = aluno.CodigoAluno,
                CodigoPessoa = aluno.CodigoPessoa,
                DataAlteracao = aluno.DataAlteracao,
                Email = aluno.Email,
                NomeAluno = aluno.NomeAluno
            };
        }

        /// <summary>
        /// The image model carries the same CodigoAluno, CodigoPessoa and DataAlteracao as the
        /// model from Create, so both records hold the same keys and change date.
        /// </summary>
        public static ImagemAlunoDataModel CreateImagemAluno(Aluno aluno)
        {
            return new ImagemAlunoDataModel
            {
                CodigoAluno = aluno.CodigoAluno,
                CodigoPessoa = aluno.CodigoPessoa,
                DataAlteracao = aluno.DataAlteracao,
                Imagem = aluno.Imagem
            };
        }
    }
}
