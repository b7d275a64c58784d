using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel da lista de disciplinas da aba Nota e Frequência. Uma notificação push pode abrir
    /// as notas de uma turma (codTurma).
    /// </summary>
    public interface IDisciplinaNotaListViewModel : ISMCViewModel, INavigationFromPush
    {
    }
}
