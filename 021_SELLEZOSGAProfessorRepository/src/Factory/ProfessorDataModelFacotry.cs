/*
 * Copies a domain Professor into a professor row, with Professor.Matricula going to
 * NumeroMatricual. Email, url_foto and DataAlteracao keep their defaults, and a null argument
 * throws.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.IoC;

namespace SELLEZO.SGAProfessor.Repository.Factory
{
    public class ProfessorDataModelFacotry
    {
        public static ProfessorDataModel Create(Professor professor)
        {

            return new ProfessorDataModel()
            {
                CodigoPessoa = professor.CodigoPessoa,
                CodigoProfessor = professor.CodigoProfessor,
                Imagem = professor.Imagem,
                Nome = professor.Nome,
                NumeroMatricual = professor.Matricula

            };
        }
    }
}
