/*
 * Appender variant that carries a settable repository provider for entity type T.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;

namespace SELLEZO.Framework.Mobile.Model.Logging
{
    public interface ISMCDatabaseAppender<T> : ISMCAppender where T : class
    {
        ISMCRepositoryProvider<T> Repository { get; set; }
    }
}
