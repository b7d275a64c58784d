// Stand-in for the Plugin.Calendars package (not served here): the entry point, CrossCalendars.Current.
namespace Plugin.Calendars
{
    public static class CrossCalendars
    {
        public static CalendarsImplementation Current { get; } = new CalendarsImplementation();
    }
}
