using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel da credencial de acesso ao estacionamento.
    /// </summary>
    public interface IControleAcessoEstacionamentoViewModel : ISMCViewModel
    {
    }
}
