/*
 * Holds the display state for one row of the activity feed: message text, icon, time and formatted
 * time, and selection, highlight and end-of-list flags, each raising MvvmCross property-changed
 * notifications. HideIcon is derived from IsLoadingItem and IsLastItem, so a loading placeholder
 * or the final row shows no icon. The LogDataList constructor maps one server log entry onto a
 * row.
 */
using System;
using MvvmCross.Core.ViewModels;
using Obdalia.Api.Models.Panel.Response;

namespace Lantalia.App.Core.ViewModels
{
    public class ActivityFeedItemViewModel : MvxViewModel
	{
		private string _messageText;
		private string _iconName;
		private DateTime _messageTime;
		private string _messageTimeText;
		private bool _isSelected;
		private bool _isSelectable;
		private bool _isHighLighted;
		private bool _isLoadingItem;
		private bool _isLastItem;
		private bool _hideIcon;

		public string MessageText
		{
			get
			{
				return _messageText;
			}
			set
			{
				SetProperty(ref _messageText, value);
			}
		}		

		public String IconName
		{
			get
			{
				return _iconName;
			}
			set
			{
				SetProperty(ref _iconName, value);
			}
		}
		
		public DateTime MessageTime
		{
			get
			{
				return _messageTime;
			}
			set
			{
				SetProperty(ref _messageTime, value);
			}
		}

		public string MessageTimeText
		{
			get
			{
				return _messageTimeText;
			}
			set
			{
				SetProperty(ref _messageTimeText, value);
			}
		}

		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				SetProperty(ref _isSelected, value);
			}
		}

		public bool IsSelectable
		{
			get
			{
				return _isSelectable;
			}
			set
			{
				SetProperty(ref _isSelectable, value);
			}
		}

		public bool IsHighLighted
		{
			get
			{
				return _isHighLighted;
			}
			set
			{
				SetProperty(ref _isHighLighted, value);
			}
		}

		public bool IsLoadingItem
		{
			get
			{
				return _isLoadingItem;
			}
			set
			{
				// Assigns and raises unconditionally rather than through SetProperty, then
				// recomputes HideIcon.
				_isLoadingItem = value;
				RaisePropertyChanged(() => IsLoadingItem);
				UpdateIconVisibility();
			}
		}

		public bool IsLastItem
		{
			get => _isLastItem;
			set
			{
				_isLastItem = value;
				RaisePropertyChanged(() => IsLastItem);
				UpdateIconVisibility();
			}
		}

		/// <summary>
		/// HideIcon is true when either flag is set; for example IsLoadingItem true and IsLastItem
		/// false gives true. A later change to either flag overwrites any value assigned to
		/// HideIcon directly.
		/// </summary>
		private void UpdateIconVisibility()
        {
            HideIcon = IsLoadingItem || IsLastItem;
		}

		public bool HideIcon
		{
			get
			{
				return _hideIcon;
			}
			set
			{
				SetProperty(ref _hideIcon, value);
			}
		}

		#region Constructor

		public ActivityFeedItemViewModel()
		{
		}

		public ActivityFeedItemViewModel(LogDataList logModel)
        {
			MessageText = logModel.LogMessage;
			// DateTime.Parse uses the current culture and throws if LogTime is null or
			// unparseable.
			MessageTime = DateTime.Parse(logModel.LogTime);
			// The "/" in the pattern is the culture's date separator; under an invariant-style
			// culture, 5 March 2024 14:07:09 becomes "05/03/2024 | 14:07:09".
			MessageTimeText = DateTime.Parse(logModel.LogTime).ToString("dd/MM/yyyy | HH:mm:ss");
			IconName = logModel.IconName;
		}

		#endregion
	}
}
