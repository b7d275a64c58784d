// Stand-in for the Xamarin.Essentials package (its netstandard build throws for device APIs): the
// kind of device (phone, tablet, desktop...).
namespace Xamarin.Essentials
{
    public struct DeviceIdiom
    {
        private readonly string _nome;

        public DeviceIdiom(string nome)
        {
            _nome = nome;
        }

        public override string ToString()
        {
            return _nome ?? string.Empty;
        }
    }
}
