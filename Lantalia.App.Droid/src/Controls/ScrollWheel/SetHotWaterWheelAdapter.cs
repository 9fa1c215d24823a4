/*
 * Supplies a scroll wheel with text items from a fixed string array, one item per index. The base
 * wheel adapter asks for the item count and each item's text, and this class answers both from the
 * array, returning an empty string for an index outside it. When the base has no item layout
 * resource, each text view is styled in code instead: centered single line, padded, density-scaled
 * width and the regular font from the font service.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Lantalia.App.Droid.Services;
using MvvmCross.Platform;
using Android.Util;

namespace Lantalia.App.Droid.Controls.ScrollWheel
{
	/// <summary>
	/// The adapter that feeds the hot water wheel values.
	/// </summary>
	public class SetHotWaterWheelAdapter : BaseAbstractWheelTextAdapter
	{
		readonly string[] _values;
		readonly Color _textColor;
		readonly int _textWidthDp;

		public SetHotWaterWheelAdapter (Context context, string[] values, int textWidthDp = 0) : base(context)
		{ 
			_values = values;
			_textWidthDp = textWidthDp;
		}

		public string GetValue (int index)
		{
			// Bounds check against the array length: for five values, index 5 or -1 yields an
			// empty string instead of throwing.
			if (index >= 0 && index < getItemsCount()) {
				return _values[index];
			}

			return string.Empty;
		}

		protected override string getItemText (int index)
		{
			return GetValue(index);
		}

        protected override Color GetTextColor(int index)
        {
            Color textColor = new Color(255,255,255);
            return textColor;
        }

		public override int getItemsCount ()
		{
			return _values.Length;
		}

		protected override void ConfigureTextView(TextView view)
		{
			if (_itemResourceId == -1)
			{
				Color textColor = new Color((int)_textColor);
				view.SetTextColor(textColor);
				view.Gravity = GravityFlags.Center;
				view.SetTextSize(ComplexUnitType.Dip, _textSize);
				view.SetLines(1);
				view.SetPadding(10, 10, 10, 10);
				var scale = view.Context.Resources.DisplayMetrics.Density;
				// 75 dp converted to pixels by screen density; a density of 2.0 gives 150 px.
				var widthDp = (int)(75 * scale);
				view.SetWidth(widthDp);
				var fontService = Mvx.Resolve<IFontService>();
				fontService.SetFont(view, fontService.RegularFont);
			}
		}
	}
}
