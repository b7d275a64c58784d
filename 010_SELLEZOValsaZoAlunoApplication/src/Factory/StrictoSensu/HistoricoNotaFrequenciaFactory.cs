/*
 * Maps StrictoSensu credit components (ComponentesCreditos) into
 * ComponentesNotaFrequenciaViewModel rows for the grades-and-attendance history. It copies
 * workload, exam date, credits, grade, absences and absence percentage, and it also copies the
 * descriptions, professor list, notes and conclusion type. Create never returns null: a null
 * component becomes an empty view model. ToViewModelCollection calls Create for every element, so
 * a non-null sequence always yields exactly one row per element. It returns null only when the
 * sequence itself is null.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory.StrictoSensu
{
    public static class HistoricoNotaFrequenciaFactory
    {
        public static ComponentesNotaFrequenciaViewModel Create(this ComponentesCreditos horario)
        {
            if (horario != null)
            {
                return new ComponentesNotaFrequenciaViewModel
                {
                    CargaHoraria = horario.CargaHoraria,
                    DataExame = horario.DataExame,
                    Credito = horario.Credito,
                    DescricaoComponente = horario.DescricaoComponente,
                    DescricaoComponenteAssunto = horario.DescricaoComponente,
                    DescricaoEscalaApuracaoItem = horario.DescricaoEscalaApuracaoItem,
                    DescricaoSituacaoHistoricoEscolar = horario.DescricaoSituacaoHistoricoEscolar,
                    DescricaoTipoConclusao = horario.DescricaoTipoConclusao,
                    Faltas = horario.Faltas,
                    ListaProfessores = horario.ListaProfessores,
                    Nota = horario.Nota,
                    Observacao = horario.Observacao,
                    PercentualFalta = horario.PercentualFalta,
                    PermitirCredito = horario.PermitirCredito,
                    SemAnoCicloLetivo = horario.SemAnoCicloLetivo,
                    TipoConclusao = horario.TipoConclusao
                };
            }

            // An empty row is returned rather than null, so grid bindings over the list never
            // receive a null item.
            return new ComponentesNotaFrequenciaViewModel();
        }

        public static IList<ComponentesNotaFrequenciaViewModel> ToViewModelCollection(this IEnumerable<ComponentesCreditos> componentes)
        {
            if (componentes == null)
            {
                return null;
            }

            var collection = new List<ComponentesNotaFrequenciaViewModel>();
            foreach (var componente in componentes)
            {
                collection.Add(componente.Create());
            }

            return collection;
        }
    }
}
