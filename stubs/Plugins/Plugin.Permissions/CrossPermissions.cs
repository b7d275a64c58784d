// Stand-in for the Plugin.Permissions package (not served here): the entry point, CrossPermissions.Current.
namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();
    }
}
