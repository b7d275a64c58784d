using Newtonsoft.Json;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.SGAProfessor.Services.Base;
using SELLEZO.SGAProfessor.Services.DTO.Base;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Services.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Services
{
    /// <summary>
    /// Client for the news feed of the teacher app.
    /// </summary>
    public class NoticiaService : BaseServices, INoticiaService
    {
        /// <summary>
        /// Returns the news feed for an area and person, newest first.
        /// </summary>
        public async Task<IEnumerable<NoticiaModel>> RecuperaNoticias(int codigoArea, int codigoPessoa)
        {
            try
            {
                // Both codes are joined with a comma and encrypted; the result is the request body.
                string parametro = SELLEZOSecTokenHelper.EncryptForURL($"{codigoArea},{codigoPessoa}");

                // A null response means every attempt failed.
                var response = await PostAsync(Settings.BuscarNoticias, parametro);
                if (response == null)
                {
                    throw new ServiceException("Falha ao acessar as notícias.");
                }

                var resultado = JsonConvert.DeserializeObject<ResultadoServico<List<NoticiaModel>>>(await response.Content.ReadAsStringAsync());

                // The server's failure message becomes a ServiceException.
                if (resultado?.Resultado != null && !resultado.Resultado.Sucesso)
                {
                    throw new ServiceException(resultado.Resultado.Mensagem?.ToString());
                }

                return (resultado?.Valor ?? new List<NoticiaModel>()).OrderByDescending(c => c.Data).ToList();
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"{nameof(RecuperaNoticias)}: erro:" + ex.Message);
                throw;
            }
        }
    }
}
