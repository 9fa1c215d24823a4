/*
 * A wheel of evenly spaced decimal values from min to max. The values run upward from min or
 * downward from max, and each is formatted with the given pattern in the current UI culture.
 * GetValue and GetIndex convert between wheel positions and values, clamping out-of-range values
 * to the ends. Items built in code get fixed styling, a fixed width and the regular font.
 */
using System;
using System.Globalization;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Controls.ScrollWheel
{
    public class SetTemperatureWheelAdapter : BaseAbstractWheelTextAdapter
    {
        private readonly decimal _minValue;
        private readonly decimal _maxValue;
        private readonly decimal _increment;
        private readonly string _format;
        private readonly bool _ascendingOrder;

        public SetTemperatureWheelAdapter(
            Context context,
            decimal minValue,
            decimal maxValue,
            decimal increment,
            string format = "0.0°",
            bool ascendingOrder = true)
            : base(context)
        {
            _minValue = minValue;
            _maxValue = maxValue;
            _format = format;
            _increment = increment;
            _ascendingOrder = ascendingOrder;
        }

        public decimal GetValue(int index)
        {
            if (index >= 0 && index < getItemsCount())
            {
                // With min 5, max 30, step 0.5, index 2 gives 6.0; in descending order, 29.0.
                return _ascendingOrder ? _minValue + (index * _increment) : _maxValue - (index * _increment);
            }
            // An out-of-range index yields 0, which getItemText turns into a blank item.
            return 0M;
        }

        public int GetIndex(decimal value)
        {
            var lastIndex = getItemsCount() - 1;
            // With min 5 and step 0.5, a value of 6.2 gives 2.4, and Convert.ToInt32 rounds that
            // to 2. Exact halves round to even, so 2.5 also gives 2.
            var calculatedIndex = Convert.ToInt32((value - _minValue) / _increment);
            if (_ascendingOrder)
            {
                // Values below the lowest item clamp to index 0, and values at or above the
                // highest clamp to the last index.
                if (value < GetValue(0))
                {
                    return 0;
                }

                return value >= GetValue(lastIndex) ? lastIndex : calculatedIndex; 
            }

            if (value < GetValue(lastIndex))
            {
                return lastIndex;
            }

            // In descending order the index is mirrored. With min 5, max 30 and step 0.5,
            // lastIndex is 50, so 29 gives a calculated index of 48, and 50 - 48 = 2, which
            // matches GetValue(2).
            return value > GetValue(0) ? 0 : lastIndex - calculatedIndex;
        }

        protected override String getItemText(int index)
        {
            var number = GetValue(index);

            // Any value equal to zero shows blank, including a real 0 inside the range.
            if (number == 0.0M) // Empty item
            {
                return null;
            }

            return number.ToString(
                _format, 
                CultureInfo.CurrentUICulture.NumberFormat);
        }

        protected override Color GetTextColor(int index)
        {
            // Every item is white, and this colour overrides the textColor set in
            // ConfigureTextView.
            var color = new Color(255, 255, 255);
            return color;
        }

        public override int getItemsCount()
        {
            var itemsRange = _maxValue - _minValue;
            // With max 30, min 5 and step 0.5, 25 / 0.5 = 50, plus 1 for the end point, gives 51
            // items. Rounding absorbs a step that does not divide the range exactly.
            var count = (int)Math.Round(itemsRange / _increment) + 1;
            return count;
        }

        protected override void ConfigureTextView(TextView view)
        {
            if (_itemResourceId == TextViewItemResource)
            {
                var colour = new Color((int) textColor);
                view.SetTextColor(colour);

                view.Gravity = GravityFlags.Center;
                view.SetTextSize(ComplexUnitType.Sp, (float)_textSize);
                view.SetLines(1);
                view.SetPadding(10,10,10,10);

                float scale = view.Context.Resources.DisplayMetrics.Density;
                // The fixed 75 dp width is converted to pixels by screen density, so a density of
                // 2 gives 150 px.
                int valueWidthDp = (int)(75 * scale);
                view.SetWidth(valueWidthDp);

                var fontService = Mvx.Resolve<IFontService>();
                fontService.SetFont(view, fontService.RegularFont);
            }
        }
    }
}
