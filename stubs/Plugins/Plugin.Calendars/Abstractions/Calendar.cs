// Stand-in for the Plugin.Calendars package (not served here): a device calendar. ExternalID and
// CanEditEvents are filled in when the calendar is stored.
namespace Plugin.Calendars.Abstractions
{
    public class Calendar
    {
        public string Name { get; set; }

        public string Color { get; set; }

        public string ExternalID { get; internal set; }

        public bool CanEditEvents { get; internal set; }
    }
}
