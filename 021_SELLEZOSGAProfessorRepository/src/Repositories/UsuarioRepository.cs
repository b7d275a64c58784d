/*
 * Stores and looks up user rows in the local SQLite database: inserts convert the Usuario entity
 * through its factory, and the lookup runs raw SQL mapped onto a caller-chosen model.
 */
using SELLEZO.Framework.Mobile.Repository;
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Repository;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Repository.Factory;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Repository.Repositories
{ 
    public class UsuarioRepository : SMCSQLiteRepositoryProvider<Usuario>, IUsuarioRepository
    {
        public UsuarioRepository(ISMCDbContext dbContext) : base(dbContext)
        {
        }

        public async override Task InsertAsync(Usuario model)
        {
            try
            {
                var dataModel = UsuarioDataModelFactory.Create(model);

                // An Id of 0 takes a plain insert; any other Id goes through insert-or-replace,
                // overwriting a stored row with the same key or adding it.
                if (dataModel.Id == 0)
                    await this.Db.InsertAsync(dataModel).ConfigureAwait(false);
                else
                    await this.Db.InsertOrReplaceAsync(dataModel).ConfigureAwait(false);
            }
            catch
            {
                throw;
            }
        }

        public async Task<TModel> RecuperaUsuario<TModel>(string usuario, string password) where TModel : class, new()
        {
            try
            {
                String query = "SELECT id as Id, usuario as UserName, senha as Password FROM usuario WHERE usuario = ? AND senha = ?";
                
                var response = await this.Db.QueryAsync<TModel>(query, usuario, password);
                // Both values must match exactly; the first matching row is returned, and no match
                // gives default, which is null for the class-constrained TModel.
                return response.Count > 0 ? response.FirstOrDefault() : default(TModel);

            }
            catch
            {
                throw;
            }            
        }
    }
}
