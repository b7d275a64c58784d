/*
 * Master-data contract exposing its IMasterDataService and two async operations that return
 * Task<bool>.
 */
using SELLEZO.SGAProfessor.Services;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.MasterData
{
    public interface IEngineMasterData
    {
        IMasterDataService MasterDataService { get; }
        Task<bool> ProcessaDadosMestre(string token, string codProfessor);

        /// <summary>
        /// Takes the professor code as int, unlike the string codProfessor above; dataIncio is
        /// optional.
        /// </summary>
        Task<bool> BuscarDadosFrequencia(int codigoProfessor, System.DateTime? dataIncio = null);
    }
}
