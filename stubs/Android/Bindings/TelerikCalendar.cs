// Stands in for the Telerik UI for Xamarin.Android calendar (Com.Telerik.Widget.Calendar,
// .Decorations, .Events): nothing is drawn. The calendar keeps its dates, styling and events;
// setting the selected or displayed dates tells the listeners, as a tap or a swipe does.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Com.Telerik.Widget.Calendar.Decorations;
using Com.Telerik.Widget.Calendar.Events;

namespace Com.Telerik.Widget.Calendar
{
    public enum CalendarSelectionMode
    {
        None,
        Single,
        Multiple,
        Range
    }

    public class RadCalendarView : View
    {
        public interface IOnSelectedDatesChangedListener
        {
            void OnSelectedDatesChanged(SelectionContext context);
        }

        public interface IOnDisplayDateChangedListener
        {
            void OnDisplayDateChanged(long oldValue, long newValue);
        }

        public class SelectionContext : Java.Lang.Object
        {
            readonly IList<Java.Lang.Long> oldSelection, newSelection;

            public SelectionContext(IList<Java.Lang.Long> oldSelection, IList<Java.Lang.Long> newSelection)
            {
                this.oldSelection = oldSelection;
                this.newSelection = newSelection;
            }

            public IList<Java.Lang.Long> OldSelection() => oldSelection;

            public IList<Java.Lang.Long> NewSelection() => newSelection;
        }

        IList<Java.Lang.Long> selectedDates = new List<Java.Lang.Long>();
        IOnDisplayDateChangedListener displayDateChangedListener;
        long displayDate = Java.Lang.JavaSystem.CurrentTimeMillis();

        public RadCalendarView(Context context) : base(context)
        {
            EventAdapter = new EventAdapter(this);
        }

        /// <summary>
        /// The XML attributes are dropped here, so a calendar inflated from a layout starts with
        /// the defaults below. The real view reads its styling from those attributes.
        /// </summary>
        public RadCalendarView(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public bool ShowTitle { get; set; } = true;
        public bool ShowGridLines { get; set; } = true;
        public bool HorizontalScroll { get; set; }
        public CalendarSelectionMode SelectionMode { get; set; } = CalendarSelectionMode.Multiple;
        public long MinDate { get; set; }
        public long MaxDate { get; set; }
        public CellDecorator CellDecorator { get; set; }
        public EventAdapter EventAdapter { get; set; }
        public CalendarAdapter Adapter { get; } = new CalendarAdapter();
        public CalendarGestureManager GestureManager { get; } = new CalendarGestureManager();
        public IOnSelectedDatesChangedListener OnSelectedDatesChangedListener { get; set; }

        public void SetOnDisplayDateChangedListener(IOnDisplayDateChangedListener listener) => displayDateChangedListener = listener;

        public IList<Java.Lang.Long> SelectedDates
        {
            get => selectedDates;
            set
            {
                var old = selectedDates;
                selectedDates = value ?? new List<Java.Lang.Long>();
                OnSelectedDatesChangedListener?.OnSelectedDatesChanged(new SelectionContext(old, selectedDates));
            }
        }

        public long DisplayDate
        {
            get => displayDate;
            set
            {
                var old = displayDate;
                displayDate = value;
                if (old != value)
                    displayDateChangedListener?.OnDisplayDateChanged(old, value);
            }
        }
    }

    /// <summary>The calendar's styling, kept as set.</summary>
    public class CalendarAdapter : Java.Lang.Object
    {
        public int DateTextColor { get; private set; }
        public int DateTextColorDisabled { get; private set; }
        public int DateCellBackgroundColor { get; private set; }
        public int DateCellBackgroundColorDisabled { get; private set; }
        public float DayNameTextSize { get; set; }
        public int DayNameTextColor { get; set; }
        public Typeface DayNameTypeFace { get; set; }
        public int DayNameTextPosition { get; set; }
        public float DateTextSize { get; set; }
        public Typeface DateTypeFace { get; set; }
        public int DateTextPosition { get; set; }
        public int TodayCellSelectedTextColor { get; set; }
        public int TodayCellBorderColor { get; set; }
        public Typeface TodayCellTypeFace { get; set; }
        public int SelectedCellTextColor { get; set; }
        public Typeface SelectedCellTypeFace { get; set; }
        public int SelectedCellBackgroundColor { get; set; }

