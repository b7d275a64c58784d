/*
 * Turns JSON content cached in the institutional repository into typed view models for each
 * screen, and fetches news and images from the web service. Most Recuperar methods follow one
 * path: look up a content record keyed by a resource label, deserialize its Json with Newtonsoft,
 * stamp TipoInfo and usually TipoImagem with that same label, and return the model. A missing
 * record gives null. Most failures are swallowed, and the method returns null or whatever it built
 * before the exception. ValidarImagem falls back to the web when no cached image exists and writes
 * the download back to the repository. RecuperarNoticias is the only method that lets exceptions
 * reach its caller.
 */
namespace SELLEZO.ValsaZo.Institucional.Application.Service
{
    using Newtonsoft.Json;
    using SELLEZO.Framework.Mobile.Core;
    using SELLEZO.Framework.Mobile.Repository.Interfaces;
    using SELLEZO.ValsaZo.Core.ApplicationService.Base;
    using SELLEZO.ValsaZo.Institucional.Application.Resources;
    using SELLEZO.ValsaZo.Institucional.Application.Service.Interface;
    using SELLEZO.ValsaZo.Institucional.Application.ViewModel;
    using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
    using SELLEZO.ValsaZo.Institucional.Domain.DomainServices.Interfaces;
    using SELLEZO.ValsaZo.Institucional.Domain.Entities;
    using SELLEZO.ValsaZo.Institucional.Domain.Repositories;
    using SELLEZO.ValsaZo.Institucional.Services.Interface;
    using SELLEZO.ValsaZo.Institucional.Services.Model;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using System.Xml.Linq;

    /// <summary>
    /// The base class receives the repository and the domain service; the typed
    /// InstitucionalRepository property reads the repository back through an as-cast, which yields
    /// null if it does not implement IInstitucionalRepository.
    /// </summary>
    public class InstitucionalAppService : AppServiceBase<InicioViewModel, InstitucionalConteudo>, IInstitucionalAppService
    {

        /// <summary>
        /// Serviço de conectividade
        /// </summary>
        public ISMCConnectivity Connectivity => Framework.Mobile.IoC.SELLEZOIocContainer.Current.Create<ISMCConnectivity>();

        /// <summary>
        /// Repositorio Institucional
        /// </summary>
        public IInstitucionalRepository InstitucionalRepository => Repository as IInstitucionalRepository;


        /// <summary>
        /// Serviço de Comunicação Web Institucional
        /// </summary>
        private IInstitucionalServices _servicesWeb;

        /// <summary>
        /// The web services client is kept in its own field because the base constructor takes only
        /// the repository and the domain service.
        /// </summary>
        public InstitucionalAppService(IInstitucionalRepository repository, IInstitucionalDomainService domainService, IInstitucionalServices servicesWeb)
       : base(repository, domainService)
        {
            _servicesWeb = servicesWeb;
        }


        /// <summary>
        /// Serviço que recupera no banco de dados as informações da View HomePage
        /// </summary>
        public async Task<InicioInputModel> RecuperarBemVindo()
        {
            try
            {
                // The lookup key is the welcome label; the Json field of the returned record holds
                // the serialized InicioInputModel.
                InstitucionalConteudo feedItems = await InstitucionalRepository.RecuperarConteudo(InstitucionalResources.SELLEZOLabelBemVindo);

                if (feedItems != null)
                {
                    // If Json deserializes to null, the property writes below throw, and the catch
                    // turns that into a null result.
                    var resultado = JsonConvert.DeserializeObject<InicioInputModel>(feedItems.Json);

                    resultado.TipoInfo = InstitucionalResources.SELLEZOLabelBemVindo;
                    resultado.TipoImagem = InstitucionalResources.SELLEZOLabelBemVindo;

                    return resultado;
                }
                // Awaiting an already completed task just yields null; the sibling Recuperar
                // methods use the same form.
                return await Task.FromResult(default(InicioInputModel));
            }
            catch (Exception)
            {
                // Any failure, whether in the repository or in parsing, reaches callers only as
                // null.
                return default(InicioInputModel);
            }

        }

