/*
 * Repository for Apuracao whose one extra query takes a teacher code and returns an untyped
 * object.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    public interface IApuracaoRepository : ISMCRepositoryProvider<Apuracao>
    {
        Task<object> RecuperarApuracaoService(string codigoProfessor);
    }
}
