using SELLEZO.Framework.Mobile.Core.BackgroundWorker;

namespace SELLEZO.Framework.Mobile.UI.BackgroundWorker
{
    /// <summary>
    /// Execução de tarefas em segundo plano.
    /// </summary>
    public class SELLEZOBackgroundWorker : ISMCBackgroundWorker
    {
    }
}
