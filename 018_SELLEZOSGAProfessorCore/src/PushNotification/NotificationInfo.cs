/*
 * Describes a received notification: person code, application type, target tab page and raw
 * parameter string; PageDescription is computed from TabCurrentPage through the framework's
 * GetDescriptionValue extension on each read.
 */
using SELLEZO.Framework.Mobile.Core.Extensions;
using SELLEZO.SGAProfessor.Core.Enumerators;

#pragma warning disable CS0436 // Conflict between imported type and type in this assembly

namespace SELLEZO.SGAProfessor.Core.PushNotification
{
    public class NotificationInfo
    {
        public string CodPessoa { set; get; }

        /// <summary>
        /// Identifica a aplicação que desenvolveu  o aplicativo.
        /// </summary>
        public ApplicationType ApplicationType { get; set; }

        public PushPageType TabCurrentPage { set; get; }

        public string PushParameters { get; set; }

        public string PageDescription
        {
            get { return TabCurrentPage.GetDescriptionValue(); }
        }
    }
}
