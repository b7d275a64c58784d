using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;
using SELLEZO.ValsaZo.Institucional.Domain.Entities;

namespace SELLEZO.ValsaZo.Institucional.Domain.DomainServices.Interfaces
{
    /// <summary>
    /// Serviço de domínio do conteúdo institucional; o app service o recebe junto com o repositório.
    /// </summary>
    public interface IInstitucionalDomainService : IDomainService<InstitucionalConteudo>
    {
    }
}
