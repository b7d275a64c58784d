/*
 * Maps a month number to a semester: 7 to 12 give 2, 1 to 6 give 1. Out-of-range values follow the
 * same test, for example 0 gives 1 and 13 gives 2.
 */
namespace SELLEZO.ValsaZo.Aluno.Application.Extensions
{
    public static class DateTimeExtensions
    {
        public static int RecuperaSemestreAtual(this int month)
        {
            return (month > 6) ? 2 : 1;
        }
    }
}
