/*
 * Holds the badge implementation in a set-once static: only the first non-null assignment to
 * Current is kept, and it is null until then.
 */
using System;

namespace SELLEZO.SGAProfessor.Core.Util
{
    public class CrossBadge
    {
        static IBadge _current;
        public static IBadge Current
        {
            get
            {
                return _current;
            }
            set
            {
                if (_current == null)
                    _current = value;
            }
        }

        static IBadge CreateBadge()
        {
            return null;
        }

        /// <summary>
        /// Returns the exception instead of throwing it, so a caller writes throw
        /// CrossBadge.NotImplementedInReferenceAssembly().
        /// </summary>
        internal static Exception NotImplementedInReferenceAssembly()
        {

            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly.  You should reference the NuGet package from your main application project in order to reference the platform-specific implementation.");
        }
    }
}
