/*
 * Binds Avaliacao entities to AvaliacaoViewModel through AppServiceBase and hands the
 * constructor's repository and domain service to the base. It adds no members of its own, so all
 * of its behaviour comes from the base class and the injected implementations.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.ValsaZo.Core.ApplicationService.Base;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Application.Factory;
using System.Net.Http;

namespace SELLEZO.SGAProfessor.Application.Services
{
    public class AvaliacaoAppService : AppServiceBase<AvaliacaoViewModel, Avaliacao>, IAvaliacaoAppService
    {
        public AvaliacaoAppService(IAvaliacaoRepository repository, IAvaliacaoDomainService domainService)
            : base(repository, domainService)
        {
        }
    }
}
