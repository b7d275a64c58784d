/*
 * Holds process-wide callbacks and flags for the Firebase token flow; the two callbacks are
 * assigned once and then invoked from shared code.
 */
using System;

namespace SELLEZO.SGAProfessor.Core.Helpers
{
    public class FirebaseTokenHelper
    {
        private static Action<Action<object>> _refresh;
        private static Action<object> _customAction;


        /// <summary>
        /// Only the first non-null assignment sticks and later sets are ignored; assigning null
        /// while empty leaves it null and still open.
        /// </summary>
        public static Action<Action<object>> Refresh
        {
            get
            {
                return _refresh;
            }
            set
            {
                if (_refresh == null)
                {
                    _refresh = value;
                }
            }
        }

        public static Action<object> InvokeCustomAction
        {
            get
            {
                return _customAction;
            }
            set
            {
                if (_customAction == null)
                {
                    _customAction = value;
                }
            }
        }

        /// <summary>
        /// Plain flags with no set-once guard.
        /// </summary>
        public static bool IsValid { get; set; }
        public static bool IsComplete { get; set; }

    }
}
