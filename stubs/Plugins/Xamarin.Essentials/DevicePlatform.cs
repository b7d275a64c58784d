// Stand-in for the Xamarin.Essentials package (its netstandard build throws for device APIs): the
// name of the device's operating system.
namespace Xamarin.Essentials
{
    public struct DevicePlatform
    {
        private readonly string _nome;

        public DevicePlatform(string nome)
        {
            _nome = nome;
        }

        public override string ToString()
        {
            return _nome ?? string.Empty;
        }
    }
}
