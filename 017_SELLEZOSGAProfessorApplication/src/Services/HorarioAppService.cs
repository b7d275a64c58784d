/*
 * Exposes Horario records through the generic AppServiceBase, which keeps the repository and
 * domain service passed to the constructor. Its one extra query casts the base Repository back to
 * IHorarioRepository and forwards the turma sequence, year and semester unchanged. The caller
 * picks the projected TModel, which must be a class with a parameterless constructor, and all
 * filtering happens in the repository.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SELLEZO.ValsaZo.Core.ApplicationService.Base;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Application.Factory;

namespace SELLEZO.SGAProfessor.Application.Services
{
    public class HorarioAppService : AppServiceBase<HorarioViewModel, Horario>, IHorarioAppService
    {
        public HorarioAppService(IHorarioRepository repository, IHorarioDomainService domainService)
            : base(repository, domainService)
        {
        }

        public async Task<IEnumerable<TModel>> RecuperaHorariosTurma<TModel>(long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new()
        {
            return await ((IHorarioRepository)Repository).RecuperaHorariosTurma<TModel>(seqTurma, anoTurma, semestreTurma);
        }
    }
}
