using SELLEZO.Framework.Mobile.SQLite.IoC.Module;

namespace SELLEZO.Framework.Mobile.SQLite.UnitOfWork
{
    using SELLEZO.Framework.Mobile.Repository.Interfaces;
    using SELLEZO.Framework.Mobile.Repository.UnitOfWork;
    using System;

    /// <summary>
    /// Unit of Work implementation
    /// </summary>
    public class SELLEZOUnitOfWork : ISMCUnitOfWork, IDisposable
    {
        /// <summary>
        /// Place to store the value if the SELLEZOUnitOfWork was at some point disposed
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Granular database context  
        /// </summary>
        private static ISMCDbContext _dbContext;

        /// <summary>
        /// Each read resolves a context from the container and overwrites the static field, so
        /// every unit of work shares the context resolved most recently.
        /// </summary>
        public static ISMCDbContext DbContext
        {
            get
            {
                return _dbContext = SELLEZOFrameworkMobileSQLiteModule.Container.Resolve<ISMCDbContext>(); ;
            }
        }

        /// <summary>
        /// Disposes the unit of work with the option of specifying if it
        /// should also dispose the database context it holds a reference to.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> [disposing].</param>
        protected virtual void Dispose(bool disposing)
        {
            // Dispose acts on whichever context the last read of DbContext stored, not one owned
            // by this instance.
            if (!this._disposed)
            {
                if (disposing)
                {
                    ((IDisposable)_dbContext).Dispose();
                }
            }
            // The flag is set on every path, so calls after the first do nothing.
            this._disposed = true;
        }

        /// <summary>
        /// Dispose paradigm
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Calls save for all changed entities
        /// </summary>
        public virtual void Save()
        {
            // there's no need to save anything since all data is saved to the repository
            // immediately
        }
    }
}
