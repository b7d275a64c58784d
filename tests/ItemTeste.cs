/*
 * A SQLite table row with an auto-incremented key, name and value.
 */
using SQLite;

namespace SELLEZO.ValsaZo.Tests
{
    public class ItemTeste
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Nome { get; set; }

        public int Valor { get; set; }
    }
}
