// Stand-in for the Plugin.Permissions package (not served here): the answers the code reads.
namespace Plugin.Permissions.Abstractions
{
    public enum PermissionStatus
    {
        Denied,
        Granted
    }
}
