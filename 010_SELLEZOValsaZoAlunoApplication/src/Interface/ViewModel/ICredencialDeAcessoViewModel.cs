using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel das credenciais de acesso.
    /// </summary>
    public interface ICredencialDeAcessoViewModel : ISMCViewModel
    {
    }
}
