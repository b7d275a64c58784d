/*
 * Declares the domain service type for InstitucionalConteudo; it defines no members of its own and
 * is what the IoC module registers.
 */
using SELLEZO.ValsaZo.Institucional.Domain.DomainServices.Interfaces;
using SELLEZO.ValsaZo.Institucional.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Domain.DomainServices
{
    public class InstitucionalDomainService : IInstitucionalDomainService, IDomainService<InstitucionalConteudo>
    {
    }
}
