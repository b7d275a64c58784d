/*
 * Holds one user message with a title, body and status; MessagingDictionary switches the status to
 * Idle when a newer message arrives.
 */
using SELLEZO.SGAProfessor.Core.Messaging.Enumerators;

namespace SELLEZO.SGAProfessor.Core.Messaging
{
    public class MessageItem
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public MessageStatus Status { get; set; }
    }
}
