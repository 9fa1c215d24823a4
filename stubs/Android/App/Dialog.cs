// Stands in for Android.App's dialogs of Mono.Android (Dialog, AlertDialog, ProgressDialog,
// TimePickerDialog): nothing is drawn. A dialog keeps its title, message, views and buttons and
// goes through its lifecycle when shown and dismissed; a button's PerformClick runs its handler
// and dismisses the dialog, as a tap would; a key can be pressed on it.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) => Which = which;

        public int Which { get; }
    }

    public class DialogKeyEventArgs : EventArgs
    {
        public DialogKeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
        {
            Handled = handled;
            KeyCode = keyCode;
            Event = e;
        }

        public bool Handled { get; set; }
        public Keycode KeyCode { get; }
        public KeyEvent Event { get; }
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        readonly ViewTree views = new ViewTree();
        bool created;

        public Dialog(Context context)
        {
            Context = context;
        }

        /// <summary>
        /// The theme resource id is ignored in this stub; Android applies it to the dialog's
        /// window.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context)
        {
        }

        protected Dialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        public Window Window { get; } = new Window();

        public bool IsShowing { get; private set; }

        /// <summary>The dialogs showing now, latest last.</summary>
        public static List<Dialog> Showing { get; } = new List<Dialog>();

        public string Title { get; private set; }

        public View ContentView { get; private set; }

        public bool CanceledOnTouchOutside { get; private set; }

        public event EventHandler<DialogKeyEventArgs> KeyPress;
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;

        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById(id) as T ?? views.Find<T>(Context, id);

        public virtual void SetTitle(string title) => Title = title;

        public void SetContentView(View view) => ContentView = view;

        public void AddContentView(View view, ViewGroup.LayoutParams @params)
        {
            view.LayoutParameters = @params;
            if (ContentView is ViewGroup group)
                group.AddView(view);
            else
                ContentView ??= view;
        }

        public void SetCanceledOnTouchOutside(bool cancel) => CanceledOnTouchOutside = cancel;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        public virtual void Show()
        {
            if (IsShowing)
                return;
            if (!created)
            {
                created = true;
                OnCreate(null);
            }
            IsShowing = true;
            lock (Showing)
                Showing.Add(this);
            OnStart();
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            lock (Showing)
                Showing.Remove(this);
            OnStop();
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        /// <summary>A key pressed while the dialog shows; an unhandled Back cancels it.</summary>
        public bool DispatchKeyEvent(KeyEvent e)
        {
            var args = new DialogKeyEventArgs(false, e.KeyCode, e);
            KeyPress?.Invoke(this, args);
            // Back cancels here even when an AlertDialog's Cancelable is false, unlike Android,
            // where a non-cancelable dialog ignores Back.
            if (!args.Handled && e.KeyCode == Keycode.Back && e.Action == KeyEventActions.Up)
                Cancel();
            return args.Handled;
        }
    }

    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
        public const int ButtonNeutral = -3;

        readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();

        protected AlertDialog(Context context) : base(context)
        {
        }

        protected AlertDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string Message { get; private set; }

        public bool Cancelable { get; private set; } = true;

        public View View { get; private set; }

        public virtual void SetView(View view) => View = view;

        public void SetMessage(string message) => Message = message;

        /// <summary>The button for ButtonPositive, ButtonNegative or ButtonNeutral, or null.</summary>
        public Button GetButton(int whichButton) => buttons.TryGetValue(whichButton, out var button) ? button : null;

        /// <summary>
        /// The button exists as soon as it is set, so GetButton finds it before Show; on Android,
        /// GetButton gives null until the dialog has been created.
        /// </summary>
        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var button = new Button(Context) { Text = text };
            button.Click += (s, e) =>
            {
                handler?.Invoke(this, new DialogClickEventArgs(whichButton));
                Dismiss();
            };
            buttons[whichButton] = button;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly List<Action<AlertDialog>> steps = new List<Action<AlertDialog>>();

            public Builder(Context context) => this.context = context;

            public Builder SetTitle(string title) => Step(d => d.SetTitle(title));

            public Builder SetMessage(string message) => Step(d => d.Message = message);

            public Builder SetView(View view) => Step(d => d.SetView(view));

            public Builder SetCancelable(bool cancelable) => Step(d => d.Cancelable = cancelable);

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton(ButtonPositive, text, handler));

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton(ButtonNegative, text, handler));

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton(ButtonNeutral, text, handler));

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(context);
                steps.ForEach(step => step(dialog));
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }

            Builder Step(Action<AlertDialog> step)
            {
                steps.Add(step);
                return this;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }

        public bool Indeterminate { get; set; }

        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var dialog = new ProgressDialog(context) { Indeterminate = indeterminate };
            dialog.SetTitle(title);
            dialog.SetMessage(message);
            dialog.Show();
            return dialog;
        }
    }

    /// <summary>A time picker in a dialog: its positive button reports the picked time.</summary>
    public class TimePickerDialog : AlertDialog, TimePicker.IOnTimeChangedListener
    {
        public class TimeSetEventArgs : EventArgs
        {
            public TimeSetEventArgs(int hourOfDay, int minute)
            {
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public int HourOfDay { get; }
            public int Minute { get; }
        }

        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView)
            : base(context)
        {
            TimePicker = new TimePicker(context);
            TimePicker.SetIs24HourView(new Java.Lang.Boolean(is24HourView));
            TimePicker.Hour = hourOfDay;
            TimePicker.Minute = minute;
            TimePicker.SetOnTimeChangedListener(this);
            SetView(TimePicker);
            // The button texts are fixed English words here; Android takes them from its own
            // localized string resources.
            SetButton(ButtonPositive, "OK", (s, e) => callBack?.Invoke(this, new TimeSetEventArgs(TimePicker.Hour, TimePicker.Minute)));
            SetButton(ButtonNegative, "Cancel", null);
        }

        protected TimePickerDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public TimePicker TimePicker { get; }

        public virtual void OnTimeChanged(TimePicker view, int hourOfDay, int minute)
        {
        }

        public void UpdateTime(int hourOfDay, int minuteOfHour)
        {
            TimePicker.Hour = hourOfDay;
            TimePicker.Minute = minuteOfHour;
        }
    }
}
