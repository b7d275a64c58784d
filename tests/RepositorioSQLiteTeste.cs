/*
 * Runs the generic SQLite repository against a throwaway database. It creates the ItemTeste table,
 * inserts three items, then finds, updates and deletes one, counts what remains, and deletes the
 * rest. The database file and its folder are removed in finally.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.SQLite.Context;
using SELLEZO.Framework.Mobile.SQLite.Repository;
using SELLEZO.SGAProfessor.Droid.SqlLite;
using Xunit;

namespace SELLEZO.ValsaZo.Tests
{
    [Collection(ColecaoApp.Nome)]
    public class RepositorioSQLiteTeste
    {
        [Fact]
        public async Task Repositorio_InsereConsultaAtualizaApagaEConta()
        {
            // The "N" format gives 32 hex digits without dashes, so every run gets its own temp
            // path.
            var sqlite = new SQLiteDroid(Path.Combine(Path.GetTempPath(), "valsazo-" + Guid.NewGuid().ToString("N")));

            try
            {
                var contexto = new SELLEZODbContext(sqlite);
                await contexto.CreateTableAsync<ItemTeste>();
                var repositorio = new SMCSQLiteRepositoryProvider<ItemTeste>(contexto);

                await repositorio.InsertAsync(new ItemTeste { Nome = "a", Valor = 1 });
                await repositorio.InsertAllAsync(new[] { new ItemTeste { Nome = "b", Valor = 2 }, new ItemTeste { Nome = "c", Valor = 3 } });

                var item = Assert.Single(await repositorio.QueryAsync("select * from ItemTeste where Nome = ?", "b"));
                item.Valor = 20;
                await repositorio.UpdateAsync(item);
                // Reading back by the Id assigned at insert shows that the update was stored.
                Assert.Equal(20, (await repositorio.SearchByKey(item.Id)).Valor);

                await repositorio.DeleteAsync(item);
                Assert.Empty(await repositorio.QueryAsync("select * from ItemTeste where Nome = ?", "b"));
                // Three items inserted minus the one deleted leaves 2.
                Assert.Equal(2, await repositorio.Count());

                await repositorio.DeleteAllAsync(await repositorio.SearchAll());
                Assert.Equal(0, await repositorio.Count());
            }
            finally
            {
                sqlite.DeleteDatabase();
                // The folder is removed recursively after the database file is deleted.
                Directory.Delete(sqlite.Pasta, true);
            }
        }
    }
}
