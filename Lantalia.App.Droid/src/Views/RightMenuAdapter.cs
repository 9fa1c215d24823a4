/*
 * Flattens the grouped activity feed into a single list in which each group's key string comes
 * just before that group's items, and exposes section lookups so the list can fast-scroll.
 * SetItemsSource builds the flat list, the start position of each section, the section of each
 * position and the header labels as Java strings. GetBindableView chooses the header layout for
 * string rows and the item layout for the rest, then applies fonts to the text views in each.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    class RightMenuAdapter : MvxAdapter, ISectionIndexer
    {
        /// <summary>
        /// Header labels cut to at most 10 characters and wrapped as Java strings, as
        /// ISectionIndexer returns them.
        /// </summary>
        private Object[] _sectionHeaders;
        /// <summary>
        /// Flat list position of each section's header row, indexed by section.
        /// </summary>
        private List<int> _sectionLookup;
        /// <summary>
        /// Section index for every flat position, with header rows included.
        /// </summary>
        private List<int> _reverseSectionLookup;

        public RightMenuAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        #region ISectionIndexer Methods

        /// <summary>
        /// Returns 0 before any groups were set; after that the section is looked up in the list
        /// directly, so it must be below the number of groups.
        /// </summary>
        public int GetPositionForSection(int section)
        {
            if (_sectionLookup == null)
            {
                return 0;
            }
            return _sectionLookup[section];
        }

        /// <summary>
        /// As with sections, returns 0 before groups are set; otherwise the position must lie
        /// within the flattened list.
        /// </summary>
        public int GetSectionForPosition(int position)
        {
            if (_reverseSectionLookup == null)
            {
                return 0;
            }
            return _reverseSectionLookup[position];
        }

        public Object[] GetSections()
        {
            return _sectionHeaders;
        }

        #endregion

        protected override void SetItemsSource(System.Collections.IEnumerable value)
        {
            // Anything that is not a sequence of SectionGroup, null included, clears the lookups
            // and binds an empty list.
            var sections = value as IEnumerable<ActivityFeedMenuViewModel.SectionGroup>;

            if (sections == null)
            {
                _sectionHeaders = null;
                _sectionLookup = null;
                _reverseSectionLookup = null;

                base.SetItemsSource(new List<ActivityFeedMenuViewModel.SectionGroup>());
                return;
            }

            var list = new List<object>();

            _sectionLookup = new List<int>();
            _reverseSectionLookup = new List<int>();

            var headers = new List<string>();

            var sectionIndex = 0;

            foreach (var section in sections)
            {
                // Example: groups A with 2 items and B with 1 give list [A, a1, a2, B, b1],
                // _sectionLookup [0, 3] and _reverseSectionLookup [0, 0, 0, 1, 1].
                _sectionLookup.Add(list.Count);

                var header = section.Key;
                headers.Add(header);

                // The <= makes the loop run Count + 1 times: once for the header row and once for
                // each item.
                for (var i = 0; i <= section.Count; i++)
                {
                    _reverseSectionLookup.Add(sectionIndex);
                }

                list.Add(header);
                list.AddRange(section.Select(x => x));

                sectionIndex++;
            }
    
            // A header longer than 10 characters keeps only its first 10 characters; shorter ones
            // stay as they are.
            _sectionHeaders = CreateJavaStringArray(headers.Select(x => x.Length > 10 ? x.Substring(0, 10) : x).ToList());

            base.SetItemsSource(list);
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            // Header rows are the group key strings added in SetItemsSource; all other rows are
            // group items.
            if(source is string)
            {
                return GetBindableHeaderView(convertView, source, templateId);
            }

            return GetBindableItemView(convertView, source, templateId);
        }

        /// <summary>
        /// Creates the view through the base adapter with the given template.
        /// </summary>
        /// <param name="convertView"></param>
        /// <param name="source"></param>
        /// <param name="templateId"></param>
        /// <returns></returns>
        protected View GetBaseBindableView(View convertView, object source, int templateId)
        {
            return base.GetBindableView(convertView, source, templateId);
        }

        protected View GetBindableHeaderView(View convertView, object source, int templateId)
        {
            // The templateId passed in is ignored, and the fixed header layout is used instead.
            var view = GetBaseBindableView(convertView, source, Resource.Layout.message_feed_header_list_item_phone);

            var headerText = view.FindViewById<TextView>(Resource.Id.message_feed_header_list_item_text);

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(headerText, fontService.SemiBoldFont);

            return view;
        }

        protected View GetBindableItemView(View convertView, object source, int templateId)
        {
            // Item rows always use the fixed item layout, whatever templateId was passed in.
            var view = GetBaseBindableView(convertView, source, Resource.Layout.message_feed_item_list_item_phone);

            var titleText = view.FindViewById<TextView>(Resource.Id.message_feed_item_title);
            var actionText = view.FindViewById<TextView>(Resource.Id.message_feed_item_action);

            var historicalTemperatureText = view.FindViewById<TextView>(Resource.Id.message_feed_item_historical_temperature);
            var zoneTemperatureText = view.FindViewById<TextView>(Resource.Id.message_feed_item_zone_temperature);

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(titleText, fontService.SemiBoldFont);
            fontService.SetFont(actionText, fontService.RegularFont);

            fontService.SetFont(historicalTemperatureText, fontService.SemiBoldFont);
            fontService.SetFont(zoneTemperatureText, fontService.RegularFont);


            return view;
        }

        /// <summary>
        /// Object here is Java.Lang.Object, so each string is wrapped in a Java.Lang.String; a null
        /// list gives null.
        /// </summary>
        private static Object[] CreateJavaStringArray(List<string> inputList)
        {
            if (inputList == null)
            {
                return null;
            }

            Object[] javaStrings = new Object[inputList.Count];
            for (int i = 0; i < inputList.Count; i++)
            {
                javaStrings[i] = new Java.Lang.String(inputList[i]);
            }

            return javaStrings;
        }
    }
}
