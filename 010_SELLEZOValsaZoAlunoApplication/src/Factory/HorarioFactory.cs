/*
 * Maps class-schedule records to view models, copying display class code, start and end times,
 * discipline and room. Each one gets a grouping key from its long-form date. The collection method
 * builds a list by calling Create per record.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class HorarioFactory
    {
        public static HorarioViewModel Create(this Horario horario)
        {
            // For a null record the empty view model is returned with no Key assigned, so it does
            // not join any day group.
            if (horario != null)
            {
                var horarioViewModel = new HorarioViewModel
                {
                    CodTurmaExibicao = horario.CodTurmaExibicao,
                    DataFim = horario.DataFim,
                    DataInicio = horario.DataInicio,
                    NomeDisciplina = horario.NomeDisciplina,
                    LocalAula = horario.LocalAula
                };

                // The key is the day the sessions are grouped by, so a session finds its group.
                horarioViewModel.Key = horarioViewModel.DataExtenso;

                return horarioViewModel;
            }
            else
            {
                return new HorarioViewModel();
            }
        }

        public static IList<HorarioViewModel> ToViewModelCollection(this IEnumerable<Horario> horarios)
        {
            if (horarios == null)
            {
                return null;
            }

            List<HorarioViewModel> viewModel = new List<HorarioViewModel>();

            foreach (Horario horario in horarios)
            {
                viewModel.Add(Create(horario));
            }

            return viewModel;
        }
    }
}
