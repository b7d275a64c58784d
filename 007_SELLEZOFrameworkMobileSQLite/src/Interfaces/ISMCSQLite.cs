/*
 * Declares the operations for opening, closing and deleting a SQLite database connection.
 */
using SQLite;

namespace SELLEZO.Framework.Mobile.SQLite.Interfaces
{
    public interface ISMCSQLite
    {
        void CloseConnection();
        SQLiteConnection GetConnection();
        SQLiteAsyncConnection GetAsyncConnection();
        void DeleteDatabase();
    }
}
