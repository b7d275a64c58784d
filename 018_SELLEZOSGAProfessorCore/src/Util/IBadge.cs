namespace SELLEZO.SGAProfessor.Core.Util
{
    /// <summary>
    /// Badge count contract; clearing is a separate call from setting a number.
    /// </summary>
    public interface IBadge
    {
        /// <summary>
        /// Limpa o Badge do Aplicativo
        /// </summary>
        void ClearBadge();

        /// <summary>
        /// Define o número do Badge
        /// </summary>
        /// <param name="badgeNumber">Número do Badge</param>
        void SetBadge(int badgeNumber);

    }
}
