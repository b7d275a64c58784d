namespace SELLEZO.Framework.Mobile.SQLite.Configuration
{
    /// <summary>
    /// Marca as classes que são tabelas do banco local.
    /// </summary>
    public interface IDataModel
    {
    }
}
