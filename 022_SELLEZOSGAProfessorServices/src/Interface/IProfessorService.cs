/*
 * Declares professor-level queries, each taking a token: profile and configuration, assessment
 * results by assessment or by student and class, sample membership, the follow-up diary, the
 * virtual ID card and authorized time-clock records.
 */
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Services.DTO;
using SELLEZO.SGAProfessor.Services.Model;
using SELLEZO.SGAProfessor.Services.Model.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Services.Interface
{
    public interface IProfessorService
    {
        /// <summary>
        /// The professor code is a string here, whereas IFrequenciaService takes codigoProfessor as
        /// an int.
        /// </summary>
        Task<ProfessorModel> RecuperInformacoesDoProfessor(string token, string codProfessor);
        Task<ConfiguracaoModel> RecuperaConfiguracao(string token);
        Task<IEnumerable<TModel>> RecuperarApuracaoPorAvalicao<TModel>(string token, ApuracaoParametroDTO parametro);
        Task<IEnumerable<IAvaliacaoDoProfessorModel>> BuscarApuracaoPorAlunoTurma(string token, ApuracaoParametroDTO parametro);
        Task<AmostraDTO> VerificarSePessoaEhAmostra(string token, int codigoPessoa);
        /// <summary>
        /// Mixes id types: codigoTurma and seqTurma are long, ano and sem are int, and codProfessor
        /// and seqUnidade are strings. The diary comes back as a string.
        /// </summary>
        Task<string> RecuperarDiarioDeAcompanhamento(string token, long codigoTurma, string codProfessor, long seqTurma, int ano, int sem, string seqUnidade);
        Task<string> RecuperarCarteirinhaVirtual(string token);
        Task<IList<EspelhoDePontoDTO>> BuscarPontosAutorizados(string token);
    }
}
