/*
 * Holds menu items grouped into sections for binding. Each SectionGroup is itself a list of items
 * carrying its section Key, and GroupedList holds the groups in order.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Core.ViewModels
{
    public class MenuViewModel : MvxViewModel
    {
        public MenuViewModel()
        {
        }

        public class SectionGroup : List<MenuItemViewModel>
        {
            /// <summary>
            /// The List base constructor copies the given items, so later changes to the passed
            /// list do not reach the group.
            /// </summary>
            public SectionGroup(string key, List<MenuItemViewModel> items) : base(items) {
                Key = key;
            }

            public string Key { get; set; }
        } 

        private List<SectionGroup> _groupedList = new List<SectionGroup>();
        public List<SectionGroup> GroupedList
        {
            get { return _groupedList; }
			// Only replacing the whole list raises a change notification; adding to the existing
			// list does not.
			set
			{
				_groupedList = value; 
				RaisePropertyChanged(()=> GroupedList);
			}
        }


    }
}
