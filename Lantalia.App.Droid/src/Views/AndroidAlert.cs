/*
 * Shows Android alert dialogs for IEditAlert. Each public call first stores a host activity,
 * either the main activity or the current top one. A shared builder then adds buttons according to
 * the popup type. The edit variant also prepares a filtered single-line text box and keeps its
 * starting text and an index, which the OK handler publishes in a messenger message. Other buttons
 * open configured links, publish messages or simply close the dialog. Each call overwrites the
 * fields, so values from one dialog stay until the next call.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Lantalia.App.Droid.Services;
using Java.Lang;
using ExternalConfigurations;
using Jallavik.Localisation;


namespace Lantalia.App.Droid.Views
{

#pragma warning disable CS0618 // Type or member is obsolete
    class AndroidAlert : IEditAlert
    {
        /// <summary>
        /// Set by each public call before ShowAlertImpl reads it. OpenLink uses it again later,
        /// when a button is tapped.
        /// </summary>
        Activity _parentActivity;
        /// <summary>
        /// Only ShowEditAlert creates this text box. The TextEdit dialog shows it and the save
        /// handler reads it.
        /// </summary>
        EditText _editText;
        /// <summary>
        /// The text passed to ShowEditAlert. It is sent unchanged alongside the edited text in the
        /// save message.
        /// </summary>
        string _orginalString;
        /// <summary>
        /// Caller-supplied index, passed through untouched to the save message.
        /// </summary>
        string _index;

        /// <summary>
        /// Uses the main activity for AlertDialogMainActivity and the current top activity for
        /// every other type. Throws MvxException if the needed one is not registered with Mvx.
        /// </summary>
        public void ShowAlert(string title, string msg, AlertPopupType type)
        {
            if (type == AlertPopupType.AlertDialogMainActivity)
            {
                if (!Mvx.CanResolve<IMvxAndroidMainActivity>())
                {
                    throw new MvvmCross.Platform.Exceptions.MvxException("Cannot get main activity");
                }

                var mainActivity = Mvx.Resolve<IMvxAndroidMainActivity>();
                _parentActivity = mainActivity.Activity;
            }
            else
            {
                if (!Mvx.CanResolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>())
                {
                    throw new MvvmCross.Platform.Exceptions.MvxException("Cannot get top activity");
                }

                var currentTopActivity = Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>();
                _parentActivity = currentTopActivity.Activity;
            }
            ShowAlertImpl(title, msg, type);
        }

        /// <summary>
        /// Chooses the activity the same way as ShowAlert, then builds the text box before the
        /// dialog is shown.
        /// </summary>
        public void ShowEditAlert(string title, string msg, AlertPopupType type, string inputText = "", string index = "0")
        {

            if (type == AlertPopupType.AlertDialogMainActivity)
            {
                if (!Mvx.CanResolve<IMvxAndroidMainActivity>())
                {
                    throw new MvvmCross.Platform.Exceptions.MvxException("Cannot get main activity");
                }

                var mainActivity = Mvx.Resolve<IMvxAndroidMainActivity>();
                _parentActivity = mainActivity.Activity;
            }
            else
            {
                if (!Mvx.CanResolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>())
                {
                    throw new MvvmCross.Platform.Exceptions.MvxException("Cannot get top activity");
                }

                var currentTopActivity = Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>();
                _parentActivity = currentTopActivity.Activity;
            }
            _index = index;
            _editText = new EditText(_parentActivity.BaseContext);
            _editText.SetBackgroundColor(Color.White);
            _editText.SetTextColor(Color.Black);
            _editText.SetSingleLine(true);
            // Two filters run on each edit: a length cap from SharedConfig.ZoneNameCharacterLimit,
            // and the character whitelist, which rejects unsupported input and shows an alert.
            _editText.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(SharedConfig.ZoneNameCharacterLimit), new AlphaNumericWhiteSpacePunctuationFilter() });
            _editText.Text = inputText;
            _editText.SetCursorVisible(true);
            // Puts the cursor after the starting text, so "Kitchen" places it at index 7.
            _editText.SetSelection(_editText.Text.Length);
            _orginalString = inputText;
            ShowAlertImpl(title, msg, type);
        }
        /// <summary>
        /// The dialog is built inside RunOnUiThread because Android views must be created and shown
        /// on the UI thread. The null check first stops an activity that resolved to null.
        /// </summary>
        void ShowAlertImpl(string title, string msg, AlertPopupType type)
        {
            string ok = LocalStrings.GenericOK;
            string cancel = LocalStrings.GenericCANCEL;

            if (_parentActivity == null)
            {
                throw new MvvmCross.Platform.Exceptions.MvxException("Cannot get activity for alert dialog");

            }
            _parentActivity.RunOnUiThread(() =>
            {

                var builder = new AlertDialog.Builder(_parentActivity);
                // Both are localisation keys; a text already built comes back unchanged.
                builder.SetTitle(title.Local());
                if (!string.IsNullOrEmpty(msg))
                {
                    builder.SetMessage(msg.Local());
                }
                // Every other type gets an OK that closes the dialog.
                switch (type)
                {
                    case AlertPopupType.AlertDialogMainActivity:
                    default:
                        builder.SetPositiveButton(ok, OkClicked);
                        break;
                    case AlertPopupType.OKCancelForgottenPassword:
                        // OpenLink starts an ACTION_VIEW intent, so whichever app handles the link
                        // opens it.
                        builder.SetPositiveButton(ok, (s, e) => OpenLink(SharedConfig.Instance.ForgottenPasswordLink));
                        builder.SetNegativeButton(cancel, CancelClicked);
                        break;
                    case AlertPopupType.OKCreateAccount:
                        builder.SetPositiveButton(ok, (s, e) => OpenLink(SharedConfig.Instance.CreateAccountLink));
                        break;
                    case AlertPopupType.OKCancelSupportLink:
                    // The support-link and settings popups share this branch, and both open the
                    // web portal link.
                    case AlertPopupType.OKCancelSettings:
                        builder.SetPositiveButton(ok, (s, e) => OpenLink(SharedConfig.Instance.WebPortalLink));
                        builder.SetNegativeButton(cancel, CancelClicked);
                        break;
                    case AlertPopupType.OKCancelScheduleEdit:
                        // Discards the edits: the schedule closes as it does when nothing was changed.
                        builder.SetPositiveButton(ok, (s, e) => Mvx.Resolve<IMvxMessenger>().Publish(new CloseViewMessage(this, true)));
                        builder.SetNegativeButton(cancel, CancelClicked);
                        break;
                    case AlertPopupType.YesNoCancelVacationModeText:
                        // Yes publishes a vacation-mode cancel message, while No only closes the
                        // dialog.
                        builder.SetPositiveButton(LocalStrings.GenericYes, (s, e) => Mvx.Resolve<IMvxMessenger>().Publish(new VacationModeMessages.VacationModeCancelMessage(this)));
                        builder.SetNegativeButton(LocalStrings.GenericNo, CancelClicked);
                        break;
                    case AlertPopupType.OKEulaRejected:
                        builder.SetPositiveButton(ok, (s, e) => Mvx.Resolve<IMvxMessenger>().Publish(new RejectedEulaMessage(this)));
                        break;
                    case AlertPopupType.TextEdit:
                        if (_editText != null)
                            builder.SetView(_editText);
                        builder.SetPositiveButton(ok, OKSaveTextClicked);
                        builder.SetNegativeButton(cancel, CancelClicked);
                        break;
                }

                // create an alert dialog
                AlertDialog alert = builder.Create();
                if (type == AlertPopupType.TextEdit)
                {
                    // Asks for the soft keyboard as soon as the dialog opens, so the user can type
                    // in the text box straight away.
                    alert.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
                }
                alert.Show();
            });
        }

        void OpenLink(string link)
        {
            _parentActivity.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(link)));
        }

        /// <summary>
        /// OkClicked and CancelClicked do the same thing: they cancel the dialog that sent the
        /// click.
        /// </summary>
        void OkClicked(object sender, DialogClickEventArgs e)
        {
            (sender as AlertDialog).Cancel();
        }
        void CancelClicked(object sender, DialogClickEventArgs e)
        {
            (sender as AlertDialog).Cancel();
        }

        /// <summary>
        /// Sends the edited text, the original text and the index together. Nothing here checks
        /// whether the text changed.
        /// </summary>
        void OKSaveTextClicked(object sender, DialogClickEventArgs e)
        {
            Mvx.Resolve<IMvxMessenger>().Publish<UpdateTextFromAlertMessage>(new UpdateTextFromAlertMessage(this, _editText.Text, _orginalString, _index));
        }
    }
}
