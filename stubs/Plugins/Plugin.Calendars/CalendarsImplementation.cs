// Stand-in for the Plugin.Calendars package (not served here): the device's calendar store. It keeps
// the calendars and events it is given in memory, so what a sync wrote can be read back, updated and
// deleted. Storing a calendar or an event gives it an ExternalID; a calendar stored here accepts events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Calendars.Abstractions;

namespace Plugin.Calendars
{
    public class CalendarsImplementation
    {
        private readonly object _trava = new object();

        private readonly List<Calendar> _calendarios = new List<Calendar>();

        private readonly Dictionary<string, List<CalendarEvent>> _eventos = new Dictionary<string, List<CalendarEvent>>();

        public Task<IList<Calendar>> GetCalendarsAsync()
        {
            lock (_trava)
                return Task.FromResult<IList<Calendar>>(_calendarios.ToList());
        }

        public Task<Calendar> GetCalendarByIdAsync(string externalId)
        {
            lock (_trava)
                return Task.FromResult(_calendarios.FirstOrDefault(c => c.ExternalID == externalId));
        }

        public Task AddOrUpdateCalendarAsync(Calendar calendar)
        {
            if (calendar == null)
                throw new ArgumentNullException(nameof(calendar));

            lock (_trava)
            {
                if (string.IsNullOrEmpty(calendar.ExternalID))
                {
                    // New ids are 32-digit hex GUIDs, not the identifiers the device's calendar
                    // store assigns.
                    calendar.ExternalID = Guid.NewGuid().ToString("N");
                    calendar.CanEditEvents = true;
                    // The caller's own object is kept, so later edits to it show up in reads
                    // without another call; the plugin instead writes to the device's calendar
                    // database and keeps no reference to what it was given.
                    _calendarios.Add(calendar);
                    _eventos[calendar.ExternalID] = new List<CalendarEvent>();
                }
                else
                {
                    _calendarios[IndiceDoCalendario(calendar)] = calendar;
                    calendar.CanEditEvents = true;
                }
            }
            return Task.CompletedTask;
        }

        public Task<bool> DeleteCalendarAsync(Calendar calendar)
        {
            lock (_trava)
            {
                var removido = calendar != null && _calendarios.RemoveAll(c => c.ExternalID == calendar.ExternalID) > 0;
                if (removido)
                    _eventos.Remove(calendar.ExternalID);
                return Task.FromResult(removido);
            }
        }

        public Task<IList<CalendarEvent>> GetEventsAsync(Calendar calendar, DateTime start, DateTime end)
        {
            lock (_trava)
            {
                var eventos = EventosDoCalendario(calendar)
                    .Where(e => e.Start <= end && e.End >= start)
                    .OrderBy(e => e.Start)
                    .ToList();
                return Task.FromResult<IList<CalendarEvent>>(eventos);
            }
        }

        public Task AddOrUpdateEventAsync(Calendar calendar, CalendarEvent calendarEvent)
        {
            if (calendarEvent == null)
                throw new ArgumentNullException(nameof(calendarEvent));

            lock (_trava)
            {
                var eventos = EventosDoCalendario(calendar);
                if (string.IsNullOrEmpty(calendarEvent.ExternalID))
                {
                    calendarEvent.ExternalID = Guid.NewGuid().ToString("N");
                    // As with calendars, the event object itself is stored, not a copy.
                    eventos.Add(calendarEvent);
                }
                else
                {
                    var indice = eventos.FindIndex(e => e.ExternalID == calendarEvent.ExternalID);
                    if (indice < 0)
                        throw new ArgumentException("Specified calendar event not found on device", nameof(calendarEvent));
                    eventos[indice] = calendarEvent;
                }
            }
            return Task.CompletedTask;
        }

        public Task<bool> DeleteEventAsync(Calendar calendar, CalendarEvent calendarEvent)
        {
            lock (_trava)
            {
                List<CalendarEvent> eventos;
                var removido = calendar != null && calendarEvent != null && calendar.ExternalID != null
                    && _eventos.TryGetValue(calendar.ExternalID, out eventos)
                    && eventos.RemoveAll(e => e.ExternalID == calendarEvent.ExternalID) > 0;
                return Task.FromResult(removido);
            }
        }

        private int IndiceDoCalendario(Calendar calendar)
        {
            var indice = calendar == null ? -1 : _calendarios.FindIndex(c => c.ExternalID == calendar.ExternalID);
            if (indice < 0)
                throw new ArgumentException("Specified calendar not found on device", nameof(calendar));
            return indice;
        }

        private List<CalendarEvent> EventosDoCalendario(Calendar calendar)
        {
            return _eventos[_calendarios[IndiceDoCalendario(calendar)].ExternalID];
        }
    }
}
