/*
 * Two message states, with Idle as zero, the enum's default value.
 */
namespace SELLEZO.SGAProfessor.Core.Messaging.Enumerators
{
    public enum MessageStatus
    {
        Idle = 0,
        Active = 1
    }
}
