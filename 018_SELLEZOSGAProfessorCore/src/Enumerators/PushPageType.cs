/*
 * Values are explicit numeric codes declared out of sequence, so the declaration order says
 * nothing about the numbers.
 */
using SELLEZO.Framework.Mobile.Core.Attributes;

namespace SELLEZO.SGAProfessor.Core.Enumerators
{
    /// <summary>
    /// Each value names, through SELLEZODescription, the page a tapped push opens; several values
    /// share the same page.
    /// </summary>
    public enum PushPageType
    {
        [SELLEZODescription("IDisciplinaListPage")]
        MOBILE_NOTA = 1,

        [SELLEZODescription("IDisciplinaListPage")]
        MOBILE_FREQUENCIA = 2,

        [SELLEZODescription("IMaisOpcoesPage")]
        MOBILE_COMUNICACAO = 3,

        [SELLEZODescription("IMaisOpcoesPage")]
        MOBILE_MATERIAL_DIDATICO = 4,

        /// <summary>
        /// Its code is 10 although it is declared between 4 and 5; the number, not the position, is
        /// its value.
        /// </summary>
        [SELLEZODescription("IMaisOpcoesPage")]
        MOBILE_FINANCEIRO_GRADUACAO = 10,

        [SELLEZODescription("IGrupoMensagemListPage")]
        MOBILE_COMUNICACAO_PROFESSOR = 5,

        [SELLEZODescription("IFrequenciaTurmaListPage")]
        MOBILE_EXTENSAO_PRAZO_FREQUENCIA = 6,

        [SELLEZODescription("IFrequenciaTurmaListPage")]
        MOBILE_NOVAS_AULAS = 7,

        /// <summary>
        /// The only value pointing at IAlunoInicioPage, while the teacher news value below points
        /// at INoticiaListPage.
        /// </summary>
        [SELLEZODescription("IAlunoInicioPage")]
        MOBILE_ALUNO_NOTICIA = 8,
        
        [SELLEZODescription("INoticiaListPage")]
        MOBILE_PROFESSOR_NOTICIA = 9,

    }
}
