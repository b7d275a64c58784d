// Stand-in for the Xamarin.Forms.Maps package (not served here): a region of the map, a centre and a
// radius around it.
namespace Xamarin.Forms.Maps
{
    public sealed class MapSpan
    {
        private MapSpan(Position center, Distance radius)
        {
            Center = center;
            Radius = radius;
        }

        public Position Center { get; }

        public Distance Radius { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            return new MapSpan(center, radius);
        }
    }
}
