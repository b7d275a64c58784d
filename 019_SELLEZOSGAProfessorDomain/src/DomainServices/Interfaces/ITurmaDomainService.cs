using SELLEZO.SGAProfessor.Domain.Entities;

namespace SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces
{
    /// <summary>
    /// Serviço de domínio da entidade Turma.
    /// </summary>
    public interface ITurmaDomainService : IDomainService<Turma>
    {
    }
}
