/*
 * Extension methods that turn timesheet DTOs into filter entries holding year, month and the
 * month-year description. The collection version returns an ObservableCollection, so a bound list
 * can track later changes.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Services.DTO;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SELLEZO.SGAProfessor.Application.Factory
{
    public static class EspelhoDePontoFiltroFactory
    {
        public static EspelhoDePontoFiltroViewModel CreateViewModel(this EspelhoDePontoDTO model)
        {
            if (model == null)
            {
                return null;
            }

            // MesExtenso takes DescricaoMesAno exactly as given; no formatting happens here.
            return new EspelhoDePontoFiltroViewModel
            {
                Ano = model.Ano,
                Mes = model.Mes,
                MesExtenso = model.DescricaoMesAno,
            };
        }

        public static ObservableCollection<EspelhoDePontoFiltroViewModel> ToViewModelCollection(this IList<EspelhoDePontoDTO> espelhosDePontoList)
        {
            // Null input returns null, and null elements become null entries.
            if (espelhosDePontoList == null)
            {
                return null;
            }

            var viewModelList = new ObservableCollection<EspelhoDePontoFiltroViewModel>();

            foreach (var model in espelhosDePontoList)
            {
                viewModelList.Add(model.CreateViewModel());
            }

            return viewModelList;
        }
    }

}
