/*
 * Declares the user dialogs: a message with one button, a two-button question that returns a bool,
 * and a sheet of labeled actions plus cancel and destruction buttons that returns a string.
 */
using System.Threading.Tasks;

namespace SELLEZO.Framework.Mobile.UI.Interfaces
{
    /// <summary>
    /// Mensagens e confirmações mostradas ao usuário.
    /// </summary>
    public interface ISMCDialogService
    {
        Task Show(string title, string message, string cancel);

        Task<bool> Show(string title, string message, string accept, string cancel);

        Task<string> ShowConfirmation(string title, string cancel, string destruction, params SELLEZODialogLabeledAction[] buttons);
    }
}
