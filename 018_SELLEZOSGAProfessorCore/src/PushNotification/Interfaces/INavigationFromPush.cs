/*
 * Navigation contract for pushes, accepting a plain object or a NotificationDictionary, plus
 * LoadSource.
 */
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Core.PushNotification.Interfaces
{
    public interface INavigationFromPush
    {
        Task NavigateFromPushTo(object parameter);
        Task NavigateFromPushTo(NotificationDictionary nDictionary);
        Task LoadSource();
    }
}
