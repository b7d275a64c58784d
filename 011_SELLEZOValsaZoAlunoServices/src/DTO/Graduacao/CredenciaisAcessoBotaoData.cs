/*
 * One access button: the text shown on it and its link.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao
{
    public class CredenciaisAcessoBotaoData
    {
        public string Label { get; set; }
        public string Link { get; set; }
    }
}
