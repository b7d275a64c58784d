using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    /// <summary>
    /// Modelo de visualização da lista de formas de ingresso.
    /// </summary>
    public interface IFormasDeIngressoOpcoesViewModel : ISMCViewModel
    {
    }
}
