using SELLEZO.Framework.Mobile.UI.Interfaces;
using SELLEZO.SGAProfessor.Core.Messaging.Enumerators;
using System.Linq;

namespace SELLEZO.SGAProfessor.Core.Messaging
{
    public class MessagingManager
    {
        /// <summary>
        /// The dictionary is created only by the private constructor. Instance must therefore be
        /// read once before the static VerifyActiveMessages, which otherwise reaches a null
        /// dictionary.
        /// </summary>
        private static MessagingDictionary _dictionary;
        private static MessagingManager _instance;

        #region Singleton
        private MessagingManager()
        {
            _dictionary = new MessagingDictionary();
        }
        #endregion

        #region Acesso de Leitura
        public static MessagingManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MessagingManager();
                }

                return _instance;
            }
        }

        /// <summary>
        /// The most recently added message, or null when the queue is empty.
        /// </summary>
        private static MessageItem CurrentMessage
        {
            get
            {
                return _dictionary.Messages.LastOrDefault();
            }
        }
        #endregion

        #region Métodoss

        /// <summary>
        /// Shows only the newest message with an "Ok" button and then empties the queue, so older
        /// queued messages are never shown. Does nothing when the service is null or nothing is
        /// queued.
        /// </summary>
        public static void VerifyActiveMessages(ISMCDialogService message)
        {
            MessageItem current = CurrentMessage;

            if (message != null && current != null)
            {
                message.Show(current.Title, current.Content, "Ok");
                _dictionary.Reset();
            }
        }

        /// <summary>
        /// Método para adição das mensagens ativas e relocação das mensagens em espera.
        /// </summary>
        /// <param name="item">Item de mensagem adicionado.</param>
        public void Add(MessageItem item)
        {
            _dictionary.Add(item);
        }

        /// <summary>
        /// Método para adição das mensagens ativas e relocação das mensagens em espera.
        /// </summary>
        public void Add(string title, string message, MessageStatus status)
        {
            _dictionary.Add(new MessageItem() { Title = title, Content = message, Status = status });
        }

        /// <summary>
        /// Método para adição das mensagens ativas e relocação das mensagens em espera.
        /// </summary>
        public void Add(string title, string message)
        {
            _dictionary.Add(new MessageItem() { Title = title, Content = message, Status = MessageStatus.Active });
        }
        #endregion



    }
}
