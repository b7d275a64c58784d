using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Core.Interfaces
{
    /// <summary>
    /// Returns a Task so callers can await the user dismissing the dialog.
    /// </summary>
    public interface IOutboundMessage
    {
        /// <summary>
        /// Mostra o da mensagem gerando um alert dialog caso o Android, ou UIAlertController
        /// caso seja IOS.
        /// </summary>
        /// <param name="title">Título da mensagem</param>
        /// <param name="content">Conteúdo da mensagem</param>
        /// <param name="option">Texto para o botão</param>
        Task Show(string title, string content, string option);
    }
}
