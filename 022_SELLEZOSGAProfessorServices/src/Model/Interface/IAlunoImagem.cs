/*
 * Exposes a student's image as a settable raw byte array.
 */
namespace SELLEZO.SGAProfessor.Services.Model.Interface
{
    public interface IAlunoImagem
    {
        byte[] imagem { get; set; }
    }
}
