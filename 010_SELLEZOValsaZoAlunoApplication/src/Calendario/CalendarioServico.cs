/*
 * Keeps one device calendar for the app's reminders, found by a stored ID or by a fixed name, and
 * created when neither finds it. GetOrCreateEvolveCalendarAsync is the single resolution path:
 * AddReminderAsync calls it while the static sgaCalendar cache is null, and DeleteCalendar calls
 * it to get the calendar it empties and deletes. Each calendar found by name or created has its
 * ExternalID saved in ApplicationAlunoProperties.SGACalendarioAlunoID, which DeleteCalendar clears
 * along with the cache. Calendar plugin calls sit inside catch blocks, so failures mostly end as a
 * null calendar, an analytics report, or nothing.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.IoC;
using Plugin.Calendars;
using Plugin.Calendars.Abstractions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Calendario
{
    public class CalendarioServico
    {
        /// <summary>
        /// Static, so it is shared across the process: AddReminderAsync fills it on first use, and
        /// DeleteCalendar resets it to null once the calendar is deleted.
        /// </summary>
        public static Plugin.Calendars.Abstractions.Calendar sgaCalendar;

        /// <summary>
        /// Tries the stored ID first, then a name search after RemoverCalendarioAntigo has run,
        /// then creation. On Android the create sits in the same try as the search, so the shared
        /// create at the end runs there only if that try threw. Returns null only when that last
        /// create throws.
        /// </summary>
        private static async Task<Plugin.Calendars.Abstractions.Calendar> GetOrCreateEvolveCalendarAsync()
        {
            string sgaCalendarId = ApplicationAlunoProperties.SGACalendarioAlunoID;
            // A blank or whitespace-only ID skips the lookup. A lookup that throws or finds
            // nothing falls through to the steps below.
            if (!string.IsNullOrWhiteSpace(sgaCalendarId))
            {
                try
                {
                    Plugin.Calendars.Abstractions.Calendar sgaCalendarById = await Plugin.Calendars.CrossCalendars.Current.GetCalendarByIdAsync(sgaCalendarId);
                    if (sgaCalendarById != null)
                    {
                        return sgaCalendarById;
                    }
                }
                catch (Exception) { }
            }

            // Runs before the name search, so that search only sees the calendars this removal
            // left in place.
            await CalendarioServico.RemoverCalendarioAntigo();

            if (Device.RuntimePlatform == Device.Android)
            {
                try
                {
                    IList<Plugin.Calendars.Abstractions.Calendar> evolveCalendarListAndroid =
                        await CrossCalendars.Current.GetCalendarsAsync();

                    foreach (Plugin.Calendars.Abstractions.Calendar calendar in evolveCalendarListAndroid)
                        if (calendar.CanEditEvents && calendar.Name == "ZENDEREN Calendário")
                        {
                            ApplicationAlunoProperties.SGACalendarioAlunoID = calendar.ExternalID;
                            return calendar;
                        }

                    Plugin.Calendars.Abstractions.Calendar evolveAndroidCalendar = new Plugin.Calendars.Abstractions.Calendar();
                    evolveAndroidCalendar.Color = "#7635EB";
                    evolveAndroidCalendar.Name = "ZENDEREN Calendário";

                    await CrossCalendars.Current.AddOrUpdateCalendarAsync(evolveAndroidCalendar);

                    // ExternalID is read only after the add, so the persisted ID is whatever the
                    // add left on the object.
                    ApplicationAlunoProperties.SGACalendarioAlunoID = evolveAndroidCalendar.ExternalID;
                    return evolveAndroidCalendar;
                }
                catch (Exception)
                {
                    
                }
            }
            else
            {
                try
                {
                    IList<Plugin.Calendars.Abstractions.Calendar> evolveCalendarList =
                        await CrossCalendars.Current.GetCalendarsAsync();

                    // Nothing is created here: with no name match, or if listing throws, control
                    // reaches the shared create below.
                    foreach (Plugin.Calendars.Abstractions.Calendar calendar in evolveCalendarList)
                        if (calendar.CanEditEvents && calendar.Name == "ZENDEREN Calendário")
                        {
                            ApplicationAlunoProperties.SGACalendarioAlunoID = calendar.ExternalID;
                            return calendar;
                        }
                }
                catch (Exception) { }
            }
            //Create calendar
            Plugin.Calendars.Abstractions.Calendar evolveCalendar = new Plugin.Calendars.Abstractions.Calendar();
            evolveCalendar.Color = "#7635EB";
            evolveCalendar.Name = "ZENDEREN Calendário";

            try
            {
                await CrossCalendars.Current.AddOrUpdateCalendarAsync(evolveCalendar);

                ApplicationAlunoProperties.SGACalendarioAlunoID = evolveCalendar.ExternalID;
                return evolveCalendar;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Called only after the stored ID fails to resolve, and deletes every editable calendar
        /// with the app's calendar name. Each delete has its own catch, so one failure does not
        /// stop the rest. A failed listing ends the pass silently.
        /// </summary>
        private static async Task RemoverCalendarioAntigo()
        {
            try
            {
                IList<Plugin.Calendars.Abstractions.Calendar> calendars = await CrossCalendars.Current.GetCalendarsAsync();

                foreach (Plugin.Calendars.Abstractions.Calendar calendar_ in calendars)
                    if (calendar_.CanEditEvents && calendar_.Name == "ZENDEREN Calendário")
                    {
                        try
                        {
                            await CrossCalendars.Current.DeleteCalendarAsync(calendar_);
                        }
                        catch
                        {
                        }

                    }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts only when an ID is stored. It deletes the calendar's events, then the calendar, and
        /// clears the cache and the stored ID only after both succeed. Any exception is swallowed
        /// and leaves both values as they were.
        /// </summary>
        public static async Task DeleteCalendar()
        {
            try
            {
                // Garante que tenho um cache preenchido do calendário da faculdade.
                // Isso ajuda em casos que nunca foi acessado o calendário mas o aluno esta realizando o processo de logout.

                if (!string.IsNullOrEmpty(ApplicationAlunoProperties.SGACalendarioAlunoID))
                {

                    Plugin.Calendars.Abstractions.Calendar sgaCalendarDelete = await CalendarioServico.GetOrCreateEvolveCalendarAsync();
                    // Only events inside this window, built from the previous and the current
                    // year, are deleted one by one before the calendar itself.
                    IList<CalendarEvent> events =
                        await CrossCalendars.Current.GetEventsAsync(sgaCalendarDelete, new DateTime(DateTime.Now.AddYears(-1).Year, 1, 1), new DateTime(DateTime.Now.Year, 12, 30));

                    foreach (CalendarEvent sgaEvent in events)
                    {
                        await CrossCalendars.Current.DeleteEventAsync(sgaCalendarDelete, sgaEvent);
                    }

                    await CrossCalendars.Current.DeleteCalendarAsync(sgaCalendarDelete);
                    sgaCalendar = null;
                    ApplicationAlunoProperties.SGACalendarioAlunoID = string.Empty;
                }
            }
            catch (Exception exc) { }
        }

        /// <summary>
        /// Resolves the calendar first when the cache is empty, then replaces any reminders on
        /// calEvent with one alert 16 hours before the event and saves the event to that calendar.
        /// calEvent is changed in place. Exceptions are reported through ISMCGoogleAnalytics,
        /// resolved from the container, with an "AddReminderAsync:" prefix on the exception text.
        /// </summary>
        public static async Task<bool> AddReminderAsync(string id, CalendarEvent calEvent)
        {

            try
            {
                if (sgaCalendar == null)
                {
                    sgaCalendar = await GetOrCreateEvolveCalendarAsync();
                }

                // Reminder

                calEvent.Reminders = new List<CalendarEventReminder>();

                calEvent.Reminders.Add(new CalendarEventReminder
                {
                    Method = CalendarReminderMethod.Alert,
                    TimeBefore = TimeSpan.FromHours(16) //Define a quanto tempo o lembrete será lançado antes do evento do calendário.
                });

                await CrossCalendars.Current.AddOrUpdateEventAsync(sgaCalendar, calEvent);
                return true;
            }
            catch (Exception ex)
            {
                IoC.AlunoApplicationModule.Container.Resolve<ISMCGoogleAnalytics>().TrackApplicationException("AddReminderAsync:" + ex?.ToString());
                return true;
            }
        }
    }
}
