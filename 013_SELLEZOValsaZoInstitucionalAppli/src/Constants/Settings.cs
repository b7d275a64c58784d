/*
 * Holds ApplicationLog, a compile-time string constant.
 */
namespace SELLEZO.ValsaZo.Institucional.Application.Constants
{
    public class Settings
    {
        public const string ApplicationLog = "Institucional";
    }
}
