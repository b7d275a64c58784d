using SELLEZO.SGAProfessor.Domain.Entities;

namespace SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces
{
    /// <summary>
    /// Serviço de domínio da entidade Apuracao.
    /// </summary>
    public interface IApuracaoDomainService : IDomainService<Apuracao>
    {
    }
}
