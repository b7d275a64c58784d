/*
 * Stores the current platform name as a process-wide string that stays null until assigned.
 */
namespace SELLEZO.SGAProfessor.Core.Helpers
{
    public class PlatformHelper
    {
        #region Propridades

        public static string CurrentPlatform { get; set; }
        #endregion
    }
}
