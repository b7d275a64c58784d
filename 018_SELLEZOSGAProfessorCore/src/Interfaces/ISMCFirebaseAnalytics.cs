/*
 * Analytics contract for screen tracking, user properties and events; LogEvent is overloaded to
 * send either one SELLEZOFirebaseAnalyticsItem or a list of them under one event name.
 */
using System.Collections.Generic;
using System.Security.Principal;
using SELLEZO.SGAProfessor.Core.Firebase;

namespace SELLEZO.SGAProfessor.Core.Interfaces
{
    public interface ISMCFirebaseAnalytics
    {

        void SetCurrentScreen(object activity, string screenName, string screenClassOverride);
        void SetUserProperty(string name, string value);
        void LogEvent(string eventName, SELLEZOFirebaseAnalyticsItem firebaseItem);
        void LogEvent(string eventName, List<SELLEZOFirebaseAnalyticsItem> firebaseItems);

    }
}
