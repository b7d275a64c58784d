using System;

namespace SELLEZO.Framework.Mobile.Repository.UnitOfWork
{
    /// <summary>
    /// Unidade de trabalho sobre o banco local.
    /// </summary>
    public interface ISMCUnitOfWork : IDisposable
    {
        void Save();
    }
}
