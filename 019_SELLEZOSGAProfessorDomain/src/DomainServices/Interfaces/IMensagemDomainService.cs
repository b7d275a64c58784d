using SELLEZO.SGAProfessor.Domain.Entities;

namespace SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces
{
    /// <summary>
    /// Serviço de domínio da entidade Mensagem.
    /// </summary>
    public interface IMensagemDomainService : IDomainService<Mensagem>
    {
    }
}
