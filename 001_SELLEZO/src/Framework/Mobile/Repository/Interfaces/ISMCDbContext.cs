using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace SELLEZO.Framework.Mobile.Repository.Interfaces
{
    /// <summary>
    /// Contexto do banco local: a conexão e a criação das tabelas.
    /// </summary>
    public interface ISMCDbContext : IDisposable
    {
        object Context { get; }

        Task CreateTableAsync(Assembly assembly);

        Task CreateTableAsync(IEnumerable<Type> tableType);

        Task CreateTableAsync(Type type);

        Task CreateTableAsync<TDataModel>() where TDataModel : class, new();

        Task DropTableAsync<TDataModel>() where TDataModel : class, new();
    }
}
