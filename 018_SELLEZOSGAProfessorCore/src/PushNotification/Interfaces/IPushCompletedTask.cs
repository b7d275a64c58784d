namespace SELLEZO.SGAProfessor.Core.PushNotification.Interfaces
{
    /// <summary>
    /// Completion and cancellation are separate flags, so both can be set at once.
    /// </summary>
    public interface IPushCompletedTask
    {
        /// <summary>
        /// Define se a tarefa de push foi encerrada 
        /// </summary>
        bool IsCompletedTask { get; set; }

        /// <summary>
        /// Define se a tarefa de push foi cancelada 
        /// </summary>
        bool IsCanceled { get; set; }
    }
}
