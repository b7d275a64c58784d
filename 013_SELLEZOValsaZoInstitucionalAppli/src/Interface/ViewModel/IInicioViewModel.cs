/*
 * View model contract for the start screen: an observable FeedNoticias collection, a settable
 * AjustaLayoutListView callback that any holder may assign or invoke, and a read-only command for
 * reloading the news.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Institucional.Services.Model;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IInicioViewModel : ISMCViewModel
    {
        ObservableCollection<FeedNoticias> FeedNoticias { get; set; }

        Action AjustaLayoutListView { get; set; }

        /// <summary>
        /// Recarrega as notícias (botão de atualizar da barra).
        /// </summary>
        ICommand AtualizarNoticiasCommand { get; }
    }
}
