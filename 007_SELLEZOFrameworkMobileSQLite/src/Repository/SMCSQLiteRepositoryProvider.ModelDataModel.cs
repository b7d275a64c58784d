/*
 * Gives repositories over a model/data-model pair access to the SQLite async connection held by an
 * injected context, and disposes that context with the provider.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SQLite;
using System;

namespace SELLEZO.Framework.Mobile.SQLite.Repository
{
    public class SMCSQLiteRepositoryProvider<TModel, TDataModel> : ISMCRepositoryProvider<TModel,TDataModel>, IDisposable
        where TModel : class
        where TDataModel : class
    {
        private ISMCDbContext _context;

        public SQLiteAsyncConnection Db
        {
            get
            {
                // The cast throws InvalidCastException if the context holds something other than
                // an async connection.
                return (SQLiteAsyncConnection)_context.Context;
            }
        }

        public SMCSQLiteRepositoryProvider(ISMCDbContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
