using SELLEZO.SGAProfessor.Domain.Entities;

namespace SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces
{
    /// <summary>
    /// Serviço de domínio da entidade Professor.
    /// </summary>
    public interface IProfessorDomainService : IDomainService<Professor>
    {
    }
}
