/*
 * Fetches the academic calendar for a semester from the web API and returns it as a list of
 * ItemCalendario. The parameterized overload maps the semester number to the value the server
 * expects, sends it with the year through the inherited GetAsync, checks the ResultadoServico
 * envelope and copies its items into a new list. The parameterless overload builds a fixed list in
 * memory without any request.
 */
using Newtonsoft.Json;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Base;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace SELLEZO.ValsaZo.Aluno.Services
{
    public class CalendarioService : BaseServices, ICalendarioService
    {
        private ISMCConnectivity _connectivity;
        public CalendarioService(ISMCConnectivity connectivity)
        {

            _connectivity = connectivity;


        }


        public async Task<IList<ItemCalendario>> RecuperaCalendarioSemestreAtual(string token, int semestreAtual, int anoAtual)
        {

            try
            {

                var itemsCalendario = new List<ItemCalendario>();
                // Only semestreAtual 1 is sent as 1; every other value, such as 2 or 0, is sent as
                // 7, so semestreAtual 2 produces {"Semestre":7,"Ano":anoAtual}.
                var paramCalendario = new { Semestre = semestreAtual == 1 ? 1 : 7, Ano = anoAtual };
                var dadosSerializadosCalendario = JsonConvert.SerializeObject(paramCalendario);

                var responseCalendario = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/aluno/BuscarDadosCalendario/{0}", dadosSerializadosCalendario);

               
                var resultadoCalendario = JsonConvert.DeserializeObject<ResultadoServico<List<ItemCalendario>>>(await responseCalendario.Content.ReadAsStringAsync());

                if (!resultadoCalendario.Resultado.Sucesso)
                    throw ExceptionHelper.Create(resultadoCalendario.Resultado.Mensagem.ToString());

                // A null or empty Valor leaves the list empty, so a successful call yields an
                // empty list rather than null.
                if (resultadoCalendario.Valor != null && resultadoCalendario.Valor.Any())

                    itemsCalendario.AddRange(resultadoCalendario?.Valor);


                return itemsCalendario;
            }

            catch (SELLEZO.ValsaZo.Aluno.Services.Exceptions.UsuarioInvalidoException novoUsuarioInvalidoException)
            {
                throw new Exceptions.UsuarioInvalidoException(novoUsuarioInvalidoException.Message);
            }
            catch (Exception e)
            {
                // Any failure other than UsuarioInvalidoException, including the one raised when
                // Sucesso is false, is logged and replaced by a generic Exception whose fixed
                // message drops the original error text.
                Analytics.TrackApplicationException("RecuperaCalendarioSemestreAtual: erro:" + e.Message);
                throw new Exception("Ocorreu um erro ao recuperar calendário.");
            }
        }

        /// <summary>
        /// Returns seven hard-coded items without a token, a network call or a try block.
        /// </summary>
        public async Task<IList<ItemCalendario>> RecuperaCalendarioSemestreAtual()
        {
            var data = new List<ItemCalendario>();

            data.Add(new ItemCalendario() { Data = new DateTime(2017, 1, 13), Titulo = "Trabalho A", NomeDisciplina = "Prática A" });
            data.Add(new ItemCalendario() { Data = new DateTime(2017, 1, 22), Titulo = "Trabalho B", NomeDisciplina = "Prática B" });
            data.Add(new ItemCalendario() { Data = new DateTime(2017, 2, 5), Titulo = "Trabalho C", NomeDisciplina = "Prática D" });
            data.Add(new ItemCalendario() { Data = new DateTime(2017, 2, 28), Titulo = "Trabalho D", NomeDisciplina = "Prática D" });
            data.Add(new ItemCalendario() { Data = new DateTime(2017, 3, 18), Titulo = "Trabalho E", NomeDisciplina = "Prática E" });
            data.Add(new ItemCalendario() { Data = new DateTime(2017, 3, 9), Titulo = "Trabalho F", NomeDisciplina = "Prática F" });
            data.Add(new ItemCalendario() { Data = new DateTime(2017, 7, 14), Titulo = "Trabalho G", NomeDisciplina = "Prática G" });

            return await Task.FromResult(data);
        }
    }
}
