/*
 * Declares three asynchronous, token-based message queries: a list of groups, summaries keyed by
 * group and student integration codes, and one message by its code.
 */
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface
{
    public interface IMensagensService
    {
        Task<IList<GrupoMensagens>> RecuperaGruposMensagens(string token);
        Task<IList<MensagemResumo>> RecuperaMensagemResumo(string token, long codGrupo, long codIntegracaoAluno);
        Task<Mensagem> RecuperaMensagem(string token, long codMensagem);
    }
}
