// Stand-in for the Plugin.Calendars package (not served here): an event of a device calendar.
// ExternalID is filled in when the event is stored.
using System;
using System.Collections.Generic;

namespace Plugin.Calendars.Abstractions
{
    public class CalendarEvent
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public bool AllDay { get; set; }

        public IList<CalendarEventReminder> Reminders { get; set; }

        public string ExternalID { get; internal set; }
    }
}
