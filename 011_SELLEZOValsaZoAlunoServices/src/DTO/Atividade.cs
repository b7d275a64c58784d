/*
 * One graded activity. Nota and Valor are typed as object, so callers must check the runtime type
 * of whatever was deserialized into them.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class Atividade : IDto
    {
        public string Nome { get; set; }

        public object Nota { get; set; }

        public object Valor { get; set; }
    }
}
