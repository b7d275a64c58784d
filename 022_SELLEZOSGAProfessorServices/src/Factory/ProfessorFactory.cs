/*
 * Copies a ProfessorModel into a Professor entity, with NumeroMatricula landing in Matricula.
 * There is no null check, so a null model throws NullReferenceException.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Services.Model;

namespace SELLEZO.SGAProfessor.Services.Factory
{
    public class ProfessorFactory
    {
        /// <summary>
        /// Cria uma entidade Professor
        /// </summary>
        /// <param name="model">ProfessorModel</param>
        /// <returns>Profeessor</returns>
        public static Professor New(ProfessorModel model)
        {
            return new Professor
            {
                Imagem = model.Imagem,
                CodigoProfessor = model.CodigoProfessor,
                Nome = model.Nome,
                Matricula = model.NumeroMatricula
            };
        }
    }
}
