/*
 * Extends ISMCViewModel with Horarios, an observable collection of
 * SELLEZOObservableGroupCollection<string, HorarioViewModel> groups. It also has a flat
 * ViewmodelCollection of the same item type and an awaitable ShowFiltroPeriodos method.
 */
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel de IHorarioList ViewModel
    /// </summary>
    public interface IHorarioListViewModel : ISMCViewModel
    {
        ObservableCollection<SELLEZOObservableGroupCollection<string, HorarioViewModel>> Horarios { get; set; }
        IList<HorarioViewModel> ViewmodelCollection { get; set; }
        Task ShowFiltroPeriodos();
    }
}
