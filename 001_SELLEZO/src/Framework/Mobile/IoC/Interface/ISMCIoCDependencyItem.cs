/*
 * Common shape of a registration record: the service and implementation types, a ready instance,
 * its lifestyle, and whether it is proxied.
 */
using System;
using SELLEZO.Framework.Mobile.Model.Enumerators;

namespace SELLEZO.Framework.Mobile.IoC.Interface
{
    public interface ISMCIoCDependencyItem
    {
        Type Implementation { get; set; }

        Type Service { get; set; }

        object Instance { get; set; }

        Lifestyle Lifestyle { get; set; }

        bool IsDynamicProxy { get; set; }
    }


}
