// Stand-in for the Xamarin.Forms.Maps package (not served here): a marker on the map, with its
// position, label and address.
namespace Xamarin.Forms.Maps
{
    public class Pin
    {
        public PinType Type { get; set; }

        public Position Position { get; set; }

        public string Label { get; set; }

        public string Address { get; set; }
    }
}
