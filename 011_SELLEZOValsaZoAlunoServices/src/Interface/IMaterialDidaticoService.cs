/*
 * Declares an asynchronous, token-based lookup for lists of teaching material, plus a second
 * variant that takes only an int level and no token.
 */
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface
{
    public interface IMaterialDidaticoService
    {
        Task<IList<MaterialDidatico>> BuscarListaMateriais(string token,long codMaterial, long tipoOrCodTurma);
        Task<IList<MaterialDidatico>> BuscarListaMateriaisMock(int level);
    }
}
