/*
 * Application service for teachers. It looks up a teacher by person code in the professor
 * repository and returns the row as a model type chosen by the caller.
 */
using SELLEZO.Framework.Mobile.Repository;
using SELLEZO.ValsaZo.Core.ApplicationService.Base;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services
{
    public class ProfessorAppService : AppServiceBase<ProfessorViewModel, Professor>, IProfessorAppService
    {

        /// <summary>
        /// A typed view of the base Repository, so that each call does not have to cast. It is only
        /// valid because the constructor accepts nothing but an IProfessorRepository.
        /// </summary>
        public IProfessorRepository ProfessorRepository
        {
            get
            {
                return (IProfessorRepository)this.Repository;
            }
        }

        public ProfessorAppService(IProfessorRepository repository, IProfessorDomainService domainService) : base(repository, domainService){ }

        public async Task<TModel> RecuperaProfessor<TModel>(string codigo_pessoa) where TModel : class, new()
        {
            // The person code is passed through as given. Null or unknown codes are left to the
            // repository to handle.
            return await ProfessorRepository.RecuperaProfessor<TModel>(codigo_pessoa);
        }
    }
}
