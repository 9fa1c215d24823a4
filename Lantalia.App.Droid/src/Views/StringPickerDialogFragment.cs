/*
 * A dialog that picks one string from StringPickerViewModel with a number picker. The save button,
 * a back key release and a cancel each write the picker's index to SelectedIndex and then run
 * DoneButtonClicked. Every way out of the dialog therefore commits the current choice.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using Lantalia.App.Core.ViewModels;
using static MvvmCross.Binding.Droid.BindingContext.MvxBindingContextOwnerExtensions;

namespace Lantalia.App.Droid.Views
{
    public class StringPickerDialogFragment : MvxDialogFragment
    {
        private readonly Context _context;
        private NumberPicker _numberPicker;
        private Button _saveButton;

        public new StringPickerViewModel ViewModel
        {
            get => base.ViewModel as StringPickerViewModel;
            set => base.ViewModel = value;
        }

        /// <summary>
        /// Used by Android when recreating the fragment; the dialog then uses the activity as its
        /// context.
        /// </summary>
        public StringPickerDialogFragment() : this(null)
        {
        }

        public StringPickerDialogFragment(Context context)
        {
            _context = context;
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // The binding context must be set before BindingInflate.
            EnsureBindingContextSet(savedState);

            var view = this.BindingInflate(Resource.Layout.dialog_string_picker, null);

            Dialog dialog = new Dialog(_context ?? Activity);
            dialog.SetTitle(ViewModel.Title);
            dialog.SetContentView(view);

            _numberPicker = view.FindViewById<NumberPicker>(Resource.Id.string_picker_dialog);
            _saveButton = view.FindViewById<Button>(Resource.Id.saveButton);

            _saveButton.Click += saveButton_Click;

            _numberPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;
            // The range covers exactly the strings: three strings give 0 to 2.
            _numberPicker.MaxValue = ViewModel.Strings.Count() - 1;
            _numberPicker.MinValue = 0;
            _numberPicker.SetDisplayedValues(ViewModel.Strings);
            _numberPicker.WrapSelectorWheel = ViewModel.WrapSelectorWheel;
            // Set after the range and values, so SelectedIndex is applied to the final range.
            _numberPicker.Value = ViewModel.SelectedIndex;

            dialog.KeyPress += dialog_KeyPress;
            // Touching outside cancels the dialog, which through OnCancel still saves the
            // selection.
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            UpdateValueAndClickDoneButton();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            UpdateValueAndClickDoneButton();
        }

        private void dialog_KeyPress(object sender, DialogKeyEventArgs e)
        {
            // Only the key release counts, so one back press commits once, not on both down and
            // up.
            if (e.KeyCode == Keycode.Back && e.Event.Action == KeyEventActions.Up)
            {
                UpdateValueAndClickDoneButton();
            }
        }

        private void UpdateValueAndClickDoneButton()
        {
            ViewModel.SelectedIndex = _numberPicker.Value;
            ViewModel.DoneButtonClicked.Execute();
        }
    }
}
