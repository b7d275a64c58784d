// Stands in for the Android device information of the platform module (ISMCDeviceInfo): this machine.
using System;
using SELLEZO.Framework.Mobile.Core.Interfaces;

namespace SELLEZO.Framework.Mobile.Droid1
{
    /// <summary>
    /// Informações do "aparelho": o nome desta máquina.
    /// </summary>
    public class DispositivoHost : ISMCDeviceInfo
    {
        #region Propriedades

        public string DeviceName
        {
            get
            {
                return Environment.MachineName;
            }
        }

        #endregion
    }
}
