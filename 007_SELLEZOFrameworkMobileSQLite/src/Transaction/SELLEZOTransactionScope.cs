/*
 * Runs caller actions inside a SQLite transaction on one async connection. Instances come only
 * from the nested Factory, which returns null instead of a scope when given no connection, so its
 * result needs a null check before ExecuteTransaction is called.
 */
using System;
using System.Threading.Tasks;

using SQLite;

using SELLEZO.Framework.Mobile.Repository.Transaction;

namespace SELLEZO.Framework.Mobile.SQLite.Transaction
{
    public class SELLEZOTransactionScope : ISMCTransactionScope, IDisposable
    {
        private SQLiteAsyncConnection _connection;

        private bool _disposed;

        private SELLEZOTransactionScope(SQLiteAsyncConnection connection)
        {
            _connection = connection;
        }

        public async Task ExecuteTransaction(Action<SQLiteConnection> action)
        {
            // RunInTransactionAsync hands the action a synchronous connection; if the action
            // throws, sqlite-net rolls the transaction back and the exception surfaces from the
            // awaited task.
            await _connection.RunInTransactionAsync(action);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _connection = null;
                }
            }

            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public class Factory
        {
            public static SELLEZOTransactionScope Create(SQLiteAsyncConnection connection)
            {
                return connection != null ? new SELLEZOTransactionScope(connection) : null;
            }
        }
    }
}
