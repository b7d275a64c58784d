// Stand-in for the Xamarin.Essentials package (its netstandard build throws for device APIs): the
// device's launcher. The address is handed to Xamarin.Forms' Device.OpenUri, i.e. to the platform.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            if (string.IsNullOrWhiteSpace(uri))
                throw new ArgumentNullException(nameof(uri));
            return OpenAsync(new Uri(uri));
        }

        public static Task OpenAsync(Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            Device.OpenUri(uri);
            return Task.CompletedTask;
        }
    }
}
