namespace SELLEZO.Framework.Mobile.Core.AOP
{
    /// <summary>
    /// Proxy dinâmico aplicado aos serviços registrados com IsDependencyProxy.
    /// </summary>
    public interface ISMCPortableDynamicProxy
    {
        T Get<T>(T instance);
    }
}
