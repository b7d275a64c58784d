/*
 * Success flag plus a message typed as object, so any JSON shape deserializes into Mensagem.
 */
using Newtonsoft.Json;

namespace SELLEZO.SGAProfessor.Services.DTO.Base
{
    [JsonObject("Resultado")]
    public class StatusResultado
    {
        public object Mensagem { get; set; }

        public bool Sucesso { get; set; }
    }
}
