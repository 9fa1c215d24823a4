/*
 * One selectable duration row. Value is the duration it stands for, Title is its display text, and
 * IsCurrent raises a change notification so the row's selected mark updates.
 */
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Core.ViewModels {
	public class SettingsDurationEntry : MvxViewModel
	{
		public SettingsDurationEntry(int value)
		{
			Value = value;
		}

		public int Value { get; set; }
		public string Title { get; set; }

		private bool _isCurrent;
		public bool IsCurrent
		{
			get { return _isCurrent; }
			set
			{
				_isCurrent = value;
				RaisePropertyChanged(() => IsCurrent);
			}
		}
	}
}
