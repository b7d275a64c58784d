using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System.Windows.Input;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel da lista de notificações da secretaria.
    /// </summary>
    public interface INotificacaoListViewModel : ISMCViewModel
    {
        /// <summary>
        /// Abre o detalhe da notificação; o parâmetro é o SelectedItemChangedEventArgs da lista.
        /// </summary>
        ICommand ListItemTappedCommand { get; }
    }
}
