using SELLEZO.SGAProfessor.Domain.Entities;

namespace SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces
{
    /// <summary>
    /// Serviço de domínio da entidade Grade.
    /// </summary>
    public interface IGradeDomainService : IDomainService<Grade>
    {
    }
}
