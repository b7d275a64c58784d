/*
 * Keeps the last three messages in arrival order, marking every older one Idle on each add, so
 * only the newest keeps the status it was given.
 */
using System.Collections.Generic;
using SELLEZO.SGAProfessor.Core.Messaging.Enumerators;
using System.Collections.ObjectModel;

namespace SELLEZO.SGAProfessor.Core.Messaging
{
    public class MessagingDictionary
    {
        /// <summary>
        /// Maximum kept; the oldest is dropped when a fourth arrives.
        /// </summary>
        private const int MESSAGE_CAPACITY = 3;
        private List<MessageItem> _messages;

        public MessagingDictionary()
        {
            _messages = new List<MessageItem>(MESSAGE_CAPACITY);
        }

        public int Count
        {
            get { return _messages.Count; }
        }

        public ReadOnlyCollection<MessageItem> Messages
        {
            // A read-only view over the live list, so it reflects later adds and resets.
            get { return new ReadOnlyCollection<MessageItem>(_messages); }
        }

        public void Add(MessageItem item)
        {
            // Null items are ignored.
            if (item != null)
            {
                RealocateMessage(item);
            }
        }

        public void Add(string title, string message, MessageStatus status)
        {
            this.Add(new MessageItem() { Title = title, Content = message, Status = status });
        }

        public void Add(string title, string message)
        {
            this.Add(new MessageItem() { Title = title, Content = message, Status = MessageStatus.Active });
        }

        public void Reset()
        {
            _messages.Clear();
        }

        private void RealocateMessage(MessageItem item)
        {
            // Example: with A, B, C stored, adding D drops A, marks B and C Idle and appends D,
            // leaving B, C, D.
            if (Count == MESSAGE_CAPACITY)
            {
                List<MessageItem> temp = new List<MessageItem>(_messages);
                temp.RemoveAt(0);
                _messages.Clear();

                _messages.AddRange(temp);
                SetIdlePreviousMessage();
                _messages.Add(item);
            }
            else
            {
                SetIdlePreviousMessage();
                _messages.Add(item);
            }
        }

        /// <summary>
        /// Changes Status on the shared MessageItem objects, so callers holding them see Idle too.
        /// </summary>
        private void SetIdlePreviousMessage()
        {
            foreach (MessageItem message in _messages)
            {
                message.Status = MessageStatus.Idle;
            }
        }
    }
}
