/*
 * Generic envelope that pairs a StatusResultado with a typed Valor. It carries the Json.NET
 * container id "Result".
 */
using Newtonsoft.Json;
using SELLEZO.SGAProfessor.Services.Helper;
using System.Net.Http;

namespace SELLEZO.SGAProfessor.Services.DTO.Base
{
    [JsonObject("Result")]
    public class ResultadoServico<T>
    {
        public StatusResultado Resultado { get; set; }

        public T Valor { get; set; }
    }
}
