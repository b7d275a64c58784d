/*
 * Declares asynchronous, token-based queries for institutions, academic cycles, classes, teaching
 * material, transcripts and grades. Some identifiers are typed long and others string, so callers
 * may need to convert values from one member before passing them to another.
 */
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu
{
    public interface ITurmaStrictoSensuService
    {
        Task<IEnumerable<InstituicoesEnsinoPessoa>> BuscarInstituicaoEnsino(string token, long seqPessoa);
        Task<IEnumerable<CicloLetivoStrictoSensu>> BuscarCicloLetivo(string token, string seqPessoaAtuacao);
        Task<IEnumerable<MaterialStrictoSensu>> BuscarListaDeMaterialDidatico(string token, long seqAluno, long seqOrigemMaterial);
        /// <summary>
        /// Omitting isMaterialDidatico passes false to this query.
        /// </summary>
        Task<IEnumerable<TurmaStrictoSensuDTO>> BuscaTurmas(string token, string seqPessoaAtuacao, string seqCicloLetivo, bool isMaterialDidatico = false);
        Task<HistoricoEscolar> BuscarHistoricoEscolar(string token, string seqPessoaAtuacao, string SeqTurma);
        Task<ArquivoMaterialDidatico> BuscarArquivoMaterialDidatico(string token, long seqMaterial);
        /// <summary>
        /// This member takes only the token, with no person, cycle or class identifier, unlike the
        /// other members here.
        /// </summary>
        Task<IEnumerable<ComponentesCreditos>> ConsultarNotasFrequencias(string token);
    }
}
