using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel da aba Início do aluno (notícias). Uma notificação push pode abrir uma notícia
    /// (seqNoticia).
    /// </summary>
    public interface IInicioViewModel : ISMCViewModel, INavigationFromPush
    {
    }
}
