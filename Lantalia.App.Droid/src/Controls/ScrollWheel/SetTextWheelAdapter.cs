/*
 * A wheel over a fixed array of strings. Each item takes its colour from a per-item array when one
 * is given, or else from a single colour. Items built in code are centred on one line with the
 * regular font, and optionally get a fixed width in dp.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using Lantalia.App.Droid.Services;
using Jallavik.Localisation;

namespace Lantalia.App.Droid.Controls.ScrollWheel
{
    public class SetTextWheelAdapter : BaseAbstractWheelTextAdapter
    {
        private readonly string[] _values;
        private readonly Color[] _textColors; 
        private readonly Color _textColor;
        private readonly int _textWidthDp;

        public SetTextWheelAdapter(Context context, string[] values, Color textColor, int textWidthDp = 0) : base(context)
        {
            _values = values;
            _textColor = textColor;
            _textWidthDp = textWidthDp;
        }

        public SetTextWheelAdapter(Context context, string[] values, Color[] textColors, int textWidthDp = 0): base(context)
        {
            _values = values;
            // The per-colour constructor keeps black as the base colour. GetTextColor uses it only
            // for indexes outside the array.
            _textColor = new Color(0, 0, 0);
            _textWidthDp = textWidthDp;
            _textColors = textColors;
        }

        public string GetValue(int index)
        {
            // Indexes outside the array give an empty string rather than throwing.
            return (index >= 0 && index < getItemsCount()) ? _values[index] : string.Empty;
        }

        protected override String getItemText(int index)
        {
            return GetValue(index);
        }

        protected override Color GetTextColor(int index)
        {
            if (_textColors != null && index >= 0 && index < getItemsCount())
            {
                // When the per-item array is present, it is indexed by the same position as the
                // values.
                return _textColors[index];
            }
            else
            {
                return _textColor;
            }
        }

        public override int getItemsCount()
        {
            return _values.Length;
        }

        protected override void ConfigureTextView(TextView view)
        {
            if (_itemResourceId == TextViewItemResource)
            {
                // The base colour is set first. getItem then applies GetTextColor after this
                // method, and that colour is the one shown.
                var colour = new Color((int)_textColor);
                view.SetTextColor(colour);

                view.Gravity = GravityFlags.Center;
                view.SetTextSize(ComplexUnitType.Sp, (float)_textSize);
                view.SetLines(1);
                view.SetPadding(0,0,0,0);

                // A width of 0, the default, leaves the view's width unset. A positive width in dp
                // becomes pixels, so 100 at density 1.5 gives 150 px.
                if (_textWidthDp > 0)
                {
                    float scale = view.Context.Resources.DisplayMetrics.Density;
                    int valueWidthDp = (int)(_textWidthDp * scale);
                    view.SetWidth(valueWidthDp);
                }

                var fontService = Mvx.Resolve<IFontService>();
                fontService.SetFont(view, fontService.RegularFont);
            }
        }
    }
}
