// Stand-in for the Plugin.Calendars package (not served here): a reminder of a calendar event, how
// long before the event and how it is given.
using System;

namespace Plugin.Calendars.Abstractions
{
    public class CalendarEventReminder
    {
        public TimeSpan TimeBefore { get; set; }

        public CalendarReminderMethod Method { get; set; }
    }
}
