/*
 * Declares one parameterless boolean query that implementers answer about the iOS version.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Application.Interface
{
    public interface ICheckVersioniOS
    {
        bool IsVersionMinoriOS8();
    }
}
