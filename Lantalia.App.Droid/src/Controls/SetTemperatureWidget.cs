/*
 * A custom view that shows a temperature as a number inside a circle whose height in the view
 * tracks the value, with LowTemp at the bottom and HighTemp at the top. Touching the circle starts
 * a drag: the circle slides to the side away from the finger while a ring draws around it, and
 * moving the finger sets the temperature from its height. Tapping above or below the circle steps
 * the value by half a degree. Drawing is timed from animationStartTime, which the touch handler
 * shifts so that sliding out and back resume from the current position, and changes go to the
 * optional listener rounded to the nearest half.
 */
using System;
using MvvmCross.Platform;
using Lantalia.App.Droid.Services;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;
using Math = System.Math;

namespace Lantalia.App.Droid.Controls
{
    [Register("lantalia.app.droid.controls.SetTemperatureWidget")]
    public class SetTemperatureWidget : View
    {
        private const float DefaultStartTemp = 10.0f;
        private const float DefaultLowTemp = 5.0f;
        private const float DefaultHighTemp = 35.0f;
        private const int AnimationDuration = 500;
        /// <summary>
        /// Canvas angles in degrees, measured clockwise from the 3 o'clock direction; the ring's
        /// growing arc is anchored at one of these, depending on which side the circle moves to.
        /// </summary>
        private const int CircleStartAngleLeft = 325;
        private const int CircleStartAngleRight = 215;
        /// <summary>
        /// Sizes in dp; Initialise multiplies them by the screen density to fill the Px fields
        /// below.
        /// </summary>
        private const int CircleRadiusDp = 43;
        private const int CircleThicknessDp = 2;
        private const int CircleTopBottomPaddingDp = 20;
        private const int CircleLeftRightPaddingDp = 10;
        private const int TargetTemperatureTextBottomPaddingDp = 15;
        private int circleRadiusPx;
        private int circleThicknessPx;
        private int circleTopBottomPaddingPx;
        private int circleLeftRightPaddingPx;
        private int targetTemperatureTextBottomPaddingPx;
        /// <summary>
        /// Time the slide animation began, in milliseconds; OnDraw derives animationDrift from it.
        /// </summary>
        private long animationStartTime;
        /// <summary>
        /// 0 while the circle rests centred with its label, 1 when it is fully slid aside during a
        /// drag; values in between are mid-animation.
        /// </summary>
        private float animationDrift;
        private bool dragActive;
        /// <summary>
        /// True when the finger is on the left, which sends the circle to the right; false sends it
        /// to the left.
        /// </summary>
        private bool fingerLeft;
        /// <summary>
        /// Vertical distance from the circle centre to where the finger went down, kept so the
        /// circle does not jump to the finger during a drag.
        /// </summary>
        private int dragFingerOffset;
        private Context context;
        private float screenDensity;
        /// <summary>
        /// Offscreen layer reused between frames and recreated only when it is missing, recycled or
        /// a different size from the view.
        /// </summary>
        private Bitmap tempBitmap;
        private Paint textPaintLarge;
        private Paint textPaintSmall;
        private Paint textPaintTargetTemperature;
        private Paint circlePaint;
        private Paint erasePaint;
        private string _targetTemperatureText;
        private double _lowTemp;
        private double _highTemp;
        private double _currentTemp;
        private ISetTemperatureWidgetListener _temperatureListener;

