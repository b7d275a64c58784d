// Stand-in for the Plugin.Permissions package (not served here): the permissions the code asks for.
namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Calendar,
        Storage
    }
}
