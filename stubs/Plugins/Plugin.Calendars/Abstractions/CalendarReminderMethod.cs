// Stand-in for the Plugin.Calendars package (not served here): how a reminder is given.
namespace Plugin.Calendars.Abstractions
{
    public enum CalendarReminderMethod
    {
        Alert
    }
}
