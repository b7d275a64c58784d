/*
 * Declares news queries: the list takes area and person codes but no token, while a single item's
 * detail needs a token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SELLEZO.ValsaZo.Aluno.Services.DTO;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface
{
    public interface INoticiaService
    {
        Task<IEnumerable<Noticia>> RecuperaNoticias(string codigoArea, string codigoPessoa);
        Task<DetalheNoticia> RecuperaNoticia(string token, long codNoticia);
    }
}
