/*
 * Exposes Aluno records through the generic AppServiceBase, which keeps the repository and domain
 * service passed to the constructor. Its one extra query casts the base Repository back to
 * IAlunoRepository and forwards the turma sequence, year and semester unchanged. The caller picks
 * the projected TModel, which must be a class with a parameterless constructor, and all filtering
 * happens in the repository.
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
    public class AlunoAppService : AppServiceBase<AlunoViewModel, Aluno>, IAlunoAppService
    {
        public AlunoAppService(IAlunoRepository repository, IAlunoDomainService domainService)
            : base(repository, domainService)
        {
        }

        public async Task<IEnumerable<TModel>> RecuperaAlunosPorTurma<TModel>(long seqTurma, int anoTurma, int semestreTurma)
            where TModel : class, new()
        {
            return await ((IAlunoRepository)Repository).RecuperaAlunosPorTurma<TModel>(seqTurma, anoTurma, semestreTurma);
        }
    }
}