        public void SetDateTextColor(int enabledColor, int disabledColor)
        {
            DateTextColor = enabledColor;
            DateTextColorDisabled = disabledColor;
        }

        public void SetDateCellBackgroundColor(int enabledColor, int disabledColor)
        {
            DateCellBackgroundColor = enabledColor;
            DateCellBackgroundColorDisabled = disabledColor;
        }
    }

    /// <summary>Which gestures change the display mode, kept as set.</summary>
    public class CalendarGestureManager : Java.Lang.Object
    {
        public bool DoubleTapToChangeDisplayMode { get; private set; } = true;
        public bool PinchOpenToChangeDisplayMode { get; private set; } = true;
        public bool PinchCloseToChangeDisplayMode { get; private set; } = true;
        public bool SwipeUpToChangeDisplayMode { get; private set; } = true;
        public bool SwipeDownToChangeDisplayMode { get; private set; } = true;
        public bool TapToChangeDisplayMode { get; private set; } = true;

        public void SetDoubleTapToChangeDisplayMode(bool value) => DoubleTapToChangeDisplayMode = value;
        public void SetPinchOpenToChangeDisplayMode(bool value) => PinchOpenToChangeDisplayMode = value;
        public void SetPinchCloseToChangeDisplayMode(bool value) => PinchCloseToChangeDisplayMode = value;
        public void SetSwipeUpToChangeDisplayMode(bool value) => SwipeUpToChangeDisplayMode = value;
        public void SetSwipeDownToChangeDisplayMode(bool value) => SwipeDownToChangeDisplayMode = value;
        public void SetTapToChangeDisplayMode(bool value) => TapToChangeDisplayMode = value;
    }

    /// <summary>A cell of the calendar's grid, where decorations and events are rendered.</summary>
    public class CalendarCell : Java.Lang.Object
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int VirtualOffsetX { get; set; }
        public int VirtualOffsetY { get; set; }
        public string Text { get; set; }
        public Paint TextPaint { get; set; } = new Paint();

        public int VirtualLeft() => Left + VirtualOffsetX;
        public int VirtualTop() => Top + VirtualOffsetY;
        public int TextPositionX() => Left + Width / 2;
        public int TextPositionY() => Top + Height / 2;
    }

    public class CalendarDayCell : CalendarCell
    {
        public bool IsFromCurrentMonth { get; set; }
    }
}

namespace Com.Telerik.Widget.Calendar.Decorations
{
    public abstract class CellDecorator : Java.Lang.Object
    {
        protected CellDecorator(RadCalendarView owner) => Owner = owner;

        public RadCalendarView Owner { get; }

        protected abstract void RenderDecorationForCell(Canvas canvas, CalendarCell cell);
    }
}

namespace Com.Telerik.Widget.Calendar.Events
{
    public class Event : Java.Lang.Object
    {
        public Event(string title, long startDate, long endDate)
        {
            Title = title;
            StartDate = startDate;
            EndDate = endDate;
        }

        public string Title { get; }
        public long StartDate { get; }
        public long EndDate { get; }
    }

    public class EventAdapter : Java.Lang.Object
    {
        public EventAdapter(RadCalendarView owner) => Owner = owner;

        public RadCalendarView Owner { get; }

        public IList<Event> Events { get; set; } = new List<Event>();

        public EventRenderer Renderer { get; set; }
    }

    public abstract class EventRenderer : Java.Lang.Object
    {
        protected EventRenderer(Context context) => Context = context;

        public Context Context { get; }

        public abstract void RenderEvents(Canvas canvas, CalendarDayCell dayCell);
    }
}
