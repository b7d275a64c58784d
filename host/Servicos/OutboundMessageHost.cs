// Stands in for the Android head's IOutboundMessage (an AlertDialog): shows the message as an alert of the
// current page, which the host's dialog holder (AlertasHost) prints and the user answers.
using System.Threading.Tasks;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;

[assembly: Dependency(typeof(OutboundMessageHost))]

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Mensagem ao usuário com um só botão; a tarefa termina quando ele responde.
    /// </summary>
    public class OutboundMessageHost : IOutboundMessage
    {
        public Task Show(string title, string content, string option)
        {
            return Device.InvokeOnMainThreadAsync(() => Xamarin.Forms.Application.Current.MainPage.DisplayAlert(title, content, option));
        }
    }
}
