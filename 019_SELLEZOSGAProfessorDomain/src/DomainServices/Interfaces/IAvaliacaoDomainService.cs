using SELLEZO.SGAProfessor.Domain.Entities;

namespace SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces
{
    /// <summary>
    /// Serviço de domínio da entidade Avaliacao.
    /// </summary>
    public interface IAvaliacaoDomainService : IDomainService<Avaliacao>
    {
    }
}
