// Stand-in for the Xamarin.FFImageLoading.Forms package (not served here): an image view that the
// platform loads through its cache. The code only derives from it and uses what every Image has
// (Source, GestureRecognizers), so it is a plain Xamarin.Forms Image.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
    }
}
