namespace SELLEZO.Framework.Mobile.Repository.Interfaces
{
    /// <summary>
    /// Repositório de um par model e data model do banco local.
    /// </summary>
    public interface ISMCRepositoryProvider<TModel, TDataModel>
        where TModel : class
        where TDataModel : class
    {
    }
}
