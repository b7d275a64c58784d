using SELLEZO.SGAProfessor.Domain.Entities;

namespace SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces
{
    /// <summary>
    /// Serviço de domínio da entidade TurmaFrequencia.
    /// </summary>
    public interface ITurmaFrequenciaDomainService : IDomainService<TurmaFrequencia>
    {
    }
}
