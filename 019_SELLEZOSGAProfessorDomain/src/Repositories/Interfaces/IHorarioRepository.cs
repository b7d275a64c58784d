/*
 * Repository for Horario that lists a class's time slots by sequence, year and semester, returned
 * as a caller-chosen type with a parameterless constructor.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    public interface IHorarioRepository : ISMCRepositoryProvider<Horario>
    {
        Task<IEnumerable<TModel>> RecuperaHorariosTurma<TModel>(long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new();
    }
}
