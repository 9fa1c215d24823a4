/*
 * A side menu list adapter that flattens grouped menu data into one list in which each group's key
 * string is followed by its items. It keeps lookup tables between section indexes and flat
 * positions, plus trimmed header labels per section. When rendering, it picks a layout per row:
 * strings become separator rows, and menu item view models become selected, normal or unselectable
 * rows. Icons are chosen by location type, or by login target. Rendering reads and clears the
 * owning fragment's IsRefreshing flag. A source that is not grouped is passed through as is and
 * resets the section tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    internal class SideMenuAdapter : MvxAdapter
    {
        /// <summary>
        /// The owning fragment; its IsRefreshing flag is read and cleared while rows are rendered.
        /// </summary>
        readonly SideMenuFragmentView _sideMenuFragmentView;

        /// <summary>
        /// One header label per section, cut to at most 10 characters; null when the source is not
        /// grouped.
        /// </summary>
        Java.Lang.Object[] _sectionHeaders;
        /// <summary>
        /// Indexed by section, this holds the flat position of that section's header row.
        /// </summary>
        List<int> _sectionLookup;
        /// <summary>
        /// Indexed by flat position, header rows included, this holds the section the row belongs
        /// to.
        /// </summary>
        List<int> _reverseSectionLookup;

        public SideMenuAdapter(Context context, IMvxAndroidBindingContext bindingContext, SideMenuFragmentView sideMenuFragmentView) : base(context, bindingContext)
        {
            _sideMenuFragmentView = sideMenuFragmentView;
        }

        /// <summary>
        /// Returns 0 when the source is not grouped. Example: groups of 2 and 3 items give the
        /// table [0, 3], so section 1 starts at position 3. An out-of-range section throws from the
        /// list indexer.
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
        /// With groups of 2 and 3 items the table is [0,0,0,1,1,1,1], so position 4, the second
        /// item of the second group, gives section 1.
        /// </summary>
        public int GetSectionForPosition(int position)
        {
            if (_reverseSectionLookup == null)
            {
                return 0;
            }

            return _reverseSectionLookup[position];
        }

        public Java.Lang.Object[] GetSections()
        {
            return this._sectionHeaders;
        }

        protected override void SetItemsSource(System.Collections.IEnumerable value)
        {
            // Only a sequence of SectionGroup is flattened; any other source takes the plain
            // branch below.
            if (value is IEnumerable<MenuViewModel.SectionGroup> groupedList)
            {
                var myItems = new List<object>();
                _sectionLookup = new List<int>();
                _reverseSectionLookup = new List<int>();

                var headers = new List<string>();

                var sectionCounter = 0;
                foreach (var section in groupedList)
                {
                    // This is recorded before the header is added, so it is the header's own flat
                    // position.
                    _sectionLookup.Add(myItems.Count);
                    var headerString = section.Key;
                    headers.Add(headerString);
                    // The inclusive bound adds section.Count + 1 entries, one for the header and
                    // one per item, which keeps this table the same length as myItems.
                    for (var i = 0; i <= section.Count; i++)
                    {
                        _reverseSectionLookup.Add(sectionCounter);
                    }

                    // The key string itself is the header row; GetBindableView recognises headers
                    // by their being strings.
                    myItems.Add(headerString);
                    myItems.AddRange(from xe in section select xe);

                    sectionCounter++;
                }

                // Keys longer than 10 characters are cut to their first 10, so a 14-character key
                // yields a 10-character label.
                _sectionHeaders = CreateJavaStringArray(headers.Select(x => x.Length > 10 ? x.Substring(0, 10) : x).ToList());

                base.SetItemsSource(myItems);
            }
            else
            {
                // as yields null when the source is not an IEnumerable<object>, and the base then
                // receives null.
                var asEnumerableObject = value as IEnumerable<object>;

                // Otherwise we're loading a single group, so ensure the defaults
                _sectionHeaders = null;
                _sectionLookup = null;
                _reverseSectionLookup = null;

                base.SetItemsSource(asEnumerableObject);
            }
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            // A null row produces no view.
            if (source == null)
            {
                return null;
            }

            var fontService = Mvx.Resolve<IFontService>();

            View bindableView;
            // String rows are the section headers added above, and they use the separator layout
            // whatever template was passed in.
            if (source is string)
            {
                templateId = Resource.Layout.cell_left_menu_separator;
                bindableView = base.GetBindableView(convertView, source, templateId);

                var separatorLabel = bindableView.FindViewById<TextView>(Resource.Id.LblLeftMenuSeparator);
                if (separatorLabel != null)
                {
                    fontService.SetFont(separatorLabel, fontService.RegularFont);

                    // The account header gets 48 dp of top padding converted to pixels with the
                    // system density; at density 2.0 that is 96 px.
                    if (separatorLabel.Text == Core.Resources.LocalStrings.LocalStrings.LeftMenuAccountHeader)
                    {
                        var size = Convert.ToInt32(TypedValue.ApplyDimension(ComplexUnitType.Dip, 48f, Android.Content.Res.Resources.System.DisplayMetrics));
                        separatorLabel.SetPadding(separatorLabel.PaddingLeft, size, separatorLabel.PaddingRight, separatorLabel.PaddingBottom);
                    }
                }
            }
            else
            {
                var vm = source as MenuItemViewModel;

                if (vm.IsSelectable)
                {
                    // While the fragment is refreshing, the default location row takes the
                    // selected layout. The flag is cleared straight away, so only the first such
                    // row rendered after the flag was set gets this.
                    var shouldShowRefreshIcon = _sideMenuFragmentView.IsRefreshing && vm.IsDefaultLocation;

                    if (shouldShowRefreshIcon)
                    {
                        templateId = Resource.Layout.cell_left_menu_item_selected;
                        _sideMenuFragmentView.IsRefreshing = false;
                    }
                    else if (vm.Current)
                    {
                        templateId = Resource.Layout.cell_left_menu_item_selected;
                    }
                    else
                    {
                        templateId = Resource.Layout.cell_left_menu_item;
                    }

                    bindableView = base.GetBindableView(convertView, source, templateId);

                    // A row in the refresh state that is not current keeps the icon from the
                    // selected layout; other rows that are not current get the plain icon set, and
                    // the current row gets the selected set.
                    if (!shouldShowRefreshIcon && !vm.Current)
                    {
                        UpdateMenuIcon(bindableView.FindViewById<ImageView>(Resource.Id.MenuIcon), vm);
                    }
                    if (vm.Current)
                    {
                        UpdateSelectedMenuIcon(bindableView.FindViewById<ImageView>(Resource.Id.MenuIcon), vm);
                    }
                }
                else
                {
                    templateId = Resource.Layout.cell_left_menu_item_unselectable;
                    bindableView = base.GetBindableView(convertView, source, templateId);
                }

                var lblMenuItem = bindableView.FindViewById<TextView>(Resource.Id.LblMenuItem);
                if (lblMenuItem != null)
                {
                    fontService.SetFont(lblMenuItem, fontService.RegularFont);

                    // Menu text shrinks to 12 sp when the language service reports "uk"; the
                    // null-conditional covers a null service result.
                    if (Mvx.Resolve<Jallavik.Localisation.ILanguageService>()?.GetLanguage() == "uk")
                    {
                        lblMenuItem.SetTextSize(ComplexUnitType.Sp, 12f);
                    }
                }
            }

            return bindableView;
        }

        /// <summary>
        /// Wraps each string in a Java string so the array holds Java objects; null input gives
        /// null.
        /// </summary>
        static Java.Lang.Object[] CreateJavaStringArray(List<string> inputList)
        {
            if (inputList == null)
            {
                return null;
            }

            var tempList = new Java.Lang.Object[inputList.Count];
            for (var i = 0; i < inputList.Count; ++i)
            {
                tempList[i] = new Java.Lang.String(inputList[i]);
            }
            return tempList;
        }

        /// <summary>
        /// Login rows get the login icon before the location switch. Location types not listed
        /// leave whatever image the view already holds.
        /// </summary>
        static void UpdateMenuIcon(ImageView menuIcon, MenuItemViewModel vm)
        {
            if (menuIcon == null)
            {
                return;
            }

            if (vm.ViewModelType == typeof(LoginViewModel))
            {
                menuIcon.SetImageResource(Resource.Drawable.icn_menu_login);
                return;
            }

            switch (vm.LocationType)
            {
                case DataServices.Facades.Models.Enums.TypeOfLocation.CleaningAndSanitation:
                    menuIcon.SetImageResource(Resource.Drawable.icn_menu_cleaning_sanitation_g);
                    break;
                case DataServices.Facades.Models.Enums.TypeOfLocation.EnergyManagement:
                    menuIcon.SetImageResource(Resource.Drawable.icn_menu_energy_g);
                    break;
                case DataServices.Facades.Models.Enums.TypeOfLocation.Food:
                    menuIcon.SetImageResource(Resource.Drawable.icn_menu_food_icon_g);
                    break;
                case DataServices.Facades.Models.Enums.TypeOfLocation.Laundry:
                    menuIcon.SetImageResource(Resource.Drawable.icn_menu_laundry_g);
                    break;
                case DataServices.Facades.Models.Enums.TypeOfLocation.Linen:
                    menuIcon.SetImageResource(Resource.Drawable.icn_menu_linen_g);
                    break;
                case DataServices.Facades.Models.Enums.TypeOfLocation.Office:
                    menuIcon.SetImageResource(Resource.Drawable.icn_menu_location);
                    break;
            }
        }

        /// <summary>
        /// The same mapping as UpdateMenuIcon, but with the drawables for the selected row.
        /// </summary>
        static void UpdateSelectedMenuIcon(ImageView menuIcon, MenuItemViewModel vm)
        {
            if (menuIcon == null)
            {
                return;
            }

            if (vm.ViewModelType == typeof(LoginViewModel))
            {
                menuIcon.SetImageResource(Resource.Drawable.icn_selected_menu_login);
                return;
            }

            switch (vm.LocationType)
            {
                case DataServices.Facades.Models.Enums.TypeOfLocation.CleaningAndSanitation:
                    menuIcon.SetImageResource(Resource.Drawable.icn_menu_cleaning_sanitation_white);
                    break;
                case DataServices.Facades.Models.Enums.TypeOfLocation.EnergyManagement:
                    menuIcon.SetImageResource(Resource.Drawable.icn_menu_energy_white);
                    break;
                case DataServices.Facades.Models.Enums.TypeOfLocation.Food:
                    menuIcon.SetImageResource(Resource.Drawable.icn_selected_menu_food);
                    break;
                case DataServices.Facades.Models.Enums.TypeOfLocation.Laundry:
                    menuIcon.SetImageResource(Resource.Drawable.icn_selected_menu_laundry);
                    break;
                case DataServices.Facades.Models.Enums.TypeOfLocation.Linen:
                    menuIcon.SetImageResource(Resource.Drawable.icn_menu_linen_white);
                    break;
                case DataServices.Facades.Models.Enums.TypeOfLocation.Office:
                    menuIcon.SetImageResource(Resource.Drawable.icn_selected_menu);
                    break;
            }
        }
    }
}
