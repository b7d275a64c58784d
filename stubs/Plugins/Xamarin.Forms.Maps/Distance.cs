// Stand-in for the Xamarin.Forms.Maps package (not served here): a distance on the map, kept in metres.
namespace Xamarin.Forms.Maps
{
    public struct Distance
    {
        private const double MetrosPorMilha = 1609.344;

        private Distance(double meters)
        {
            Meters = meters;
        }

        public double Meters { get; }

        public static Distance FromMiles(double miles)
        {
            return new Distance(miles * MetrosPorMilha);
        }
    }
}
