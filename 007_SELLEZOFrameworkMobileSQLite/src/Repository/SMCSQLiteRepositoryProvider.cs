/*
 * Implements generic CRUD and query operations for one table type over the sqlite-net async
 * connection taken from an injected context. Every method reads Db afresh, so each call goes
 * through whatever connection the context currently exposes. Methods are virtual so subclasses can
 * override them, and Dispose disposes the shared context, which ends use of the provider.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SELLEZO.Framework.Mobile.SQLite.Repository
{
    public class SMCSQLiteRepositoryProvider<T> : ISMCRepositoryProvider<T>, IDisposable where T : class, new()
    {
        private ISMCDbContext _context;

        public SQLiteAsyncConnection Db
        {
            get
            {
                return (SQLiteAsyncConnection)_context.Context;
            }
        }

        public SMCSQLiteRepositoryProvider(ISMCDbContext context)
        {
            _context = context;
        }

        public virtual async Task<int> Count()
        {
            return await Db.Table<T>().CountAsync().ConfigureAwait(false);
        }

        public virtual async Task DeleteAllAsync(IEnumerable<T> collection)
        {
            // Each item is deleted in its own awaited call, so a failure midway leaves earlier
            // rows already deleted.
            foreach (var item in collection)
            {
                await Db.DeleteAsync(item).ConfigureAwait(false);
            }
        }

        public virtual async Task DeleteAsync(T model)
        {
            await Db.DeleteAsync(model).ConfigureAwait(false);
        }

        public virtual async Task<T> ExecuteScalarAsync(string sql, params object[] parameters)
        {
            return await Db.ExecuteScalarAsync<T>(sql, parameters).ConfigureAwait(false);
        }

        public virtual async Task InsertAllAsync(IEnumerable<T> collection)
        {
            // The true argument asks sqlite-net to insert the whole collection in a single
            // transaction.
            await Db.InsertAllAsync(collection, true).ConfigureAwait(false);
        }

        public virtual async Task InsertAsync(T model)
        {
            await Db.InsertAsync(model).ConfigureAwait(false);
        }

        public virtual async Task<List<T>> QueryAsync(string sql, params object[] parameters)
        {
            return await Db.QueryAsync<T>(sql, parameters).ConfigureAwait(false);
        }

        public virtual async Task<List<T>> SearchAll(Func<T, bool> predicate)
        {
            // The whole table is loaded before filtering because a Func cannot be translated to
            // SQL, and a null predicate returns every row.
            var db = Db.Table<T>();
            var items = await db.ToListAsync().ConfigureAwait(false);
            return predicate == null ? items : items.Where(predicate).ToList();
        }

        public virtual async Task<List<T>> SearchAll()
        {
            var db = Db.Table<T>();
            return await db.ToListAsync().ConfigureAwait(false);
        }

        public virtual async Task<T> SearchByKey(object pk)
        {
            // Looks up the row by primary key, and sqlite-net yields null when no row matches.
            return await Db.FindAsync<T>(pk).ConfigureAwait(false);
        }

        public virtual async Task UpdateAllAsync(IEnumerable<T> collection)
        {
            await Db.UpdateAllAsync(collection, true).ConfigureAwait(false);
        }

        public virtual async Task UpdateAllAsync(IEnumerable<T> collection, Func<T, bool> predicate)
        {
            // Filters in memory, then calls the virtual overload so that any override of it also
            // applies here.
            await UpdateAllAsync(collection.Where(predicate));
        }

        public virtual async Task UpdateAsync(T model)
        {
            // Atualiza a entidade na base
            await Db.UpdateAsync(model).ConfigureAwait(false);
        }

        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
