/*
 * Fetches news items for an area code and a person code through INoticiaService, and turns the
 * result into view models with NoticiaFactory.
 */
using SELLEZO.SGAProfessor.Application.Factory;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.Noticias;
using SELLEZO.SGAProfessor.Services.Interface;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services
{
    public class NoticiaAppService : INoticiaAppService
    {
        private INoticiaService Service;

        public NoticiaAppService(INoticiaService service)
        {
            Service = service;
        }

        public async Task<System.Collections.Generic.IEnumerable<NoticiaViewModel>> RecuperaNoticias(int codigoArea,int codigoPessoa)
        {
            // The service call is awaited first, and its whole result is then handed to the
            // factory.
            return NoticiaFactory.ToViewModelCollection(await this.Service.RecuperaNoticias(codigoArea, codigoPessoa));
        }
    }
}
