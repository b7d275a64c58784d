// Stand-in for the institution's web APIs: how the server answers, as the app's services read it:
// JSON written by Newtonsoft (the app's own serializer) and the ResultadoServico envelope
// {Resultado:{Sucesso,Mensagem,DescricaoErro},Valor} that 011/022 read.
using System.Text;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace Server.Comum
{
    /// <summary>
    /// Respostas do servidor: JSON puro e o envelope ResultadoServico.
    /// </summary>
    public static class Resposta
    {
        #region [ Métodos ]

        /// <summary>
        /// O valor serializado em JSON, sem envelope.
        /// </summary>
        public static IResult Json(object valor, int status = StatusCodes.Status200OK)
        {
            return Results.Text(JsonConvert.SerializeObject(valor), "application/json", Encoding.UTF8, status);
        }

        /// <summary>
        /// Envelope de sucesso: {"Resultado":{"Sucesso":true,...},"Valor":valor}.
        /// </summary>
        public static IResult Sucesso(object valor)
        {
            return Json(new
            {
                Resultado = new { Sucesso = true, Mensagem = (object)null, DescricaoErro = (string)null },
                Valor = valor
            });
        }

        /// <summary>
        /// Envelope de falha: {"Resultado":{"Sucesso":false,"Mensagem":mensagem,...},"Valor":null}.
        /// </summary>
        public static IResult Falha(string mensagem, string descricaoErro = null, int status = StatusCodes.Status200OK)
        {
            return Json(new
            {
                Resultado = new { Sucesso = false, Mensagem = (object)mensagem, DescricaoErro = descricaoErro },
                Valor = (object)null
            }, status);
        }

        #endregion
    }
}
