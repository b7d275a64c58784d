/*
 * Describes one month-and-year entry: a short year, an int month, display text and an availability
 * flag.
 */
namespace SELLEZO.SGAProfessor.Services.DTO
{
    public class EspelhoDePontoDTO
    {
        public short Ano { set; get; }

        public int Mes { set; get; }

        public string DescricaoMesAno { set; get; }

        public bool Disponivel { set; get; }
    }
}