        /// <summary>
        /// Verifica se já existe a imagem no repositório caso contrario vai na Web para recuperar a imagem exemplo Reitoria 
        /// </summary>
        /// <returns>Retorna a imagem</returns>
        public async Task<string> ValidarImagem(InstitucionalConteudoBase item, string imagemInfo)
        {
            string imagem = string.Empty;

            try
            {
                // The locally stored image for the imagemInfo key is tried first.
                var resultado = await InstitucionalRepository.RecuperarImagem(imagemInfo);
                imagem = resultado;

                // && binds tighter than ||, so the web is tried when no cached image exists but
                // the item has a source Img, or whenever imagemInfo is "Reitoria", even if a
                // cached image was found. Example: cache empty and Img set gives a download; cache
                // filled and key "Reitoria" still gives a download.
                if (string.IsNullOrEmpty(imagem) && !string.IsNullOrEmpty(item.Img) || imagemInfo == "Reitoria")
                {
                    // The lambda assigns the captured imagem variable, so the outer return sees
                    // the downloaded value after the await; the lambda's own return value is
                    // discarded.
                    await Task.Run(async () =>
                    {
                        // When offline, nothing is downloaded and the cached value, which may be
                        // empty, is returned.
                        if (Connectivity.IsConnected)
                        {
                            imagem = await _servicesWeb.RecuperarImagem(item.Img);

                            // The download is written back to the repository under the item's
                            // TipoInfo and the imagemInfo key.
                            await InstitucionalRepository.UpdateImagem(item.TipoInfo, imagem, imagemInfo);

                            return imagem;
                        }
                        return null;
                    });
                }
                return imagem;
            }
            catch
            {
                // Any exception, including one from a null item, returns null rather than the
                // cached image.
                return null;
            }
        }


        /// <summary>
        /// Recupera as formas de ingresso no repositorio
        /// </summary>
        /// <returns>Retorna a lista das formas de ingresso exemplo NotaEnem e etc</returns>
        public async Task<IEnumerable<FormaIngresso>> RecuperarFormasDeIngresso()
        {
            // Declared outside the try so the catch can return whatever was deserialized before a
            // failure.
            FormasIngressoViewModel formasDeIngresso = null;

            try
            {

                var resultado = await InstitucionalRepository.RecuperarConteudo(InstitucionalResources.SELLEZOLabelTipoInfoIngresso);

                if (resultado != null)
                {
                    formasDeIngresso = JsonConvert.DeserializeObject<FormasIngressoViewModel>(resultado.Json);

                    // A null ListaFormasIngresso makes the foreach throw, and the catch then
                    // returns that null list. A null element stops the loop, and the catch returns
                    // the list with only the earlier elements tagged.
                    foreach (var itens in formasDeIngresso.ListaFormasIngresso)
                    {
                        itens.TipoInfo = InstitucionalResources.SELLEZOLabelTipoInfoIngresso;
                    }
                    return formasDeIngresso.ListaFormasIngresso;
                }

                return await Task.FromResult(default(IEnumerable<FormaIngresso>));

            }
            catch
            {
                return formasDeIngresso?.ListaFormasIngresso;
            }

        }

        /// <summary>
        /// Recupera o conteudo da tela AdorraNor 
        /// </summary>
        /// <returns>Retornna os itens da DorraNor</returns>
        public async Task<ADorraNorModel> RecuperarADorraNor()
        {
            // Kept outside the try so a failure during tagging still returns the deserialized
            // model, partly tagged.
            ADorraNorModel dorranor = null;

            try
            {
                var resultado = await InstitucionalRepository.RecuperarConteudo(InstitucionalResources.SELLEZOLabelTipoInfoInstituicao);

                if (resultado != null)
                {
                    dorranor = JsonConvert.DeserializeObject<ADorraNorModel>(resultado.Json);

                    // A null Apresentacao, Missao, Reitoria or Reitores throws here, and the catch
                    // returns the model as far as it was tagged.
                    dorranor.Apresentacao.TipoImagem = InstitucionalResources.SELLEZOLabelApresentacao;
                    dorranor.Missao.TipoImagem = InstitucionalResources.SELLEZOLabelMissao;
                    // Only the first entry in Reitores gets the Reitoria image label; the other
                    // entries keep whatever TipoImagem the JSON held.
                    var reitoriaModel = dorranor.Reitoria.Reitores.FirstOrDefault();
                    if (reitoriaModel != null)
                    {
                        reitoriaModel.TipoImagem = InstitucionalResources.SELLEZOLabelReitoria;
                    }

                    dorranor.Apresentacao.TipoInfo = InstitucionalResources.SELLEZOLabelTipoInfoInstituicao;
                    dorranor.Missao.TipoInfo = InstitucionalResources.SELLEZOLabelTipoInfoInstituicao;
                    // The Reitoria group itself is tagged with the institution label, separately
                    // from its first reitor.
                    dorranor.Reitoria.TipoInfo = InstitucionalResources.SELLEZOLabelTipoInfoInstituicao;


                        return dorranor;
                 
                }


                return await Task.FromResult(default(ADorraNorModel));

            }
            catch
            {
                return dorranor;
            }
        }


