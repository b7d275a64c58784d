/*
 * Contract for loading a teacher's master data. Each method takes the login token, most also take
 * a parameter DTO or a teacher code, and each returns models or domain entities asynchronously. It
 * also exposes two service properties.
 */
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Services.Model;
using SELLEZO.SGAProfessor.Services.Model.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Services
{
    public interface IMasterDataService
    {
        IProfessorService ProfessorService { get; }
        IProfessorAcademicoService NotaService { get; }
        /// <summary>
        /// ProcessaApuracaoPorAvaliacao and ProcessaAvaliacoesDaTurma are generic, so the caller
        /// picks the element type. The other methods fix it.
        /// </summary>
        Task<IEnumerable<TModel>> ProcessaApuracaoPorAvaliacao<TModel>(string token, ApuracaoParametroDTO parametro);
        Task<IEnumerable<IAvaliacaoDoProfessorModel>> ProcessaApuracaoPorAlunoTurma(string token, ApuracaoParametroDTO parametro);
        Task<IEnumerable<TModel>> ProcessaAvaliacoesDaTurma<TModel>(string token, TurmaParametroDTO parametro);
        Task<ProfessorModel> ProcessaInformacoesDoProfessor(string token, string codProfessor);
        Task<IEnumerable<Aluno>> ProcessaMatricula(string token, TurmaParametroDTO parametro);
        Task<List<Turma>> ProcessaTurmasDoProfessor(string token, TodasTurmaDTO parametro);
        Task<ConfiguracaoModel> RecuperaConfiguracao(string token);
        Task<ConfiguracaoModel> RecuperaConfiguracaoTratado(string token);
    }
}
