/*
 * Extends ISMCViewModel with ParcelasSelecionadas, an observable collection whose element type is
 * named through the VMInputModel alias. The alias points at the InputModel namespace, which is
 * also imported directly.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using System.Collections.ObjectModel;
using VMInputModel = SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface IResumoNegociacaoViewModel : ISMCViewModel
    {
        /// <summary>
        /// Termos de negociacão assinado
        /// </summary>
        ObservableCollection<VMInputModel.ParcelaNegociacaoViewModel> ParcelasSelecionadas { get; set; }
    }
}
