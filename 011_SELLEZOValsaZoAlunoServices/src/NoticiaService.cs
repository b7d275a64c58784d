/*
 * Fetches news for the student from the web API: one item's detail, or a list sorted newest first.
 * Each method posts a JSON or encrypted payload through the inherited PostAsync, deserializes the
 * reply and unwraps it from a result envelope. Failures are reported to Analytics before they are
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Base;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using System.Net.Http;
using SELLEZO.Framework.Security.Portable;

namespace SELLEZO.ValsaZo.Aluno.Services
{
    public class NoticiaService : BaseServices, INoticiaService
    {

        public NoticiaService() { }

        public async Task<DetalheNoticia> RecuperaNoticia(string token, long codNoticia)
        {
            try
            {
                var parametros = new { u = token, codigoNoticia = codNoticia };
                var parametrosEncoded = JsonConvert.SerializeObject(parametros);
                var response = await this.PostAsync(Urls.BuscarNoticia, parametrosEncoded);
                var udo = JsonConvert.DeserializeObject<JsonRootObject>(await response.Content.ReadAsStringAsync());

                // A false Sucesso flag turns the server's Mensagem into an exception. The catches
                // below handle it, and it is reported unless it is a UsuarioInvalidoException.
                if (!udo.BuscarNoticiaResult.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(udo.BuscarNoticiaResult.Resultado.Mensagem.ToString());
                }

                return await Task.FromResult(udo.BuscarNoticiaResult?.Valor);
            }
            catch (UsuarioInvalidoException erroUsuario)
            {
                // Invalid-user errors are rethrown with the same message and never reach the
                // Analytics report in the general catch.
                throw new UsuarioInvalidoException(erroUsuario.Message);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"{nameof(RecuperaNoticia)}: erro:" + ex.Message);
                throw ex;
            }
        }

        public async Task<IEnumerable<Noticia>> RecuperaNoticias(string codigoArea, string codigoPessoa)
        {
            try
            {
                // The area and person codes are joined as "area,person" and encrypted. The same
                // encrypted text is formatted into the URL template and also sent as the request
                // body.
                string uriData = SELLEZOSecTokenHelper.EncryptForURL($"{codigoArea},{codigoPessoa}");
                var url = string.Format(Urls.BuscarNoticias, uriData);

                var response = await this.PostAsync(url, uriData);
                var responseString = await response.Content.ReadAsStringAsync();
                var json = JsonConvert.DeserializeObject<DTO.Base.ResultadoServico<List<Noticia>>>(responseString);

                // Entries are ordered by Data, newest first. A null Valor throws here and goes
                // through the catch, while the sort itself runs only when the caller enumerates.
                return json.Valor.OrderByDescending(c => c.Data);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"{nameof(RecuperaNoticias)}: erro:" + ex.Message);
                throw;
            }
        }
    }
}
