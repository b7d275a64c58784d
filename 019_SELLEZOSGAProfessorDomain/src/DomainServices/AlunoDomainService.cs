/*
 * Provides the IAlunoDomainService implementation that DomainModule registers with a transient
 * lifestyle.
 */
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;

namespace SELLEZO.SGAProfessor.Domain.DomainServices
{
    public class AlunoDomainService : IAlunoDomainService
    {
    }
}
