// Stands in for part 020's BadgeImplementation (SELLEZO.SGAProfessor.Droid.Native.Badge, set by MainActivity as
// CrossBadge.Current; the class is missing): the number on the launcher icon, here kept for the screen to show.
using SELLEZO.SGAProfessor.Core.Util;

namespace SELLEZO.SGAProfessor.Droid.Native.Badge
{
    /// <summary>
    /// Selo do ícone do aplicativo: o número definido, zero depois de limpo.
    /// </summary>
    public class BadgeImplementation : IBadge
    {
        #region Propriedades

        /// <summary>
        /// Número mostrado no ícone (0: sem selo).
        /// </summary>
        public int Numero { get; private set; }

        #endregion

        #region Métodos

        public void ClearBadge()
        {
            Numero = 0;
        }

        public void SetBadge(int badgeNumber)
        {
            Numero = badgeNumber < 0 ? 0 : badgeNumber;
        }

        #endregion
    }
}
