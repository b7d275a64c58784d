/*
 * Wraps one SQLite async connection, taken from the provider at construction, and creates or drops
 * tables on it for data-model types. Each create overload ends in a sqlite-net CreateTable(s)Async
 * call with CreateFlags.AutoIncPK. The assembly overload first collects the types that implement
 * IDataModel and hands them to the type-list overload.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Collections.Generic;

using SQLite;

using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Interfaces;

namespace SELLEZO.Framework.Mobile.SQLite.Context
{
    public class SELLEZODbContext : ISMCDbContext, IDisposable
    {
        private bool _disposed;
        private SQLiteAsyncConnection _sqliteAsyncConnection;

        public object Context { get; private set; }

        public SELLEZODbContext(ISMCSQLite provider)
        {
            _sqliteAsyncConnection = provider.GetAsyncConnection();
            // Context exposes the same connection only as an untyped object, so using it as a
            // connection takes a cast back to SQLiteAsyncConnection.
            this.Context = _sqliteAsyncConnection;
        }

        public async Task CreateTableAsync(Assembly assembly)
        {
            // ImplementedInterfaces lists every interface of the type, so a class also qualifies
            // when IDataModel comes through a base class. The query is lazy and runs only when the
            // list overload calls ToArray.
            var tableType = assembly.DefinedTypes
                .Where(dt => dt.ImplementedInterfaces.Any(ii => ii == (typeof(IDataModel))))
                .Select(c => c.AsType());

            await this.CreateTableAsync(tableType);
        }

        public async Task CreateTableAsync(IEnumerable<Type> tableType)
        {
            await _sqliteAsyncConnection.CreateTablesAsync(CreateFlags.AutoIncPK, tableType.ToArray()).ConfigureAwait(false);
        }

        public async Task CreateTableAsync(Type type)
        {
            await _sqliteAsyncConnection.CreateTablesAsync(CreateFlags.AutoIncPK, type);
        }

        public async Task CreateTableAsync<TDataModel>() where TDataModel : class, new()
        {
            await _sqliteAsyncConnection.CreateTableAsync<TDataModel>(CreateFlags.AutoIncPK);
        }

        public async Task DropTableAsync<TDataModel>() where TDataModel : class, new()
        {
            await _sqliteAsyncConnection.DropTableAsync<TDataModel>().ConfigureAwait(false);
        }

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the Context property is cleared; the connection field keeps its reference, and a
        /// second call returns at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                this.Context = null;
            }

            _disposed = true;
        }
        #endregion Dispose
    }
}
