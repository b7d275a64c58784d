namespace SELLEZO.ValsaZo.Aluno.Services.Helpers
{
    public partial class ComunicacaoFakeStringHelper
    {
    }
}
