using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// The tests' own module: a page and its view model, a service as singleton (by its interface)
    /// and as transient (by its class).
    /// </summary>
    public class ModuloTeste : ISMCContainerModule
    {
        public void Configure(ISMCIocContainer container)
        {
            container.Register<PaginaTeste>();
            container.Register<ViewModelTeste>();
            container.Register<IServicoTeste, ServicoTeste>(Lifestyle.Singleton);
            container.Register<ServicoTeste>(Lifestyle.Transient);
        }
    }
}
