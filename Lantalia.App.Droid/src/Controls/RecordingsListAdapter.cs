/*
 * Flattens a date-keyed dictionary of recordings into one list for an MvvmCross list view, putting
 * a date header string before each day's recordings, and answers Android's section-index queries
 * for fast scrolling. SetItemsSource builds the flat list and the lookup tables together, and the
 * section and date methods only read those tables, so they reflect the source set last. Header
 * rows are told apart from recordings by being strings, and that choice picks the header or the
 * item layout when a row is bound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.App.Droid.Services;
using Object = Java.Lang.Object;

namespace Lantalia.App.Droid.Controls
{
    public class RecordingsListAdapter : MvxAdapter, ISectionIndexer
    {
        /// <summary>
        /// Header labels shown by the fast-scroll indexer, one per section, held as Java strings.
        /// </summary>
        private Object[] _sectionHeaders;
        /// <summary>
        /// Maps the flat index of each header row to its date; the sorted keys let
        /// GetDateAtPosition find the header at or before a row.
        /// </summary>
        private SortedDictionary<int, DateTime> headerPositionDictionary;
        /// <summary>
        /// Section number to the flat index of that section's header row.
        /// </summary>
        private List<int> _sectionLookup;
        /// <summary>
        /// Flat row index to section number, with one entry for every row, header rows included.
        /// </summary>
        private List<int> _reverseSectionLookup;
        public RecordingsListAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        public int GetPositionForSection(int section)
        {
            if (_sectionLookup == null)
                return 0;

            return _sectionLookup[section];
        }

        public int GetSectionForPosition(int position)
        {
            if (_reverseSectionLookup == null)
                return 0;

            return _reverseSectionLookup[position];
        }

        public Object[] GetSections()
        {
            return _sectionHeaders;
        }

        public int GetDatePosition(DateTime dateTime)
        {
            if (headerPositionDictionary == null)
                return 0;

            // Only the calendar day is compared, so any time of day on a header's date matches;
            // the header's row index is returned, or -1 when no section has that day.
            foreach (var kvp in headerPositionDictionary)
            {
                if (dateTime.Year == kvp.Value.Year && dateTime.Month == kvp.Value.Month && dateTime.Day == kvp.Value.Day)                
                    return kvp.Key;
            }

            return -1;
        }

        public DateTime GetDateAtPosition(int position)
        {
            // Walks the headers in ascending order and keeps the last one at or before the
            // position, so a recording row resolves to its own day's header. Example: with headers
            // at 0 and 4, position 5 gives 4.
            int previousPosition = 0;
            foreach (var kvp in headerPositionDictionary)
            {
                if (position < kvp.Key)
                {
                   break;
                }
                previousPosition = kvp.Key;
            }

            headerPositionDictionary.TryGetValue(previousPosition, out var date);
            return date;
        }

        protected override void SetItemsSource(IEnumerable list)
        {
            // Any source other than this dictionary type clears the section tables and empties the
            // list.
            var sectionedItems = list as SortedDictionary<DateTime, List<RecordingViewModel>>;
            if (sectionedItems == null)
            {
                _sectionHeaders = null;
                _sectionLookup = null;
                _reverseSectionLookup = null;
                base.SetItemsSource(null);
            }
            else
            {
                var items = new List<object>();
                _sectionLookup = new List<int>();
                _reverseSectionLookup = new List<int>();
                var headerList = new List<string>();
                headerPositionDictionary = new SortedDictionary<int, DateTime>();
                var sectionCount = 0;
                // SortedDictionary enumerates its keys in ascending date order, so sections run
                // from the earliest day to the latest.
                foreach (var section in sectionedItems.Keys)
                {
                    sectionedItems.TryGetValue(section, out var value);
                    _sectionLookup.Add(items.Count);
                    var dateHeader = GetGroupHeader(section);
                    // The count of _reverseSectionLookup equals items.Count at this point, since
                    // both grow by one per row, so the key is the header's flat index.
                    headerPositionDictionary.Add(_reverseSectionLookup.Count(), section);
                    headerList.Add(dateHeader);
                    // Runs value.Count + 1 times: one entry for the header row and one per
                    // recording. Example: sections of 3 and 2 recordings give items [H, a, b, c,
                    // H, d, e], _sectionLookup [0, 4] and _reverseSectionLookup [0, 0, 0, 0, 1, 1,
                    // 1].
                    for (var i = 0; i <= value.Count; i++)
                    {
                        _reverseSectionLookup.Add(sectionCount);
                    }

                    items.Add(dateHeader);
                    items.AddRange(value);
                    sectionCount++;
                }

                // Labels longer than 10 characters are cut to their first 10 for the indexer.
                _sectionHeaders = CreateJavaStringArray(headerList.Select(x => x.Length > 10 ? x.Substring(0, 10) : x).ToList());
                base.SetItemsSource(items);
            }
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            // Header rows are the only string items, so a string source picks the header layout;
            // neither path uses templateId.
            if (source is string)
                return GetBindableHeaderView(convertView, source, templateId);

            return GetBindableItemView(convertView, source, templateId);
        }

        protected View GetBaseBindableView(View convertView, object source, int templateId)
        {
            return base.GetBindableView(convertView, source, templateId);
        }

        protected View GetBindableHeaderView(View convertView, object source, int templateId)
        {
            var view = GetBaseBindableView(convertView, source, Resource.Layout.adapter_security_recording_header);
            var titleTextView = view.FindViewById<TextView>(Resource.Id.header_title);
            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(titleTextView, fontService.SemiBoldFont);
            return view;
        }

        protected View GetBindableItemView(View convertView, object source, int templateId)
        {
            var view = GetBaseBindableView(convertView, source, Resource.Layout.adapter_security_recording_item);
            var titleTextView = view.FindViewById<TextView>(Resource.Id.captured_alert_title);
            var nameTextView = view.FindViewById<TextView>(Resource.Id.captured_by_name);
            var dateTextView = view.FindViewById<TextView>(Resource.Id.captured_at_date);
            var summaryTextView = view.FindViewById<TextView>(Resource.Id.captured_alert_summary);
            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(titleTextView, fontService.SemiBoldFont);
            fontService.SetFont(nameTextView, fontService.SemiBoldFont);
            fontService.SetFont(dateTextView, fontService.RegularFont);
            fontService.SetFont(summaryTextView, fontService.SemiBoldFont);
            // These fixed localized texts are set on every bind, so recycled views always show
            // them.
            nameTextView.Text = LocalStrings.SecurityRecordingCapturingTitle;
            summaryTextView.Text = LocalStrings.SecurityCaptureAlert;

            return view;
        }

        /// <summary>
        /// Returns null for a null list; otherwise each string is wrapped as a Java string for the
        /// section array handed to the Java side.
        /// </summary>
        private static Object[] CreateJavaStringArray(List<string> inputList)
        {
            if (inputList == null)
            {
                return null;
            }

            var outputArray = new Object[inputList.Count];
            for (var i = 0; i < inputList.Count; i++)
            {
                outputArray[i] = new Java.Lang.String(inputList[i]);
            }

            return outputArray;
        }

        private string GetGroupHeader(DateTime date)
        {
            // Two-digit day, two-digit month and four-digit year, in that order.
            return date.ToString("dd/MM/yyyy");
        }
    }
}
