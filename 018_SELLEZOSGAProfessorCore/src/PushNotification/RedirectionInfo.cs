/*
 * Records a pending redirection as an action type plus a stored callback; Renew resets it to
 * Disabled with no callback.
 */
using System;

namespace SELLEZO.SGAProfessor.Core.PushNotification
{
    public class RedirectionInfo
    {
        public RedirectionActionType ActionType { get; set; }

        public Action RecoredAction { get; set; }

        public void Renew()
        {
            ActionType = RedirectionActionType.Disabled;
            RecoredAction = null;
        }
    }
}
