/*
 * Forwards analytics calls to the Android FirebaseAnalytics instance held in a static field. Init
 * must run first to set that field: the screen and user-property calls use it directly, while
 * LogEvent does nothing until it is set. LogEvent turns each parameter/value item into a string
 * entry of a Bundle.
 */
using Firebase.Analytics;
using SELLEZO.SGAProfessor.Core.Firebase;
using SELLEZO.SGAProfessor.Core.Interfaces;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SELLEZO.Mobile.Droid.Firebase
{
    public class SELLEZOFirebaseAnalytics : ISMCFirebaseAnalytics
    {
        /// <summary>
        /// Shared by every instance and null until Init runs.
        /// </summary>
        public static FirebaseAnalytics _service;

        public void Init(Android.Content.Context context)
        {
            _service = FirebaseAnalytics.GetInstance(context);
        }

        public void SetCurrentScreen(object activity, string screenName, string screenClassOverride)
        {
            _service.SetCurrentScreen((Android.App.Activity)activity, screenName, null);
        }

        public void SetUserProperty(string name, string value)
        {
            _service.SetUserProperty(name, value);
        }

        public void LogEvent(string eventName, SELLEZOFirebaseAnalyticsItem firebaseItem)
        {
            // Wraps the single item in a list so both overloads share one path.
            LogEvent(eventName, new List<SELLEZOFirebaseAnalyticsItem>() { firebaseItem });
        }

        public void LogEvent(string eventName, List<SELLEZOFirebaseAnalyticsItem> firebaseItems)
        {
            if (_service != null)
            {
                // An empty list logs no event at all.
                if (firebaseItems.Count == 0)
                {
                    return;
                }

                var firebaseEvent = new Android.OS.Bundle();


                foreach (var item in firebaseItems)
                {
                    // Items with an empty name or value are dropped, yet the event is still
                    // logged, even with an empty bundle.
                    if (!string.IsNullOrEmpty(item.FirebaseParameter) && !string.IsNullOrEmpty(item.Value))
                    {
                        firebaseEvent.PutString(item.FirebaseParameter, item.Value);
                    }
                }
                
                _service.LogEvent(eventName, firebaseEvent);
            }
        }
    }
}
