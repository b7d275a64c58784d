/*
 * Declares asynchronous stricto sensu student lookups, each taking a token plus string
 * identifiers. They return student data, a timeline sequence, or a user found by seqUsuarioSAS.
 */
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu
{
    public interface IAlunoStrictoSensuService
    {
        Task<AlunoStrictoSensu> BuscarDadosDoAluno(string token, string seqPessoa, string seqVinculo);
        Task<IEnumerable<LinhaDoTempo>> BuscarLinhaDoTempo(string token, string seqPessoaAtuacao);
        Task<UsuarioAlunoDTO> BuscarUsuarioAlunoPeloSeqSAS(string token, string seqUsuarioSAS);
    }
}
