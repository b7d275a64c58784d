using SELLEZO.SGAProfessor.Domain.Entities;

namespace SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces
{
    /// <summary>
    /// Serviço de domínio da entidade Usuario.
    /// </summary>
    public interface IUsuarioDomainService : IDomainService<Usuario>
    {
    }
}
