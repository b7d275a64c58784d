/*
 * Repository for Grade; RecuperaHorariosGrade filters by teacher and class, and the caller picks
 * the result type, which needs a public parameterless constructor.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    public interface IGradeRepository : ISMCRepositoryProvider<Grade>
    {
        Task<IEnumerable<TModel>> RecuperaHorariosGrade<TModel>(string codigoProfessor, long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new();
    }
}
