/*
 * Gives attendance records the generic SQLite repository behaviour of the base class unchanged,
 * adding no queries of its own; the constructor only passes the database context on.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Repository;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Repository.Factory;

namespace SELLEZO.SGAProfessor.Repository.Repositories
{
    public class FrequenciaRepository : SMCSQLiteRepositoryProvider<Frequencia>, IFrequenciaRepository
    {
        public FrequenciaRepository(ISMCDbContext dbContext) : base(dbContext)
        {

        }
    }
}
