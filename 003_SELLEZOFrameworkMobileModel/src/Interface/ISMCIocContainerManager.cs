/*
 * Fluent setup entry point: both RegisterModules overloads return the manager so calls can chain,
 * and the enumerable overload's list defaults to null.
 */
using System.Collections.Generic;

namespace SELLEZO.Framework.Mobile.Model.Interface
{
    public interface ISMCIocContainerManager
    {
        ISMCIocContainerManager RegisterModules(params ISMCContainerModule[] modules);
        void Configure();
        ISMCIocContainerManager RegisterModules(IEnumerable<ISMCContainerModule> platformModuleList = null);
    }
}
