/*
 * Wraps an integer setting and turns it into localised text, which Description returns as well.
 * IsCurrent raises a change notification so that a list can highlight the selected entry.
 */
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using System.Linq.Expressions;
using Lantalia.App.Core.Helpers;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// Provides a model representing a Duration, which knows how to output
    /// itself sensibly
    /// </summary>
    public class SettingsDraggableEntry : MvxViewModel
    {
        public SettingsDraggableEntry(int value)
        {
            Value = value;
        }

        public int Value { get; set; }

        public string Title { get; set; }

        public string Description { get { return ToString(); } }

        /// <summary>
        /// -1 and 0 map to fixed strings, and 1 uses the singular helper. Every other value goes to
        /// the plural helper, including negatives below -1: for example, 3 becomes
        /// StringUtils.GetHours(3).
        /// </summary>
        public override string ToString()
        {           
            if (Value == -1)
            {
                // Loksett Timer desabled
                return "LostCommunicationNotificationDontNotify".Local();
            }
            else if (Value == 0)
            {
                // Loksett Immediatley
                return "LostCommunicationNotificationImmediatley".Local();
            }
            else if (Value == 1)
            {
                // For 1 Hour, use a plural for 0 or >= 2 hours
                return StringUtils.GetHour(1);
            }
            else
            {
                return StringUtils.GetHours(Value);
            }
        }

        private bool _isCurrent;
        public bool IsCurrent
        {
            get
            {
                return _isCurrent;
            }
            set
            {
                _isCurrent = value;
                RaisePropertyChanged(() => IsCurrent);
            }
        }
    }
}
