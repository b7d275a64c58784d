/*
 * Declares a contract of three readable and writable string properties for content models.
 */
namespace SELLEZO.ValsaZo.Institucional.Services.Model.Interface
{
    public interface IInstitucionalConteudoModel
    {
        string Img { get; set; }
        string TextoApresentacao { get; set; }
        string Titulo { get; set; }
    }
}
