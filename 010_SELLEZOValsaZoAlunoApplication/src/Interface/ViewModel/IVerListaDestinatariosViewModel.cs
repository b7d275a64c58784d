/*
 * Contract for a view model that holds only recipient names as strings.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface IVerListaDestinatariosViewModel : ISMCViewModel
    {
        IEnumerable<string> ListaDestinatarios { get; set; }
    }
}
