using SELLEZO.SGAProfessor.Domain.Entities;

namespace SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces
{
    /// <summary>
    /// Serviço de domínio da entidade Horario.
    /// </summary>
    public interface IHorarioDomainService : IDomainService<Horario>
    {
    }
}
