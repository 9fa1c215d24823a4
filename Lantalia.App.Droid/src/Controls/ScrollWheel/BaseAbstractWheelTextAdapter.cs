 /*
  * Base for wheel adapters that show one text line per item. Subclasses supply the item text,
  * colour, styling and count. getItem builds or reuses a view, finds its TextView, sets the text,
  * lets the subclass configure the view, and then applies the per-item colour. Resource ids decide
  * how views are made: a special id builds a plain TextView in code, zero means no view, and any
  * other id is inflated.
  */
 using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Lantalia.App.Droid.Controls.ScrollWheel
{
    public abstract class BaseAbstractWheelTextAdapter : AbstractWheelAdapter
    {
        /// <summary>
        /// -1 is the marker for a TextView built in code, and 0 means no resource. getView switches
        /// on these two values.
        /// </summary>
        public const int TextViewItemResource = -1;
        protected const int NoResource = 0;
        /// <summary>
        /// These are ARGB values with a fully opaque alpha byte.
        /// </summary>
        public const uint DefaultTextColor = 0xFF101010;
        public const uint LabelColor = 0xFF700070;
        public const int DefaultTextSize = 24;
        private Typeface _textTypeface;
        protected Context _context;
        protected LayoutInflater _inflater;

        /// <summary>
        /// The empty-item id is never set by the constructors. It stays 0 until
        /// setEmptyItemResource is called, and until then getEmptyItem makes no view of its own.
        /// </summary>
        protected int _itemResourceId, _itemTextResourceId, _emptyItemResourceId;
        protected uint textColor = DefaultTextColor;
        protected int _textSize = DefaultTextSize;

        protected abstract String getItemText(int index);
        protected abstract Color GetTextColor(int index);
        protected abstract void ConfigureTextView(TextView view);

        protected BaseAbstractWheelTextAdapter(Context context) : this(context, TextViewItemResource)
        {
        }

        protected BaseAbstractWheelTextAdapter(Context context, int itemResource) : this(context, itemResource, NoResource)
        {
        }

        protected BaseAbstractWheelTextAdapter(Context context, int itemResource, int itemTextResource)
        {
            _context = context;
            _itemResourceId = itemResource;
            _itemTextResourceId = itemTextResource;
            _inflater = (LayoutInflater) context.GetSystemService(Context.LayoutInflaterService);
        }

        public uint getTextColor()
        {
            return textColor;
        }

        public void setTextColor(uint textColor)
        {
            this.textColor = textColor;
        }

        public void setTextTypeface(Typeface typeface)
        {
            _textTypeface = typeface;
        }

        public int getTextSize()
        {
            return _textSize;
        }

        public void setTextSize(int textSize)
        {
            _textSize = textSize;
        }

        public int getItemResource()
        {
            return _itemResourceId;
        }

        public void setItemResource(int itemResourceId)
        {
            _itemResourceId = itemResourceId;
        }

        public int getItemTextResource()
        {
            return _itemTextResourceId;
        }

        public void setItemTextResource(int itemTextResourceId)
        {
            _itemTextResourceId = itemTextResourceId;
        }

        public int getEmptyItemResource()
        {
            return _emptyItemResourceId;
        }

        public void setEmptyItemResource(int emptyItemResourceId)
        {
            _emptyItemResourceId = emptyItemResourceId;
        }


        public override Android.Views.View getItem(int index, Android.Views.View convertView, ViewGroup parent)
        {
            // Indexes outside 0 to count-1 get null, not a view.
            if (index >= 0 && index < getItemsCount())
            {
                if (convertView == null)
                {
                    // A view is created only when none is passed in to reuse.
                    convertView = getView(_itemResourceId, parent);
                }

                // With the default text resource of 0, the item view itself must be the TextView.
                var textView = getTextView(convertView, _itemTextResourceId);
                if (textView != null)
                {
                    var text = getItemText(index);
                    if (text == null)
                    {
                        // A null text from the subclass shows as blank, so stale text from a
                        // reused view does not remain.
                        text = string.Empty;
                    }
                    textView.Text = text;
                    ConfigureTextView(textView);
                    // The per-item colour is applied after ConfigureTextView, so it replaces any
                    // colour that ConfigureTextView sets.
                    var itemTextColor = GetTextColor(index);
                    textView.SetTextColor(itemTextColor);
                }

                return convertView;
            }

            return null;
        }

        public View getEmptyItem(View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = getView(_emptyItemResourceId, parent);
            }

            // Only a TextView gets styled. An inflated layout of another type is returned
            // unchanged.
            if (convertView is TextView)
            {
                ConfigureTextView((TextView) convertView);
            }

            return convertView;
        }

        private TextView getTextView(View view, int textResource)
        {
            TextView text = null;
            try
            {
                // With id 0 and a view that is not a TextView, neither branch runs and null is
                // returned, so getItem leaves the view without text.
                if (textResource == NoResource && view is TextView)
                {
                    text = (TextView) view;
                }
                else if (textResource != NoResource)
                {
                    text = (TextView) view.FindViewById(textResource);
                }
            }
            catch (Java.Lang.ClassCastException e)
            {
                Log.Error("AbstractWheelAdapter", "You must supply a resource ID for a TextView");
                throw new Java.Lang.IllegalStateException(
                    "AbstractWheelAdapter requires the resource ID to be a TextView", e);
            }

            return text;
        }

        private View getView(int resource, ViewGroup parent)
        {
            switch (resource)
            {
                case NoResource:
                    return null;

                case TextViewItemResource:
                    return new TextView(_context);

                default:
                    // Inflates without attaching: the parent only supplies layout parameters, and
                    // the wheel adds the view itself.
                    return _inflater.Inflate(resource, parent, false);
            }
        }
    }
}
