namespace SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces
{
    /// <summary>
    /// Serviço de domínio de uma entidade; as app services o recebem junto com o repositório.
    /// </summary>
    public interface IDomainService<TDomain> where TDomain : class
    {
    }
}