        /// <summary>
        /// Recupera as Unidades na lista no repositório
        /// </summary>
        /// <returns>Retorna a listagem das unidades disponíveis a DorraNor</returns>
        public async Task<UnidadesViewModel> RecuperarUnidades()
        {
            UnidadesViewModel unidades = null;

            try
            {
                var resultado = await InstitucionalRepository.RecuperarConteudo(InstitucionalResources.SELLEZOLabelUnidades);

                if (resultado != null)
                {
                    unidades = JsonConvert.DeserializeObject<UnidadesViewModel>(resultado.Json);

                    // Units are sorted by NomeMenu in ascending order before tagging, and the
                    // sorted list replaces the deserialized one; a null ListaUnidades makes
                    // OrderBy throw.
                    unidades.ListaUnidades = unidades.ListaUnidades.OrderBy((p) => p.NomeMenu).ToList();

                    foreach (var itens in unidades.ListaUnidades)
                    {
                        itens.TipoInfo = InstitucionalResources.SELLEZOLabelUnidades;
                    }
                                        
                    return unidades;
                }

                return await Task.FromResult(default(UnidadesViewModel));

            }
            catch
            {
                // Unlike its siblings, this catch returns null even when deserialization had
                // already succeeded.
                return await Task.FromResult(default(UnidadesViewModel));
            }
        }


        /// <summary>
        /// Recupera o conteúdo do informativo 
        /// </summary>
        /// <returns>Retorna as informações contidas na página de Informativo</returns>
        public async Task<InfoViewModel> RecuperarInformacoes()
        {
            InfoViewModel informacoes = null;


            try
            {
                var resultado = await InstitucionalRepository.RecuperarConteudo(InstitucionalResources.SELLEZOLabelInfo);

                if (resultado != null)
                {
                    informacoes = JsonConvert.DeserializeObject<InfoViewModel>(resultado.Json);

                    // The info label serves as both TipoInfo and TipoImagem, the same as in the
                    // Pesquisa and Extensao methods.
                    informacoes.TipoInfo = InstitucionalResources.SELLEZOLabelInfo;
                    informacoes.TipoImagem = InstitucionalResources.SELLEZOLabelInfo;
                    
                  
                    return informacoes;
                }

                return await Task.FromResult(default(InfoViewModel));

            }
            catch
            {
                // A failure after deserialization still returns the deserialized model.
                return informacoes;
            }
        }

        /// <summary>
        /// Recupera o conteúdo da pesquisa Detalhes
        /// </summary>
        /// <returns>Retorna as informações da página Pesquisa Detalhes</returns>
        public async Task<PesquisaDetalheViewModel> RecuperarPesquisa()
        {
            PesquisaDetalheViewModel pesquisa = null;

            try
            {
                var resultado = await InstitucionalRepository.RecuperarConteudo(InstitucionalResources.SELLEZOLabelPesquisa);

                if (resultado != null)
                {
                    pesquisa = JsonConvert.DeserializeObject<PesquisaDetalheViewModel>(resultado.Json);

                    pesquisa.TipoInfo = InstitucionalResources.SELLEZOLabelPesquisa;
                    pesquisa.TipoImagem = InstitucionalResources.SELLEZOLabelPesquisa;

                    return pesquisa;
                }

                return await Task.FromResult(default(PesquisaDetalheViewModel));

            }
            catch
            {
                return pesquisa;
            }
        }

