/*
 * Fixed key names used to store and look up the student's image and info.
 */
namespace SELLEZO.ValsaZo.Aluno.Application.Helpers
{
    public class TableKey
    {
        public const string AlunoImagem = "AlunoImagem";
        public const string AlunoInfo = "AlunoInfo";
    }
}
