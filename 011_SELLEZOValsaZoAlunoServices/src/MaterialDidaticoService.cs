/*
 * Lists course materials, either from the web API or from fixed in-memory samples chosen by a
 * level number. BuscarListaMateriais serializes the material code and class code into JSON,
 * fetches them with the inherited GetAsync and unwraps a ResultadoServico envelope, throwing with
 * DescricaoErro when Sucesso is false. Any error there is logged to the debug output and Analytics
 * and rethrown as the same object, with no separate case for UsuarioInvalidoException. The sample
 * path runs BuscarListaMateriaisMock, then BuscarListaMateriaisDataMock, then one of three
 * builders. Each builder returns its items sorted by Tipo and then Titulo.
 */
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Base;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Core;

namespace SELLEZO.ValsaZo.Aluno.Services
{
    public class MaterialDidaticoService : BaseServices, IMaterialDidaticoService
    {
        #region Interface

        #region Declarações

        private ISMCConnectivity _connectivity;

        #endregion

        #region Constructor

        public MaterialDidaticoService(ISMCConnectivity connectivity)
        {
            _connectivity = connectivity;
        }

        #endregion

        #region Métodos

        public async Task<IList<MaterialDidatico>> BuscarListaMateriais(string token, long codMaterial, long tipoOrCodTurma)
        {
            try
            {
                // The argument tipoOrCodTurma is sent under the key codTurma. For example,
                // codMaterial 5 and tipoOrCodTurma 7 serialize to {"codMaterial":5,"codTurma":7}.
                var alunoParameter = new { codMaterial = codMaterial, codTurma = tipoOrCodTurma};
                var parameter = JsonConvert.SerializeObject(alunoParameter);

                #region WEBAPI

                var urlService = "https://web.campus.example/ValsaZo.WebApi/v4/aluno/BuscarListaMateriais/{0}";

                var response = await GetAsync(token, urlService, parameter);

                #endregion

                var listaMateriais = JsonConvert.DeserializeObject<ResultadoServico<List<MaterialDidatico>>>(await response.Content.ReadAsStringAsync());

                // The error text comes from DescricaoErro rather than Mensagem. It is raised as a
                // plain Exception, which the catch below logs and rethrows.
                if (!listaMateriais.Resultado.Sucesso)
                {
                    throw new Exception(listaMateriais?.Resultado.DescricaoErro);
                }
                
                return await Task.FromResult(listaMateriais?.Valor);
            }

            catch(Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("BuscarListaMateriais: erro:" + ex.Message);
                Analytics.TrackApplicationException("BuscarListaMateriais: erro:" + ex.Message);
                throw ex;
            }
        }



        /// <summary>
        ///Método Mock de material Didatico
        /// </summary>
        /// <returns></returns>
        public async Task<IList<DTO.MaterialDidatico>> BuscarListaMateriaisMock(int level)
        {            
            try
            {
                return await BuscarListaMateriaisDataMock(level);
            }
            catch(Exception ex)
            {
               // Any failure while building the sample data is wrapped in
               // MaterialDidaticoException, which copies the message and keeps the original as the
               // inner exception.
               throw new MaterialDidaticoException(ex.Message, ex);
            }
        }

        private async Task<IList<DTO.MaterialDidatico>> BuscarListaMateriaisDataMock(int level)
        {
            // Levels 1 to 3 select a sample set. Any other value, including 0 or a negative
            // number, returns null rather than an empty list.
            switch(level)
            {
                case 1: return await Task.FromResult(MockLevelOne());
                case 2: return await Task.FromResult(MockLevelTwo());
                case 3: return await Task.FromResult(MockLevelThree());
                default: return null;

            }
        }

