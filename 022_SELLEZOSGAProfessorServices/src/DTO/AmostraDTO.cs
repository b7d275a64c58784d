/*
 * Carries a flag and a URL string, with no behavior of its own.
 */
namespace SELLEZO.SGAProfessor.Services.DTO
{
    public class AmostraDTO
    {
        public bool IsAmostra { set; get; }

        public string UrlAmostra { set; get; }
    }
}