        /// <summary>
        /// Recupera do repositório o conteúdo da página de Ensino
        /// </summary>
        public async Task<EnsinoViewModel> RecuperarEnsino()
        {
            EnsinoViewModel listaEnsino = null;
            try
            {
                var resultado = await InstitucionalRepository.RecuperarConteudo(InstitucionalResources.SELLEZOLabelEnsino);

                if (resultado != null)
                {
                    listaEnsino = JsonConvert.DeserializeObject<EnsinoViewModel>(resultado.Json);

                    // Tagging goes two levels deep. Each top-level entry and each entry in its own
                    // nested ListaEnsino get the ensino label for both TipoInfo and TipoImagem,
                    // and a null nested list makes the loop throw.
                    foreach (var itens in listaEnsino.ListaEnsino)
                    {
                        itens.TipoInfo = InstitucionalResources.SELLEZOLabelEnsino;
                        itens.TipoImagem = InstitucionalResources.SELLEZOLabelEnsino;

                        foreach (var subItem in itens.ListaEnsino)
                        {
                            subItem.TipoInfo = InstitucionalResources.SELLEZOLabelEnsino;
                            subItem.TipoImagem = InstitucionalResources.SELLEZOLabelEnsino;                         
                        }
                    }
                    return listaEnsino;
                }

                return await Task.FromResult(default(EnsinoViewModel));

            }
            catch
            {
                // On failure, the partly tagged model is returned if deserialization had
                // succeeded.
                return listaEnsino;
            }
        }


        /// <summary>
        /// Recupera o conteúdo da página de Extensão
        /// </summary>
        /// <returns>Retorna o conteúdo da página de extensão</returns>
        public async Task<ExtensaoDetalheViewModel> RecuperarExtensao()
        {
            ExtensaoDetalheViewModel extensao = null;

            try
            {
                var resultado = await InstitucionalRepository.RecuperarConteudo(InstitucionalResources.SELLEZOLabelExtensao);

                if (resultado != null)
                {
                    extensao = JsonConvert.DeserializeObject<ExtensaoDetalheViewModel>(resultado.Json);
                   
                    extensao.TipoInfo = InstitucionalResources.SELLEZOLabelExtensao;
                    extensao.TipoImagem = InstitucionalResources.SELLEZOLabelExtensao;

                    return extensao;
                }

                return await Task.FromResult(default(ExtensaoDetalheViewModel));

            }
            catch
            {
                // Returns null if the failure came before deserialization, otherwise the model as
                // far as it was tagged.
                return extensao;
            }

        }


        /// <summary>
        /// Recupera as notícias no site do DorraNor.
        /// </summary>
        /// <returns>Retorna a lista de notícias da web.</returns>
        public async Task<List<FeedNoticias>> RecuperarNoticias()
        {
            try
            {
                // News comes straight from the web service, not the repository, and the returned
                // sequence is made into a list.
                List<FeedNoticias> feedItems = (await _servicesWeb.RecuperarNoticiasInstitucional()).ToList();

                return feedItems;
            }
            catch
            {
                // The rethrow sends network and parsing errors to the caller unchanged, unlike the
                // other methods here.
                throw;
            }
        }



        /// <summary>
        /// Parses an RSS string into FeedNoticias on a worker thread; a null or empty input returns
        /// null without starting a task.
        /// </summary>
        private async Task<List<FeedNoticias>> ParseFeed(string rss)
        {
            if (!string.IsNullOrEmpty(rss))
            {
                return await Task.Run(() =>
                {
                    
                    XDocument xml = XDocument.Parse(rss, LoadOptions.PreserveWhitespace);

                    var id = 0;

                    // Only item elements under channel elements are read, and hyphens in titles
                    // become spaces. The counter gives each item its Id in document order during
                    // the first ToList, before the descending DataOrdenacao sort, so the Ids keep
                    // the feed position. Example: three items get Ids 0, 1 and 2 whatever their
                    // final order.
                    var resultado = xml.Descendants("channel").Descendants("item")
                        .Select((XElement item) => new FeedNoticias
                        {
                            Titulo = ((string)item.Element("title")).Replace("-"," "),
                            Descricao = (string)item.Element("description"),
                            Link = (string)item.Element("link"),
                            DataPublicacao = (string)item.Element("pubDate"),
                            Id = id++,
                            Categoria = (string)item.Element("category"),
                           
                          
                        })
                        .ToList()
                        .OrderByDescending(p=> p.DataOrdenacao)
                        .ToList();                      

                    return resultado;
                });
            }
            return null;
        }

        /// <summary>
        /// Reads the whole stream as ISO-8859-1 text, and the incoming responseString value is
        /// replaced by the decoded text.
        /// </summary>
        private async Task<string> Encode(string responseString, Stream arraysync)
        {
            var encString = Encoding.GetEncoding("iso-8859-1");

            // Disposing the reader also disposes the stream, so the caller cannot read it again
            // afterwards.
            using (StreamReader reader = new StreamReader(arraysync, encString))
            {
                responseString = await reader.ReadToEndAsync();
            }

            return responseString;
        }
    }
}
