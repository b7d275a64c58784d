/*
 * Status block of a service result: the Sucesso flag, an error description, and an untyped
 * Mensagem.
 */
using Newtonsoft.Json;
namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Base
{
    [JsonObject("Resultado")]
    public class StatusResultado
    {
        public object Mensagem { get; set; }
        public bool Sucesso { get; set; }
        public string DescricaoErro { get; set; }
    }
}
