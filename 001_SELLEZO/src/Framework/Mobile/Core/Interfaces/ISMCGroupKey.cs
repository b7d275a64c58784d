namespace SELLEZO.Framework.Mobile.Core.Interfaces
{
    /// <summary>
    /// Chave de agrupamento de uma lista.
    /// </summary>
    public interface ISMCGroupKey<T>
    {
        T Key { get; set; }
    }
}
