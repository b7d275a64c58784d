/*
 * Contract for a view model that exposes a title, a material flag and class DTOs grouped under
 * string keys.
 */
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using System.Collections.ObjectModel;


namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface ITurmaStrictoSensuViewModel : ISMCViewModel
    {
        bool IsMaterialDidatico { get; set; }

        string Titulo { get; set; }

        /// <summary>
        /// Each outer item is one group with a string key; ObservableCollection raises change
        /// notifications when groups are added or removed.
        /// </summary>
        ObservableCollection<SELLEZOObservableGroupCollection<string, TurmaStrictoSensuDTO>> ListaDeTurmas { get; set; }
    }
}
