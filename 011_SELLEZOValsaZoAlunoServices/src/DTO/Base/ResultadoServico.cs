/*
 * Generic envelope that pairs a StatusResultado with the typed payload Valor of one service call.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Base
{
    public class ResultadoServico<T>
    {
        public StatusResultado Resultado { get; set; }
        public T Valor { get; set; }
    }
}
