using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface
{
    /// <summary>
    /// Página da credencial de acesso ao estacionamento.
    /// </summary>
    public interface IControleAcessoEstacionamentoPage : ISMCPage
    {
    }
}
