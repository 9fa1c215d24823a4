/*
 * Shows and hides an indeterminate progress dialog through one boolean property, so a binding can
 * switch it on and off. No separate flag is kept: the dialog reference is the state, and a
 * non-null dialog means it is showing.
 */
using Android.App;
using Android.Content;

namespace Lantalia.App.Droid.Controls
{
    using Jallavik.Localisation;

    public class BindableProgress
    {
        private readonly Context _context;
        private ProgressDialog _dialog;
        private readonly string _messageText = "GenericLoadingMessage";

        public BindableProgress(Context context)
        {
            _context = context;
        }

        public BindableProgress(Context context, string messageText)
        {
            _context = context;
            _messageText = messageText;
        }

        public bool Visible
        {
            get { return (_dialog == null) == false; }
            set
            {
                // A set that matches the current state does nothing, so setting true twice never
                // opens a second dialog.
                if (Visible == value)
                {
                    return;
                }                

                if (_dialog == null)
                {
                    // The dialog has an empty title, and the stored message goes through Local()
                    // each time it opens.
                    _dialog = ProgressDialog.Show(_context, string.Empty, _messageText.Local(), true);
                }
                else
                {
                    _dialog.Dismiss();
                    _dialog = null;
                }
            }
        }
    }
}
