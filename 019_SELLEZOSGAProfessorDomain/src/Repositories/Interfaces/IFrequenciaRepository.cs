using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Local storage for attendance.
    /// </summary>
    public interface IFrequenciaRepository : ISMCRepositoryProvider<Frequencia>
    {
    }
}
