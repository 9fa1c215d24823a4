/*
 * Holds methods that subscribe to events and read or write properties on common Android widgets,
 * collections and commands. The point is the static references themselves: binding finds these
 * members by name through reflection, and a linker that strips members it sees no reference to
 * could otherwise remove them.
 */
using System;
using System.Collections.Specialized;
using Android.Widget;

namespace Lantalia.App.Droid
{
	public class LinkerPleaseInclude
	{
		public void Include(Button button)
		{
			// Appending an empty string leaves the text as it was, but the line still reads and
			// writes Text.
			button.Click += (s, e) => { button.Text = button.Text + ""; };
		}

		public void Include(CheckBox checkBox)
		{
			checkBox.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) =>
			{
				checkBox.Checked = !checkBox.Checked;
			};
		}

		public void Include(Android.Views.View view)
		{
			view.Click += (s, e) => { view.ContentDescription = view.ContentDescription + ""; };
			view.Alpha = view.Alpha + 1;
			view.Background = view.Background;
		}

		public void Include(TextView text)
		{
			text.AfterTextChanged += (sender, args) =>
			{
				text.Text = "" + text.Text;
			};
			text.Hint = "" + text.Hint;
			text.Click += (s, e) => { text.Text = text.Text + ""; };
			text.LongClick += (s, e) => { text.Text = text.Text + ""; };
		}

		public void Include(CompoundButton cb)
		{
			cb.CheckedChange += (sender, args) =>
			{
				cb.Checked = !cb.Checked;
			};
		}

		public void Include(SeekBar sb)
		{
			sb.ProgressChanged += (sender, args) =>
			{
				sb.Progress = sb.Progress + 1;
			};
		}

		public void Include(INotifyCollectionChanged changed)
		{
			changed.CollectionChanged += (s, e) =>
			{
				// The interpolated string reads each event-args property only so that their
				// getters are referenced, and the result is thrown away.
				var test = $"{e.Action}{e.NewItems}{e.NewStartingIndex}{e.OldItems}{e.OldStartingIndex}";
			};
		}

		public void Include(System.Windows.Input.ICommand command)
		{
			command.CanExecuteChanged += (s, e) =>
			{
				// Calling CanExecute and Execute next to CanExecuteChanged references every
				// ICommand member a binding uses.
				if (command.CanExecute(null))
				{
					command.Execute(null);
				}
			};
		}
	}
}
