/*
 * Application service for grade schedules: it passes a teacher code and a class's sequence number,
 * year and semester to the grade repository and returns its rows as whatever model type the caller
 * chooses.
 */
using SELLEZO.Framework.Mobile.Repository;
using SELLEZO.ValsaZo.Core.ApplicationService.Base;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services
{
    public class GradeAppService : AppServiceBase<GradeViewModel, Grade>, IGradeAppService
    {
        public GradeAppService(IGradeRepository repository, IGradeDomainService domainService) : base(repository, domainService) { }

        public async Task<System.Collections.Generic.IEnumerable<TModel>> RecuperaHorariosGrade<TModel>(string codigoProfessor, long seqTurma, int anoTurma, int semestreTurma)
            where TModel : class, new()
        {
            // The cast assumes that the base class keeps the repository given to the constructor,
            // which is always an IGradeRepository. The caller supplies TModel, which needs a
            // public parameterless constructor.
            return await ((IGradeRepository)Repository).RecuperaHorariosGrade<TModel>(codigoProfessor, seqTurma, anoTurma, semestreTurma);
        }
    }
}
