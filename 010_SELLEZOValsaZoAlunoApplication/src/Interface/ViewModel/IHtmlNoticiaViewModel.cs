/*
 * Extends ISMCViewModel with a settable Title string and a SelectedItem typed as the class
 * DetalheNoticiaViewModel rather than an interface.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel;
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel de Html Noticia
    /// </summary>
    public interface IHtmlNoticiaViewModel : ISMCViewModel
    {
        String Title { get; set; }
        DetalheNoticiaViewModel SelectedItem { get; set; }
    }
}
