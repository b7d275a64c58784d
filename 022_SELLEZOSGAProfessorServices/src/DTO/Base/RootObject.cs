/*
 * Untyped version of the result envelope: Result holds the value as a string next to a success
 * flag and a message. RootObject's other members match the public properties of
 * System.Threading.Tasks.Task, with Result in the slot of the task's Result.
 */
using Newtonsoft.Json;
using SELLEZO.SGAProfessor.Services.Helper;
using System.Net.Http;

namespace SELLEZO.SGAProfessor.Services.DTO.Base
{
    public class Resultado
    {
        public bool Sucesso { get; set; }
        /// <summary>
        /// Typed as object, so Json.NET accepts a string, an object or an array here.
        /// </summary>
        public object Mensagem { get; set; }
    }

    public class Result
    {
        public string Valor { get; set; }
        public Resultado Resultado { get; set; }
    }

    public class RootObject
    {
        public Result Result { get; set; }
        public int Id { get; set; }
        public object Exception { get; set; }
        public int Status { get; set; }
        public bool IsCanceled { get; set; }
        public bool IsCompleted { get; set; }
        public int CreationOptions { get; set; }
        public object AsyncState { get; set; }
        public bool IsFaulted { get; set; }
    }
}
