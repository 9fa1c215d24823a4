/*
 * Turns a page view model's recordings into one all-day calendar event per recording and hands
 * them to the owning list view's calendar. It then selects the day of the newest recording.
 * Nothing happens while pageModel is null, and UpdateEvents has to be called again after pageModel
 * changes.
 */
using System.Collections.Generic;
using Com.Telerik.Widget.Calendar.Events;
using Java.Util;
using Lantalia.App.Core.ViewModels.Security;

namespace Lantalia.App.Droid.Views.Security
{
    internal class CalendarDataSource
    {
        private readonly SecurityRecordingsListView container;

        private SecurityRecordingsListPageViewModel _pageModel;
        public SecurityRecordingsListPageViewModel pageModel
        {
            get => _pageModel;
            set
            {
                _pageModel = value; 
            }
        }
            
        public CalendarDataSource(SecurityRecordingsListView container)
        {
            this.container = container;
        }
        
        public void UpdateEvents()
        {
            if (pageModel != null)
            {
                var events = new List<Event>();

                // -1 means no recording has been seen yet. It stays -1 for an empty list, and then
                // no date is selected.
                var latestDate = -1L;
                foreach (var recording in pageModel.RecordingsList)
                {
                    var calStart = Calendar.Instance;
                    // Java Calendar months are zero-based, so month 3 of the .NET date is set as
                    // index 2.
                    calStart.Set(recording.DateTime.Year, recording.DateTime.Month -1, recording.DateTime.Day, 0, 0, 0);

                    // This is read before calEnd is set because calEnd is the same Calendar
                    // object, and setting it overwrites this moment.
                    var startDate = calStart.TimeInMillis;

                    var calEnd = calStart;
                    calEnd.Set(recording.DateTime.Year, recording.DateTime.Month -1, recording.DateTime.Day,23, 59, 59);
                    var endDate = calEnd.TimeInMillis;
                    
                    var dayEvent = new Event(string.Empty, startDate, endDate);

                    events.Add(dayEvent);
                    if(startDate > latestDate)
                        latestDate = startDate;
                }

                container.CalendarView.EventAdapter.Events = events;

                if (latestDate != -1L)
                {
                    var selected = new List<Java.Lang.Long>();
                    selected.Add(new Java.Lang.Long(latestDate));
                    container.CalendarView.SelectedDates = selected;
                }
            }
        }
    }
}
