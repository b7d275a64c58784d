using System;
using System.Threading.Tasks;
using SQLite;

namespace SELLEZO.Framework.Mobile.Repository.Transaction
{
    /// <summary>
    /// Executa uma ação dentro de uma transação do banco local.
    /// </summary>
    public interface ISMCTransactionScope
    {
        Task ExecuteTransaction(Action<SQLiteConnection> action);
    }
}
