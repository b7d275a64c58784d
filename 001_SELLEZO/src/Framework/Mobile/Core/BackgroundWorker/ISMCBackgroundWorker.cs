namespace SELLEZO.Framework.Mobile.Core.BackgroundWorker
{
    /// <summary>
    /// Execução de tarefas em segundo plano.
    /// </summary>
    public interface ISMCBackgroundWorker
    {
    }
}
