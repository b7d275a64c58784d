// Stand-in for the Plugin.Permissions package (not served here): the device's permission checks.
// This machine is a device that grants every permission asked for.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var resultados = new Dictionary<Permission, PermissionStatus>();
            foreach (var permissao in permissions)
                resultados[permissao] = PermissionStatus.Granted;
            return Task.FromResult(resultados);
        }
    }
}
