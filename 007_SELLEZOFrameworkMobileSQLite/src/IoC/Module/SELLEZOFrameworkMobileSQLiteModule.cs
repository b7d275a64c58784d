/*
 * Registers the framework's database context with an IoC container and keeps that container in a
 * static property for later resolution, so Configure must run before Container is read.
 */
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Context;

namespace SELLEZO.Framework.Mobile.SQLite.IoC.Module
{
    public class SELLEZOFrameworkMobileSQLiteModule : ISMCContainerModule
    {
        public static ISMCIocContainer Container { get; private set; }

        public void Configure(ISMCIocContainer container)
        {            
            Container = container;

            container.Register<ISMCDbContext, SELLEZODbContext>(Lifestyle.Unique, false);
        }
    }
}
