/*
 * Marks calendar days that have events with a circle outline. The outline is red for days of the
 * shown month and light grey for days spilling in from adjacent months. Both paints are built once
 * in the constructor and reused for every cell.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Com.Telerik.Widget.Calendar;
using Com.Telerik.Widget.Calendar.Events;
using Math = System.Math;

namespace Lantalia.App.Droid.Views.Security
{
    internal class CustomEventRenderer : EventRenderer
    {
        private readonly Paint redPaint;
        private readonly Paint greyPaint;

        public CustomEventRenderer(Context context) : base(context)
        {
            redPaint = new Paint();
            redPaint.Color = Color.ParseColor("#FF0000");
            redPaint.AntiAlias = true;
            redPaint.SetStyle(Paint.Style.Stroke);
            // 1.5 dp is converted to whole pixels using the screen density. At density 2 that is
            // 3.0, giving 3 px; at density 1.5 it is 2.25, giving 2 px.
            redPaint.StrokeWidth = Convert.ToInt32(TypedValue.ApplyDimension(ComplexUnitType.Dip, 1.5f,
                Resources.System.DisplayMetrics));
            
            greyPaint = new Paint();
            greyPaint.Color = Color.ParseColor("#CECECE");
            greyPaint.AntiAlias = true;
            greyPaint.SetStyle(Paint.Style.Stroke);
            greyPaint.StrokeWidth = Convert.ToInt32(TypedValue.ApplyDimension(ComplexUnitType.Dip, 1.5f,
                Resources.System.DisplayMetrics));
        }

        public override void RenderEvents(Canvas p0, CalendarDayCell p1)
        {
            var radius = (int) (Math.Min(p1.Width / 2 , p1.Height /2) * 0.8f);
            p0.DrawCircle(p1.Left + p1.Width / 2,
                p1.Top + p1.Height / 2,
                radius,
                p1.IsFromCurrentMonth ? redPaint : greyPaint);
        }
    }
}
