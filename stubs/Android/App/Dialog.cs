// Stands in for Android.App.Dialog and AlertDialog of Mono.Android: nothing is drawn. A dialog
// keeps its title, message, views and buttons; a button's PerformClick runs its handler and
// dismisses the dialog, as a tap would.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        readonly ViewTree views = new ViewTree();

        public Dialog(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        public T FindViewById<T>(int id) where T : View => views.Find<T>(Context, id);

        public virtual void Show() => IsShowing = true;

        public virtual void Dismiss() => IsShowing = false;
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) => Which = which;

        public int Which { get; }
    }

    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
        public const int ButtonNeutral = -3;

        readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();

        AlertDialog(Context context) : base(context)
        {
        }

        public string Title { get; private set; }

        public string Message { get; private set; }

        public bool Cancelable { get; private set; } = true;

        /// <summary>The button for ButtonPositive, ButtonNegative or ButtonNeutral, or null.</summary>
        public Button GetButton(int whichButton) => buttons.TryGetValue(whichButton, out var button) ? button : null;

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly List<Action<AlertDialog>> steps = new List<Action<AlertDialog>>();

            public Builder(Context context) => this.context = context;

            public Builder SetTitle(string title) => Step(d => d.Title = title);

            public Builder SetMessage(string message) => Step(d => d.Message = message);

            public Builder SetCancelable(bool cancelable) => Step(d => d.Cancelable = cancelable);

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(ButtonPositive, text, handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(ButtonNegative, text, handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(ButtonNeutral, text, handler);

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(context);
                steps.ForEach(step => step(dialog));
                return dialog;
            }

            Builder SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                return Step(d =>
                {
                    var button = new Button(context) { Text = text };
                    button.Click += (s, e) =>
                    {
                        handler?.Invoke(d, new DialogClickEventArgs(which));
                        d.Dismiss();
                    };
                    d.buttons[which] = button;
                });
            }

            Builder Step(Action<AlertDialog> step)
            {
                steps.Add(step);
                return this;
            }
        }
    }
}