        private void Initialise(Context context)
        {
            // The label is set before CurrentTemp because the CurrentTemp setter builds the
            // content description from it.
            TargetTemperatureText = Core.Resources.LocalStrings.LocalStrings.GenericTargetTemperature;
            CurrentTemp = DefaultStartTemp;
            LowTemp = DefaultLowTemp;
            HighTemp = DefaultHighTemp;
            this.context = context;
            Typeface fontTypefaceSmall;
            Typeface fontTypefaceLarge;
            // SUppress Deprecated for API31 
            if ((int)Build.VERSION.SdkInt < 30)
            {
                // Below API level 30 the density is read from the window manager's default
                // display; from 30 on it comes from the context's resources.
                IWindowManager wm = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
                DisplayMetrics dm = new DisplayMetrics();
                wm.DefaultDisplay.GetMetrics(dm);
                screenDensity = dm.Density;
            }
            else
            {
                screenDensity = context.Resources.DisplayMetrics.Density;
            }

            // Example: at density 2.0 the radius is 86 px and the ring is 4 px thick; the int cast
            // drops any fraction.
            circleRadiusPx = (int)(screenDensity * CircleRadiusDp);
            circleThicknessPx = (int)(screenDensity * CircleThicknessDp);
            circleTopBottomPaddingPx = (int)(screenDensity * CircleTopBottomPaddingDp);
            circleLeftRightPaddingPx = (int)(screenDensity * CircleLeftRightPaddingDp);
            targetTemperatureTextBottomPaddingPx = (int)(screenDensity * TargetTemperatureTextBottomPaddingDp);
            textPaintLarge = new Paint { Color = Color.White, TextSize = 54 * screenDensity, AntiAlias = true };
            textPaintSmall = new Paint { Color = Color.White, TextSize = 28 * screenDensity, AntiAlias = true };
            textPaintTargetTemperature = new Paint { Color = Color.White, TextSize = 21 * screenDensity, AntiAlias = true };
            fontTypefaceSmall = Mvx.Resolve<IFontService>().RegularFont;
            fontTypefaceLarge = Mvx.Resolve<IFontService>().LightFont;
            textPaintLarge.SetTypeface(fontTypefaceSmall);
            textPaintSmall.SetTypeface(fontTypefaceSmall);
            textPaintTargetTemperature.SetTypeface(fontTypefaceLarge);
            circlePaint = new Paint { Color = Color.White, AntiAlias = true };
            // Clear mode zeroes every pixel it paints; it is used to cut the inside out of the
            // filled arc.
            erasePaint = new Paint { Color = Color.Transparent, Alpha = 0, AntiAlias = true };
            erasePaint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.Clear));
        }

        protected override void OnDraw(Canvas finalCanvas)
        {
            base.OnDraw(finalCanvas);

            if (tempBitmap == null || tempBitmap.IsRecycled || tempBitmap.Width != Width ||
                tempBitmap.Height != Height)
            {
                tempBitmap = Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888);
            }

            // The bitmap is cleared each frame because the ring and the cut-out are composed fresh
            // on it, and drawing there keeps the Clear erase to this widget's own pixels before
            // the result is copied onto the real canvas.
            tempBitmap.EraseColor(Color.Transparent.ToArgb());
            var canvas = new Canvas(tempBitmap);
            var currentTemp = GetCurrentTempText();

            var currentTime = JavaSystem.CurrentTimeMillis();
            var animationTime = currentTime - animationStartTime;
            // Within the 500 ms window, drift rises from 0 to 1 while dragging and falls from 1 to
            // 0 otherwise, and a redraw is requested every 25 ms until the window ends. Example:
            // 250 ms in, drift is 0.5 in either direction.
            if (animationTime <= AnimationDuration)
            {
                animationDrift = animationTime / (float)AnimationDuration;
                if (!dragActive)
                    animationDrift = 1 - animationDrift;
                PostInvalidateDelayed(25);
            }
            else
            {
                // Once the window has passed, drift settles at its end value and no further
                // redraws are scheduled.
                animationDrift = dragActive ? 1.0f : 0.0f;
            }

            int circleLeft;
            // The circle centre moves from mid-view toward the far edge, stopping where the circle
            // meets the side padding. Example: Width 400, padding 10, radius 43 and drift 1 give
            // 200 + 147 = 347 when the finger is on the left.
            if (fingerLeft)
                circleLeft = Width / 2 + (int)(animationDrift * (Width / 2 - circleLeftRightPaddingPx - circleRadiusPx));
            else
                circleLeft = Width / 2 - (int)(animationDrift * (Width / 2 - circleLeftRightPaddingPx - circleRadiusPx));

            var tempCenter = GetTempYPosition();
            // The arc sweep grows with drift, up to a full circle.
            var animatedArcWidth = (int)Math.Round(360 * animationDrift);

            int startAngle;
            // The right-moving circle sweeps clockwise from 215; the left-moving one starts
            // earlier by the sweep, so its arc always ends at 325.
            if (fingerLeft)
                startAngle = CircleStartAngleRight;
            else
                startAngle = CircleStartAngleLeft - animatedArcWidth;

            var rectF = new Android.Graphics.RectF
            {
                Left = circleLeft - circleRadiusPx,
                Top = tempCenter - circleRadiusPx,
                Right = circleLeft + circleRadiusPx,
                Bottom = tempCenter + circleRadiusPx
            };

            // Below 10% drift no arc is drawn.
            if (animationDrift >= 0.1f)
                canvas.DrawArc(rectF, startAngle, animatedArcWidth, true, circlePaint);

            rectF.Left += circleThicknessPx;
            rectF.Top += circleThicknessPx;
            rectF.Right -= circleThicknessPx;
            rectF.Bottom -= circleThicknessPx;

            // The rect has been shrunk by the ring thickness, so clearing this disc turns the
            // filled wedge into a ring circleThicknessPx wide.
            canvas.DrawArc(rectF, 0, 360, true, erasePaint);

            // The large number is used only at rest; any drift switches to the small size.
            var currentTempTextPaint = animationDrift == 0 ? textPaintLarge : textPaintSmall;
            var currentTempBounds = new Rect();
            currentTempTextPaint.GetTextBounds(currentTemp, 0, currentTemp.Length, currentTempBounds);
            canvas.DrawText(currentTemp, circleLeft - currentTempBounds.Width() / 2,
                tempCenter + currentTempBounds.Height() / 2, currentTempTextPaint);

            // The target label appears only at rest, centred above the number with the bottom
            // padding between them.
            if (animationDrift == 0)
            {
                var targetTempBounds = new Rect();
                textPaintTargetTemperature.GetTextBounds(_targetTemperatureText, 0, _targetTemperatureText.Length,
                    targetTempBounds);
                canvas.DrawText(_targetTemperatureText, circleLeft - targetTempBounds.Width() / 2,
                    tempCenter - currentTempBounds.Height() / 2 - targetTemperatureTextBottomPaddingPx,
                    textPaintTargetTemperature);
            }

            finalCanvas.DrawBitmap(tempBitmap, 0, 0, null);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            var y = (int)e.GetY();
            var tempYPos = GetTempYPosition();
            var diffFromTemp = y - tempYPos;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    // A press starts a drag only within one radius above or below the circle
                    // centre; the x position is not checked.
                    if (Math.Abs(diffFromTemp) <= circleRadiusPx)
                    {
                        _temperatureListener?.BeganTouchOnWidget();
                        dragActive = true;
                        fingerLeft = e.GetX() < Width / 2;
                        dragFingerOffset = diffFromTemp;
                        var drift = animationDrift;
                        // Backdating the start by drift × 500 ms makes OnDraw resume at the
                        // current drift instead of restarting. Example: drift 0.4 counts as 200 ms
                        // already elapsed.
                        animationStartTime = JavaSystem.CurrentTimeMillis() -
                                             (long)Math.Round(drift * AnimationDuration);
                        Invalidate();
                    }

                    break;
                case MotionEventActions.Move:

                    if (dragActive)
                    {
                        // Hysteresis: a finger on the left must pass two thirds of the width, and
                        // one on the right must pass one third, before the side flips, so the
                        // circle does not flip back and forth near the middle.
                        if (fingerLeft)
                            fingerLeft = e.GetX() < Width * 2 / 3;
                        else
                            fingerLeft = e.GetX() < Width / 3;

                        // The grab offset is subtracted so the temperature follows the circle
                        // centre, and the value is then clamped to LowTemp..HighTemp; the stored
                        // value stays unrounded and only the reported one is rounded to a half.
                        CurrentTemp =
                            GetYPositionTemp(e.GetY() - dragFingerOffset);
                        if (_currentTemp < _lowTemp)
                            CurrentTemp = _lowTemp;
                        if (_currentTemp > _highTemp)
                            CurrentTemp = _highTemp;

                        _temperatureListener?.TemperatureChanged(RoundToNearestHalf(_currentTemp));
                    }

                    break;
                case MotionEventActions.Up:                
                case MotionEventActions.Cancel:
                    if (dragActive)
                    {
                        dragActive = false;
                        // Drift is mirrored because the release animation runs from 1 back to 0.
                        // Example: released at drift 0.3, the start is backdated 350 ms, and
                        // OnDraw's 1 − 0.7 continues from 0.3.
                        var drift = 1.0f - animationDrift;
                        animationStartTime = JavaSystem.CurrentTimeMillis() -
                                             (long)Math.Round(drift * AnimationDuration);
                        Invalidate();
                        _temperatureListener?.EndedTouchOnWidget();
                        _temperatureListener?.TemperatureChanged(RoundToNearestHalf(_currentTemp));
                    }
                    else if (e.Action != MotionEventActions.Cancel && Math.Abs(e.GetY() - tempYPos) > circleRadiusPx)
                    {
                        //Above circle, increase the temperature up to HighTemp
                        if (e.GetY() < tempYPos && (_currentTemp + 0.5) <= _highTemp)
                        {
                            // A step is taken only when it stays in range, so a value 0.2 below
                            // HighTemp is not stepped.
                            CurrentTemp = CurrentTemp + 0.5;
                            _temperatureListener?.TemperatureChanged(RoundToNearestHalf(_currentTemp));
                        }
                        //Below the circle, decrease the temperature down to LowTemp
                        else if (e.GetY() > tempYPos && (_currentTemp - 0.5) >= _lowTemp)
                        {
                            CurrentTemp = CurrentTemp - 0.5;
                            _temperatureListener?.TemperatureChanged(RoundToNearestHalf(_currentTemp));
                        }
                    }

                    break;
            }

            // Consuming every event, including a press that misses the circle, keeps the matching
            // Up coming here, so taps above or below the circle can step the value.
            return true;
        }

        public string TargetTemperatureText
        {
            get => _targetTemperatureText;
            set
            {
                _targetTemperatureText = value;
                Invalidate();
            }
        }

        public double LowTemp
        {
            get => _lowTemp;
            set
            {
                _lowTemp = value;
                Invalidate();
            }
        }

        public double HighTemp
        {
            get => _highTemp;
            set
            {
                _highTemp = value;
                Invalidate();
            }
        }

        public double CurrentTemp
        {
            get => _currentTemp;
            set
            {
                _currentTemp = value;
                // The content description pairs the label with the rounded temperature text for
                // accessibility services.
                ContentDescription = $"{_targetTemperatureText} {GetCurrentTempText()}";
                Invalidate();
            }
        }

        public ISetTemperatureWidgetListener TemperatureListener
        {
            get => _temperatureListener;
            set => _temperatureListener = value;
        }

        private double RoundToNearestHalf(double x)
        {
            // Rounds the doubled value with halves away from zero: 21.25 → 42.5 → 43 → 21.5, and
            // 21.74 → 43.48 → 43 → 21.5.
            return Math.Round(x * 2, MidpointRounding.AwayFromZero) / 2;
        }

        private string GetCurrentTempText()
        {
            // One decimal place and a degree sign, using the current UI culture's decimal
            // separator, e.g. 21.5°.
            return RoundToNearestHalf(_currentTemp).ToString("0.0°", System.Globalization.CultureInfo.CurrentUICulture.NumberFormat);
        }

        private double GetYPositionTemp(float yPosition)
        {
            // The inverse of GetTempYPosition. The gauge spans the height minus radius and padding
            // at both ends, so y at the top inset maps to HighTemp and y at the bottom inset maps
            // to LowTemp.
            var gaugeHeight = Height - (circleRadiusPx + circleTopBottomPaddingPx) * 2;
            var valueFraction = 1 - (double)(yPosition - circleRadiusPx - circleTopBottomPaddingPx) / gaugeHeight;
            var returnVal = ((_highTemp - _lowTemp) * valueFraction) + _lowTemp;
            return returnVal;
        }

        private int GetTempYPosition()
        {
            var gaugeHeight = Height - (circleRadiusPx + circleTopBottomPaddingPx) * 2;
            // Example at density 1: Height 400 gives gaugeHeight 400 − 126 = 274; CurrentTemp 20
            // with a range of 5 to 35 gives fraction 0.5 and y = 137 + 63 = 200.
            var valueFraction = 1 - ((_currentTemp - _lowTemp) / (_highTemp - _lowTemp));

            return (int)(gaugeHeight * valueFraction + circleRadiusPx + circleTopBottomPaddingPx);
        }

        /// <summary>
        /// Each constructor runs Initialise, which creates the paints and pixel sizes that OnDraw
        /// and OnTouchEvent use.
        /// </summary>
        public SetTemperatureWidget(Context context) : base(context)
        {
            Initialise(context);
        }

        public SetTemperatureWidget(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialise(context);
        }

        public SetTemperatureWidget(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialise(context);
        }
    }
}
