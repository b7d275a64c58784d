/*
 * Extends ISMCViewModel with a selected TurmaStrictoSensuDTO, a BreadcrumbLabel string and a
 * MaterialDidaticoNavigate item. IMateriaisDidaticosListViewModel also carries a BreadcrumbLabel.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel de ListaDeMaterialStrictoSensuViewModel
    /// </summary>
    public interface IListaDeMaterialStrictoSensuViewModel : ISMCViewModel
    {
        TurmaStrictoSensuDTO TurmaSelecionada { get; set; }

        string BreadcrumbLabel { get; set; }

        MaterialDidaticoViewModel MaterialDidaticoNavigate { get; set; }


    }
}