        private IList<DTO.MaterialDidatico> MockLevelOne()
        {
            // DataMaterial is set to DateTime.Now, so each call stamps the items with the current
            // time. Entries with Tipo 0 sort ahead of those with Tipo 1.
            var materiaisDidaticos = new List<MaterialDidatico>();
            /*WebDav*/materiaisDidaticos.Add(new MaterialDidatico { CodMaterial = 1098570, DataMaterial = DateTime.Now, Tipo = 1, Titulo = "CAPÍTULO 2 LIDO.docx", Url = "http://webdav.campus.example:8080/webdav/sistemas/sga/20111/389237_CAPÍTULO 2 LIDO.docx" });
            /*Document*/materiaisDidaticos.Add(new MaterialDidatico { CodMaterial = 1098571, DataMaterial = DateTime.Now, Tipo = 1, Titulo = "povo brasileiro darcy ribeiro.pdf", Url = "" });
            /*link*/materiaisDidaticos.Add(new MaterialDidatico { CodMaterial = 2215778, DataMaterial = DateTime.Now, Tipo = 0, Titulo = "História do Brasil", Url = "" });
            /*WEBDAV*/materiaisDidaticos.Add(new MaterialDidatico { CodMaterial = 1118678, DataMaterial = DateTime.Now, Tipo = 1, Titulo = "BAHKTIN.doc", Url = "http://webdav.campus.example:8080/webdav/sistemas/sga/20122/562523_BAHKTIN.doc" });

            // With the default string comparer, the result is História do Brasil (Tipo 0), then
            // BAHKTIN.doc, CAPÍTULO 2 LIDO.docx and the povo brasileiro file.
            return materiaisDidaticos.OrderBy(c => c.Tipo).ThenBy(c => c.Titulo).ToList();
        }

        private IList<DTO.MaterialDidatico> MockLevelTwo()
        {
            var materiaisDidaticos = new List<MaterialDidatico>();
            /*Document*/materiaisDidaticos.Add(new MaterialDidatico { CodMaterial = 1098571, DataMaterial = DateTime.Now, Tipo = 1, Titulo = "povo americano darcy ribeiro.pdf", Url = "" });
            /*WebDav*/materiaisDidaticos.Add(new MaterialDidatico { CodMaterial = 1098570, DataMaterial = DateTime.Now, Tipo = 1, Titulo = "CAPÍTULO 5 LIDO.docx", Url = "http://webdav.campus.example:8080/webdav/sistemas/sga/20111/389237_CAPÍTULO 2 LIDO.docx" });
            /*link*/materiaisDidaticos.Add(new MaterialDidatico { CodMaterial = 2210000, DataMaterial = DateTime.Now, Tipo = 0, Titulo = "História da Argentina", Url = "" });

            // Result order: História da Argentina, then CAPÍTULO 5 LIDO.docx, then the povo
            // americano file. The CAPÍTULO entry reuses the Url of the level one CAPÍTULO 2 item.
            return materiaisDidaticos.OrderBy(c => c.Tipo).ThenBy(c => c.Titulo).ToList();
        }



        private IList<DTO.MaterialDidatico> MockLevelThree()
        {
            var materiaisDidaticos = new List<MaterialDidatico>();
            /*Document*/materiaisDidaticos.Add(new MaterialDidatico { CodMaterial = 109438571, DataMaterial = DateTime.Now, Tipo = 1, Titulo = "PDF URL - GUIDE", Url = "http://www.axmag.com/download/pdfurl-guide.pdf" });
            /*WebDav*/materiaisDidaticos.Add(new MaterialDidatico { CodMaterial = 109855570, DataMaterial = DateTime.Now, Tipo = 1, Titulo = "CAPÍTULO xxxxxxx.docx", Url = "http://webdav.campus.example:8080/webdav/sistemas/sga/20111/389237_CAPÍTULO 2 LIDO.docx" });

            // Both items have Tipo 1, so Titulo alone decides the order: CAPÍTULO xxxxxxx.docx
            // comes before PDF URL - GUIDE.
            return materiaisDidaticos.OrderBy(c => c.Tipo).ThenBy(c => c.Titulo).ToList();
        }

        #endregion

        #endregion
    }
}
