/*
 * Decorates a calendar cell by painting an anti-aliased red disc centred in it. It then draws the
 * cell's text again on top so the day number stays readable.
 */
using System;
using Android.Graphics;
using Com.Telerik.Widget.Calendar;
using Com.Telerik.Widget.Calendar.Decorations;

namespace Lantalia.App.Droid.Views.Security
{
    internal class CustomCellDecorator : CellDecorator
    {
        private readonly Paint redPaint;
        public CustomCellDecorator(RadCalendarView parent): base(parent) 
        {
            redPaint = new Paint();
            redPaint.Color = Color.ParseColor("#FF0000");
            redPaint.AntiAlias = true;
        }

        protected override void RenderDecorationForCell(Canvas p0, CalendarCell p1)
        {
            // The disc radius is 80% of the smaller half-side. For a 100 by 80 cell, min(50, 40) =
            // 40, and 40 times 0.8 = 32.
            var radius = (int) (Math.Min(p1.Width / 2 , p1.Height /2) * 0.8f);
            p0.DrawCircle(p1.VirtualLeft() + (p1.Width) / 2,
                p1.VirtualTop() + (p1.Height) / 2,
                radius,
                redPaint);
            p0.DrawText(p1.Text, p1.TextPositionX() + p1.VirtualOffsetX, p1.TextPositionY() + p1.VirtualOffsetY, p1.TextPaint);
        }
    }
}
