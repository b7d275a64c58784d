/*
 * Holds the URL of the CPA evaluation.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Questionarios
{
    public class QuestionarioCPA
    {
        public string UrlAvaliacaoCPA { get; set; }
    }
}
