/*
 * Keeps the application type of the logged-in session in a static property that any code can read
 * or overwrite.
 */
using SELLEZO.SGAProfessor.Core.Enumerators;

namespace SELLEZO.SGAProfessor.Core.Helpers
{
    public class TipoAplicacaoHelper
    {
        public static TipoAplicacao AplicacaoLogada { get; set; }
    }
}
