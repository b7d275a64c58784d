/*
 * Extends ISMCViewModel and INavigationFromPush with a settable DisciplinaSelecionada and
 * NavigateToRetificacaoDeFalta. That method returns a Task, so callers can await the navigation.
 */
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel de INotasFrequencia ViewModel
    /// </summary>
    public interface INotasFrequenciaViewModel : ISMCViewModel, INavigationFromPush
    {
        DisciplinaViewModel DisciplinaSelecionada { get; set; }

        Task NavigateToRetificacaoDeFalta();
    }
}
