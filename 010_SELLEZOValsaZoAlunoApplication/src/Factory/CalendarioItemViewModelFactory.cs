/*
 * Builds calendar-item view models from service calendar entries, copying title, discipline, value
 * and date, then setting the grouping key. The collection method maps each entry through Create
 * and materialises the result as a list.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;
using System.Linq;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class CalendarioItemViewModelFactory
    {
        public static CalendarioItemViewModel Create(this ItemCalendario calendario)
        {
            // Unlike the other Create methods here, a null entry gives null, so a list built below
            // can contain null items.
            if (calendario == null)
            {
                return null;
            }

            var calendarioItemViewModel = new CalendarioItemViewModel
            {
                Titulo = calendario.Titulo,
                NomeDisciplina = calendario.NomeDisciplina,
                Valor = calendario.Valor,
                Data = calendario.Data
            };

            // The key is the month the events are grouped by, so an event finds its group.
            calendarioItemViewModel.Key = calendarioItemViewModel.Mes.ToString();

            return calendarioItemViewModel;
        }

        public static IList<CalendarioItemViewModel> ToViewModelCollection(this IEnumerable<ItemCalendario> calendarioItems)
        {
            if (calendarioItems == null)
            {
                return null;
            }

            // ToList runs Create for every entry at once, so the returned list is fixed and later
            // changes to the source are not seen.
            return (from calendario in calendarioItems
                    select Create(calendario))
                   .ToList();
        }
    }
}
