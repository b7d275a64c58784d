/*
 * One questionnaire: its evaluation code, whether it is answered or mandatory, and its survey and
 * image URLs.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Questionarios
{
    public class QuestionarioDTO
    {
        public int CodigoAvaliacao { get; set; }
        public bool Respondido { get; set; }
        public string UrlPesquisa { get; set; }
        public string UrlImagem { get; set; }
        public bool Obrigatorio { get; set; }
    }
}
