/*
 * View model contract exposing a settable ObservableCollection of FeedNoticias, whose change
 * notifications let bound lists follow added or removed items.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Institucional.Services.Model;
using System.Collections.ObjectModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    public interface IListaDeNoticiasViewModel : ISMCViewModel
    {
        ObservableCollection<FeedNoticias> FeedNoticias { get; set; }
    }
}
