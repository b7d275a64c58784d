/*
 * Process-wide static slot holding one token string, initially null.
 */
namespace SELLEZO.ValsaZo.Institucional.Application.Helper
{
    public class ServiceToken
    {
        public static string Value { get; set; }
    }
}
