/*
 * Narrows a wrapped, multi-line text view so its width hugs its widest line instead of filling all
 * the width it was offered. After a normal measure, it scans every laid-out line for its width and
 * left offset. It then adds the compound paddings and measures again with an AtMost spec when the
 * result is narrower. Failures are reported to the analytics service resolved through Mvx. The
 * measure then falls back to a plain base measure, and if that also fails, to the raw spec sizes.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Honeywell.AppAnalyticsService;
using MvvmCross.Platform;
using static Android.Graphics.Paint;

namespace Lantalia.App.Droid.Controls
{
    public class TightTextView : TextView
    {
        public TightTextView(Context context)
            : base(context) { }

        public TightTextView(Context context, IAttributeSet attrs)
            : base(context, attrs) { }

        public TightTextView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle) { }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            try
            {
                base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

                // Widths fixed by an Exactly spec are kept; only AtMost or Unspecified widths are
                // tightened.
                if (MeasureSpec.GetMode(widthMeasureSpec) != MeasureSpecMode.Exactly)
                {
                    // Read after the base measure, which has laid out the text for the width it
                    // was offered. Single-line text is left as measured.
                    var lineCount = Layout.LineCount;

                    if (lineCount > 1)
                    {
                        var textWidth = MeasuredWidth;
                        var lastLineLeft = Layout.GetLineLeft(lineCount - 1);
                        var lastLineWidth = Layout.GetLineWidth(lineCount - 1);

                        var lineLeftIsZero = lastLineLeft == 0;
                        var totalWidth = (int)Math.Ceiling(lastLineWidth + lastLineLeft);

                        var totalWidthPadded = totalWidth;
                        var maxLineWidthCeiling = (int)Math.Ceiling(lastLineWidth); // How many whole pixels?

                        var recursiveSpan = 0F;
                        var recursiveTotalSpan = 0F;

                        // Tracks both the widest line width and the furthest right edge, where a
                        // right edge is the left offset plus the width.
                        for (var i = 0; i < lineCount; i++)
                        {
                            float lineWidth;
                            float lineLeft;

                            try
                            {
                                lineWidth = Layout.GetLineWidth(i);
                                lineLeft = Layout.GetLineLeft(i);
                            }
                            catch (Exception ex)
                            {
                                Mvx.Resolve<IAppAnalyticsService>().TrackException(ex);
                                // Returning here keeps the size from the first base measure.
                                return;
                            }

                            if (lineLeft == 0)
                            {
                                lineLeftIsZero = true;
                            }

                            // Does the line start at 0 in the layout?
                            recursiveSpan = Math.Max(recursiveSpan, lineWidth);
                            recursiveTotalSpan = Math.Max(recursiveTotalSpan, lineWidth + lineLeft);

                            maxLineWidthCeiling = Math.Max(maxLineWidthCeiling, (int)Math.Ceiling(lineWidth));
                            totalWidthPadded = Math.Max(totalWidthPadded, (int)Math.Ceiling(lineWidth + lineLeft));
                        }

                        // If any line starts at x 0, the furthest right edge is used, so indented
                        // lines still fit; otherwise width alone is used. For example, centred
                        // lines at left 30 and 49 with widths 180.3 and 142 give a span of 180.3,
                        // which becomes 181 px plus paddings.
                        if (lineLeftIsZero)
                        {
                            recursiveSpan = recursiveTotalSpan;
                            maxLineWidthCeiling = totalWidthPadded;
                        }

                        // Compound paddings add the padding and any compound drawables on each
                        // side, turning the text span back into a full view width.
                        var recursiveSpanCeiling = (int)Math.Ceiling(recursiveSpan) + CompoundPaddingLeft + CompoundPaddingRight;

                        // Re-measures only when narrower; AtMost lets the text re-wrap inside the
                        // new width. Lines of 180.3 and 142 px measured at 240 are re-measured at
                        // most 181 plus the side paddings.
                        if (recursiveSpanCeiling < MeasuredWidth)
                        {
                            base.OnMeasure(MeasureSpec.MakeMeasureSpec(recursiveSpanCeiling, MeasureSpecMode.AtMost), heightMeasureSpec);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports the failure, then retries the normal measure. If that fails too, the
                // spec sizes are used so that the measure pass still ends with a measured
                // dimension.
                Mvx.Resolve<IAppAnalyticsService>().TrackException(ex);
                try
                {
                    base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
                }
                catch (Exception ex2)
                {
                    Mvx.Resolve<IAppAnalyticsService>().TrackException(ex2);
                    SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));
                }
            }
        }
    }

}
