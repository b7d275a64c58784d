/*
 * Takes a file name and bytes; the async result is a bool.
 */
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Core.Interfaces
{
    public interface IAbrirArquivo
    {
        Task<bool> AbrirArquivo(string filename, byte[] bytes);
    }
}
