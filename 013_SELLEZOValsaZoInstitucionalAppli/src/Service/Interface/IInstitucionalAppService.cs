/*
 * Asynchronous application-service contract in which all ten methods return a Task, and nine take
 * no arguments, some yielding the types the view-model interfaces hold, such as EnsinoViewModel
 * and PesquisaDetalheViewModel.
 */
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Institucional.Services.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Institucional.Application.Service.Interface
{
    public interface IInstitucionalAppService
    {
        Task<InicioInputModel> RecuperarBemVindo();

        Task<List<FeedNoticias>> RecuperarNoticias();

        Task<ADorraNorModel> RecuperarADorraNor();

        Task<UnidadesViewModel> RecuperarUnidades();

        Task<InfoViewModel> RecuperarInformacoes();

        Task<IEnumerable<FormaIngresso>> RecuperarFormasDeIngresso();

        Task<EnsinoViewModel> RecuperarEnsino();

        Task<PesquisaDetalheViewModel> RecuperarPesquisa();

        Task<ExtensaoDetalheViewModel> RecuperarExtensao();

        /// <summary>
        /// Only method with inputs: it yields a string from a content item plus a tipoInfo string.
        /// </summary>
        Task<string> ValidarImagem(InstitucionalConteudoBase item, string tipoInfo);
    }
}
