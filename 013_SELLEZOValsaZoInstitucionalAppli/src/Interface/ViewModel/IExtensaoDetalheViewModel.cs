/*
 * View model contract exposing one settable ExtensaoDetalheViewModel through its Extensao
 * property.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IExtensaoDetalheViewModel : ISMCViewModel
    {
        ExtensaoDetalheViewModel Extensao { get; set; }
    }
}
