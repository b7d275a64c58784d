using SELLEZO.SGAProfessor.Domain.Entities;

namespace SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces
{
    /// <summary>
    /// Serviço de domínio da entidade Aluno.
    /// </summary>
    public interface IAlunoDomainService : IDomainService<Aluno>
    {
    }
}
