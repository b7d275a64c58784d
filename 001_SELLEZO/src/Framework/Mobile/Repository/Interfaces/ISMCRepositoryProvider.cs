/*
 * Declares the asynchronous operations on one table of the local database: counting rows,
 * inserting, updating and deleting single models or collections, running SQL, and looking models
 * up by key or predicate.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.Framework.Mobile.Repository.Interfaces
{
    /// <summary>
    /// Repositório de uma tabela do banco local.
    /// </summary>
    public interface ISMCRepositoryProvider<T> where T : class
    {
        Task<int> Count();

        Task DeleteAllAsync(IEnumerable<T> collection);

        Task DeleteAsync(T model);

        Task<T> ExecuteScalarAsync(string sql, params object[] parameters);

        Task InsertAllAsync(IEnumerable<T> collection);

        Task InsertAsync(T model);

        Task<List<T>> QueryAsync(string sql, params object[] parameters);

        /// <summary>
        /// Func&lt;T, bool&gt; is a delegate, not an expression tree, so the filter can only be run
        /// as an in-memory test on each T.
        /// </summary>
        Task<List<T>> SearchAll(Func<T, bool> predicate);

        Task<List<T>> SearchAll();

        Task<T> SearchByKey(object pk);

        Task UpdateAllAsync(IEnumerable<T> collection);

        Task UpdateAllAsync(IEnumerable<T> collection, Func<T, bool> predicate);

        Task UpdateAsync(T model);
    }
}
