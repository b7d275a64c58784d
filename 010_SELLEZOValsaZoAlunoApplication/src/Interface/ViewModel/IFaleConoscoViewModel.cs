using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel dos contatos do Fale Conosco.
    /// </summary>
    public interface IFaleConoscoViewModel : ISMCViewModel
    {
    }
}
