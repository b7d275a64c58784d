/*
 * Maps service-layer discipline records to view models, copying codes, display class code, name,
 * plan sequence, combined code-and-name, rectification flag, and place-and-shift text. The
 * collection method projects each record through Create.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;
using System.Linq;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class DisciplinaViewModelFactory
    {
        public static DisciplinaViewModel Create(this Disciplina disciplina)
        {
            // A null discipline gives an empty view model instead of null.
            if (disciplina != null)
            {
                return new DisciplinaViewModel
                {
                    CodDiciplina = disciplina.CodDiciplina,
                    CodTurma = disciplina.CodTurma,
                    CodTurmaExibicao = disciplina.CodTurmaExibicao,
                    NomeDisciplina = disciplina.NomeDisciplina,
                    SeqPlano = disciplina.SeqPlano,
                    CodigoNomeDisciplina = disciplina.CodigoNomeDisciplina,
                    ExibirRetificacaoDeFaltas = disciplina.ExibirRetificacaoDeFaltas,
                    LocalETurnoDaDisciplina = disciplina.LocalETurnoDaDisciplina
                };
            }
            else
            {
                return new DisciplinaViewModel();
            }
        }

        public static IEnumerable<DisciplinaViewModel> ToViewModelCollection(this IEnumerable<Disciplina> disciplinas)
        {
            if (disciplinas == null)
            {
                return null;
            }

            // Select is deferred: Create runs only when the result is enumerated, and each
            // enumeration builds new view model instances and reflects the current contents of the
            // source.
            return disciplinas.Select(p => Create(p));
        }
    }
}
