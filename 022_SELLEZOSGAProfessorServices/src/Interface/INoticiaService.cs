/*
 * Declares a single news query keyed by area and person codes, taking no token.
 */
using SELLEZO.SGAProfessor.Services.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Services.Interface
{
    public interface INoticiaService
    {
        Task<IEnumerable<NoticiaModel>> RecuperaNoticias(int codigoArea, int codigoPessoa);
    }
}
