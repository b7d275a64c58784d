using SELLEZO.Framework.Mobile.Core.ViewModels.Login.Interface;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel da página de login do aluno.
    /// </summary>
    public interface ILoginAlunoViewModel : ISMCLoginViewModel
    {
    }
}
