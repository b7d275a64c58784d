using System.Collections.ObjectModel;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Application.Interface
{
    /// <summary>
    /// Contract for the login choice screen. The origin list and the chosen origin are bindable
    /// properties for the view.
    /// </summary>
    public interface ISelecionarLoginViewModel : ISMCViewModel
    {

        /// <summary>
        /// Guarda a origem do aplicativo escolhida
        /// </summary>
        string OrigemSelecionada { get; set; }

        /// <summary>
        /// Lista de origens do aplicativo
        /// </summary>
        ObservableCollection<string> ListaDeOrigem { get; set; }
    }
}
