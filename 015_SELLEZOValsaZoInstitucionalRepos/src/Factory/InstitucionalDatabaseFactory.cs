/*
 * Creates the SQLite tables for both institutional row types, resolving the database context from
 * the container that InstitucionalRepositoryModule.Configure stores, so Configure must run before
 * Create.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.ValsaZo.Institucional.Repository.IoC;
using SELLEZO.ValsaZo.Institucional.Repository.Model;
using System;
using System.Threading.Tasks;

using System.Collections.Generic;
using SELLEZO.ValsaZo.Institucional.Repository.DataModel;

namespace SELLEZO.ValsaZo.Institucional.Repository.Factory
{
    public class InstitucionalDatabaseFactory
    {
        public static async Task Create()
        {
            try
            {
                var database = InstitucionalRepositoryModule.Container.Create<ISMCDbContext>();
                List<Type> tableType = new List<Type>();
                tableType.Add(typeof(InstitucionalDataModel));
                tableType.Add(typeof(InstitucionalImagem));
                // One call receives both types; the catch below rethrows unchanged, so any failure
                // reaches the caller.
                await database.CreateTableAsync(tableType);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
