// Stands in for part 020's SQLiteDroid (SELLEZO.SGAProfessor.Droid.SqlLite): the app's SQLite file, here in the host's data folder.
using System.IO;
using SELLEZO.Framework.Mobile.SQLite.Interfaces;
using SQLite;

namespace SELLEZO.SGAProfessor.Droid.SqlLite
{
    /// <summary>
    /// Banco SQLite "ValsaZo.db3" da pasta de dados. Uma só conexão para o aparelho: GetConnection e
    /// GetAsyncConnection a devolvem a cada chamada, até CloseConnection ou DeleteDatabase.
    /// </summary>
    public class SQLiteDroid : ISMCSQLite
    {
        #region Campos

        /// <summary>
        /// Nome do arquivo do banco, o mesmo do aparelho.
        /// </summary>
        protected readonly string fileName = "ValsaZo.db3";

        private readonly string PRAGMA = "PRAGMA page_size = 1024";
        private readonly object _trava = new object();
        private SQLiteAsyncConnection _connection;

        #endregion

        #region Construtor

        public SQLiteDroid(string pasta)
        {
            Pasta = pasta;
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Pasta de dados onde o banco fica.
        /// </summary>
        public string Pasta { get; }

        public string Path
        {
            get
            {
                return System.IO.Path.Combine(Pasta, fileName);
            }
        }

        /// <summary>
        /// Banco inicial que acompanha o programa (o asset do aparelho): "ValsaZo.db3" ao lado do
        /// assembly do host. Copiado para a pasta de dados quando ela ainda não tem banco.
        /// </summary>
        public string PathInicial
        {
            get
            {
                return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(SQLiteDroid).Assembly.Location), fileName);
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// A conexão síncrona por baixo da assíncrona (a mesma conexão do banco).
        /// </summary>
        public SQLiteConnection GetConnection()
        {
            return GetAsyncConnection().GetConnection();
        }

        public SQLiteAsyncConnection GetAsyncConnection()
        {
            lock (_trava)
            {
                if (_connection == null)
                {
                    CopiarBancoInicial();

                    // FullMutex: a mesma conexão serve às chamadas síncronas e às assíncronas.
                    _connection = new SQLiteAsyncConnection(Path, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.SharedCache | SQLiteOpenFlags.FullMutex, true);
                    _connection.GetConnection().Execute(PRAGMA);
                }

                return _connection;
            }
        }

        public void CloseConnection()
        {
            lock (_trava)
            {
                if (_connection != null)
                {
                    _connection.CloseAsync().Wait();
                    _connection = null;
                }
            }
        }

        /// <summary>
        /// Fecha a conexão e apaga o arquivo; o próximo uso parte do banco inicial, se houver.
        /// </summary>
        public void DeleteDatabase()
        {
            lock (_trava)
            {
                CloseConnection();

                if (File.Exists(Path))
                {
                    File.Delete(Path);
                }
            }
        }

        private void CopiarBancoInicial()
        {
            Directory.CreateDirectory(Pasta);

            if (!File.Exists(Path) && File.Exists(PathInicial))
            {
                File.Copy(PathInicial, Path);
            }
        }

        #endregion
    }
}
