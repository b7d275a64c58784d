/*
 * Exposes the base SQLite repository provider for any class model type, passing the database
 * context straight to the base constructor and adding nothing else.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Repository;

namespace SELLEZO.SGAProfessor.Repository.Repositories.Mock
{
    public class MockRepository<TDataModel> : SMCSQLiteRepositoryProvider<TDataModel> where TDataModel : class, new()
    {
        public MockRepository(ISMCDbContext dbContext) : base(dbContext)
        {
        }
    }
}
