// Stand-in for the Xamarin.Forms.Maps package (not served here): what a pin marks.
namespace Xamarin.Forms.Maps
{
    public enum PinType
    {
        Generic,
        Place
    }
}
