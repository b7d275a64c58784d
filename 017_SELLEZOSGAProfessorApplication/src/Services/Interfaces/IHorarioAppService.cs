/*
 * Declares an asynchronous lookup of a class's schedules by sequence, year and semester, shaped
 * into any new()-constructible reference type.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services.Interfaces
{
    public interface IHorarioAppService
    {
        Task<IEnumerable<TModel>> RecuperaHorariosTurma<TModel>(long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new();
    }
}
