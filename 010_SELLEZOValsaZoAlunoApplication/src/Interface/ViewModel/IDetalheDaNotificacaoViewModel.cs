using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.Graduacao;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel de IDetalheDaNotificacao ViewModel
    /// </summary>
    public interface IDetalheDaNotificacaoViewModel : ISMCViewModel
    {
        /// <summary>
        /// Notificação relacionada a turma
        /// </summary>
        NotificacaoViewModel NotificacaoDetalhe { get; set; }


    }
}
