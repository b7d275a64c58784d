/*
 * Provides SQLite connections to one database file in the app's personal folder, copying a bundled
 * copy there on first use. The sync path copies from an embedded assembly resource and the async
 * path copies from Android assets, so the file must ship in the form used by whichever method runs
 * first.
 */
using SQLite;
using SELLEZO.Framework.Mobile.SQLite.Interfaces;
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using System.Reflection;

namespace SELLEZO.SGAProfessor.Droid.SqlLite
{
    public class SQLiteDroid : ISMCSQLite
    {
        protected readonly string fileName = "ValsaZo.db3"; //This should not be changed at this point
        private readonly string PRAGMA = "PRAGMA page_size = 1024";
        private SQLiteConnectionWithLock _connection;

        public string Path
        {
            get
            {
                // Resolves to the same file every time, and both connection methods rely on it as
                // their only location.
                return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), fileName);
            }
        }

        public SQLiteConnection GetConnection()
        {
            var path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), fileName);
            if (!File.Exists(Path))
            {
                // Copies only when the file is missing, so an existing database is never
                // overwritten.
                using (var s = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName))
                {
                    using (var fs = File.Create(Path))
                    {
                        s.CopyTo(fs);
                    }
                }
            }
        
            // The second argument is sqlite-net's storeDateTimeAsTicks, so DateTime values are
            // stored as ticks.
            return new SQLiteConnection(Path, true);
        }

        public SQLiteAsyncConnection GetAsyncConnection()
        {
            var path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), fileName);

            if (!File.Exists(path))
            {
                using (var br = new BinaryReader(Android.App.Application.Context.Assets.Open(fileName)))
                {
                    using (var bw = new BinaryWriter(new FileStream(path, FileMode.Create)))
                    {

                        // Copies in 2048-byte chunks until Read returns 0.
                        byte[] buffer = new byte[2048];
                        int length = 0;
                        while ((length = br.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            bw.Write(buffer, 0, length);
                        }

                    }
                }
            }


            // Uses storeDateTimeAsTicks like GetConnection, so data written by either connection
            // reads the same way.
            var conn = new SQLiteAsyncConnection(Path, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.SharedCache, true);


            conn.ExecuteAsync(PRAGMA).ConfigureAwait(false);

            return conn;
        }

        public void CreateDataBase()
        {

        }

        public void CloseConnection()
        {
            if (_connection != null)
            {
                _connection.Close();
                _connection.Dispose();
                _connection = null;
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
        }

        public void DeleteDatabase()
        {
            // A failure while closing is ignored so that the file is still deleted.
            try
            {
                _connection?.Close();
            }
            catch (Exception)
            { }

            if (File.Exists(Path))
            {
                File.Delete(Path);
            }

            _connection = null;
        }
    }
}
