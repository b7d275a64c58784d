// Stand-in for the Xamarin.Essentials package (its netstandard build throws for device APIs): what
// the device says about itself, here this machine. Model and manufacturer come from the firmware
// (DMI) where the system exposes it, and are empty otherwise.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Model => LerDmi("product_name");

        public static string Manufacturer => LerDmi("sys_vendor");

        public static string Name => Environment.MachineName;

        public static string VersionString => Environment.OSVersion.Version.ToString();

        public static DevicePlatform Platform => new DevicePlatform(NomeDoSistema());

        public static DeviceIdiom Idiom => new DeviceIdiom("Desktop");

        private static string NomeDoSistema()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                return "Linux";
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                return "macOS";
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return "Windows";
            return Environment.OSVersion.Platform.ToString();
        }

        private static string LerDmi(string campo)
        {
            try
            {
                var arquivo = Path.Combine("/sys/class/dmi/id", campo);
                return File.Exists(arquivo) ? File.ReadAllText(arquivo).Trim() : string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
