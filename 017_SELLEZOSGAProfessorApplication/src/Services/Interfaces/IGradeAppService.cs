/*
 * Declares one asynchronous grade schedule lookup for a professor and class, returning a
 * caller-chosen model type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services.Interfaces
{
    public interface IGradeAppService
    {
        Task<IEnumerable<TModel>> RecuperaHorariosGrade<TModel>(string codigoProfessor, long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new();
    }
}
