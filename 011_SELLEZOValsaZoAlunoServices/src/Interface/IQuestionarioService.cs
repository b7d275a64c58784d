/*
 * Declares two asynchronous, token-based questionnaire lookups, both driven by a
 * UsuarioQuestionarioDTO: one returns a list of QuestionarioDTO, the other a single
 * QuestionarioCPA.
 */
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Questionarios;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface
{
    public interface IQuestionarioService
    {
        Task<IList<QuestionarioDTO>> BuscarQuestionarios(string token, UsuarioQuestionarioDTO questionario);
        Task<QuestionarioCPA> BuscarQuestionarioCPAAlunoStricto(string token, UsuarioQuestionarioDTO usuario);
    }
}
