/*
 * Declares asynchronous message operations: listing sent and received messages, saving and
 * deleting a MensagemViewModel, and reading the highest identifier through MaxId.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services.Interfaces
{
    public interface IMensagemAppService
    {
        Task<IEnumerable<MensagemViewModel>> RecuperaMensagensEnviadas();
        Task<IEnumerable<MensagemViewModel>> RecuperaMensagensRecebidas();
        Task SalvarMensagem(MensagemViewModel model);
        Task ExcluirMensagem(MensagemViewModel model);
        Task<int> MaxId();
    }
}
