/*
 * Defines a view model that holds a list of activity-feed entries grouped into sections. Each
 * section is a list of item view models labelled by a string key. Replacing the whole list raises
 * a property change; changes made inside an existing list raise none.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Core.ViewModels
{
    public class ActivityFeedMenuViewModel : MvxViewModel
    {
        #region Properties Accessors

        private List<SectionGroup> _groupedList = new List<SectionGroup>();
        public List<SectionGroup> GroupedList
        {
            get
            {
                return _groupedList;
            }
            set
            {
                SetProperty(ref _groupedList, value);
            }
        }

        #endregion

        #region Class declaration

        /// <summary>
        /// A section is itself the list of its items, so a grouped list control can bind to it
        /// directly and read the heading from Key. The constructor copies the given items into the
        /// section.
        /// </summary>
        public class SectionGroup : List<ActivityFeedItemViewModel>
        {
            public string Key { get; set; }

            public SectionGroup(string key, List<ActivityFeedItemViewModel> items)
                : base(items)
            {
                Key = key;
            }
        }

        #endregion

        public ActivityFeedMenuViewModel()
        {
        }
    }
}
