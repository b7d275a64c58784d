/*
 * Extends ISMCViewModel with two settable lists: CalendarioList of ItemCalendario and
 * ViewmodelCollection of CalendarioItemViewModel. Both setters are public on the contract, so a
 * caller can replace either list as a whole rather than only edit its items.
 */
using System.Collections.Generic;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.Graduacao;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel de ICalendarioList ViewModel
    /// </summary>
    public interface ICalendarioListViewModel : ISMCViewModel
    {
        IList<ItemCalendario> CalendarioList { get; set; }
        IList<CalendarioItemViewModel> ViewmodelCollection { get; set; }
    }
}
