/*
 * Holds the single IValidarToken that CommonModule hands out on resolve; only the first non-null
 * assignment is kept, and resolves before it return null.
 */
using SELLEZO.SGAProfessor.Core.Interfaces;

namespace SELLEZO.SGAProfessor.Core.Helpers
{
    public class TokenManagerHelper
    {
        private static IValidarToken _instance;

        public static IValidarToken Instance
        {
            get
            {
                return _instance;
            }
            set
            {
                if (_instance == null)
                {
                    _instance = value;
                }
            }
        }
    }
}
