/*
 * Declares one asynchronous news query filtered by an area code and a person code.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.Noticias;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services.Interfaces
{
    public interface INoticiaAppService
    {
        Task<IEnumerable<NoticiaViewModel>> RecuperaNoticias(int codigoArea, int codigoPessoa);
    }
}
