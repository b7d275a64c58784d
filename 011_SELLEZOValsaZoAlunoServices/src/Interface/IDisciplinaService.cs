/*
 * Declares two asynchronous, token-based queries: one returns a list of Disciplina, the other a
 * string for a given seqPlano.
 */
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface
{
    public interface IDisciplinaService
    {
        Task<IList<Disciplina>> RecuperaDisciplinas(string token);
        Task<string> RecuperarUrlPlanoEnsino(string token, string seqPlano);
    }
}
