/*
 * Holds one service token string in a static property, shared across the whole process.
 */
namespace SELLEZO.ValsaZo.Aluno.Application.Helpers
{
 public class ServiceToken
    {
        public static string Value { get; set; }
    }
}
