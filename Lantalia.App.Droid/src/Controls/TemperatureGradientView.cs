/*
 * Paints a background coloured from up to two optional temperatures, using colours from
 * TemperatureColorService. When both temperatures are present and neither show-only flag is set,
 * it draws a left-to-right two-colour gradient. Otherwise it fills with one colour,
 * currentSingleColor. The temperature setters either snap that colour to its new value or start a
 * 700 ms fade from it. They do this by recording start and end colours and a start time, which
 * OnDraw reads to interpolate each frame and reschedule itself every 25 ms. Every draw ends with a
 * faint darkening toward the bottom.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Math = System.Math;
using JavaSystem = Java.Lang.JavaSystem;
using Lantalia.App.Core.Services;
using Color = Android.Graphics.Color;

namespace Lantalia.App.Droid.Controls
{
    [Register("lantalia.app.droid.controls.TemperatureGradientView")]
    public class TemperatureGradientView : View
    {
        /// <summary>
        /// Fade length in milliseconds. OnDraw treats any redraw up to this long after
        /// animationStartTime as a fade frame.
        /// </summary>
        private const int AnimationDuration = 700;
        /// <summary>
        /// Stays 0 until the first fade starts. Until then, animTime in OnDraw equals the whole
        /// epoch time, so no fade runs on earlier draws.
        /// </summary>
        private long animationStartTime;
        /// <summary>
        /// Both temperature setters write this colour unless the other temperature is the only one
        /// shown, so the single fill shows whichever shown temperature was set or faded to last.
        /// </summary>
        private Color currentSingleColor;
        private Color animStartColor;
        private Color animEndColor;

        private Paint oneColorPaint;
        private Paint twoColorPaint;
        private Paint bwBlendPaint;

        private bool _showTemperature1Only;
        private bool _showTemperature2Only;
        private bool _animateChanges;
        private Double? _temperature1;
        private Double? _temperature2;

        public TemperatureGradientView(Context context) : base(context)
        {
            Initialise();
        }

        public TemperatureGradientView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialise();
        }

        public TemperatureGradientView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialise();
        }

        private void Initialise()
        {
            _showTemperature1Only = false;
            _showTemperature2Only = false;
            oneColorPaint = new Paint { AntiAlias = true };
            twoColorPaint = new Paint { AntiAlias = true };
            bwBlendPaint = new Paint { AntiAlias = true };
        }

        public bool ShowTemperature1Only
        {
            get { return _showTemperature1Only; }
            set
            {
                _showTemperature1Only = value;
                Invalidate();
            }
        }

        public bool ShowTemperature2Only
        {
            get { return _showTemperature2Only; }
            set
            {
                _showTemperature2Only = value;
                Invalidate();
            }
        }

        public bool AnimateChanges
        {
            get { return _animateChanges; }
            set
            {
                _animateChanges = value;
                Invalidate();
            }
        }

        public Double? Temperature1
        {
            get { return _temperature1; }
            set
            {
                // A fade starts only when all of these hold: changes are animated, the old and new
                // values both exist, temperature 2 is not shown alone, and the service reports
                // different colours. Otherwise the colour snaps to its new value.
                if (AnimateChanges && _temperature1 != null && value != null &&
                    !_showTemperature2Only && TemperatureColorService.ColorsAreDifferent(
                        (Double)value, (Double)_temperature1))
                {
                    // Starts from the colour shown now, which OnDraw rewrites on each fade frame.
                    // A change made mid-fade therefore continues from the partly faded colour.
                    animStartColor = new Color(currentSingleColor.ToArgb());
                    animEndColor = new Color(TemperatureColorService.GetStartGradientColorForTemperature(((Double)value)));

                    _temperature1 = value;

                    // Restarting the clock makes the next OnDraw frames interpolate toward
                    // animEndColor.
                    animationStartTime = JavaSystem.CurrentTimeMillis();

                    Invalidate();
                }
                else
                {
                    // Setting null stores the null but keeps currentSingleColor and requests no
                    // redraw.
                    _temperature1 = value;
                    if (_temperature1 != null && !_showTemperature2Only)
                    {
                        currentSingleColor = new Color(TemperatureColorService.GetStartGradientColorForTemperature(((Double)_temperature1)));
                        Invalidate();
                    }
                }
            }
        }

        public Double? Temperature2
        {
            get { return _temperature2; }
            set
            {
                // Mirrors Temperature1, with the roles of the two show-only flags swapped.
                if (AnimateChanges && _temperature2 != null && value != null &&
                    !_showTemperature1Only && TemperatureColorService.ColorsAreDifferent(
                        (Double)value, (Double)_temperature2))
                {
                    animStartColor = new Color(currentSingleColor.ToArgb());
                    animEndColor = new Color(TemperatureColorService.GetStartGradientColorForTemperature(((Double)value)));

                    _temperature2 = value;

                    animationStartTime = JavaSystem.CurrentTimeMillis();

                    Invalidate();
                }
                else
                {
                    _temperature2 = value;
                    if (_temperature2 != null && !_showTemperature1Only)
                    {
                        currentSingleColor = new Color(TemperatureColorService.GetStartGradientColorForTemperature(((Double)_temperature2)));
                        Invalidate();
                    }
                }
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            var animTime = JavaSystem.CurrentTimeMillis() - animationStartTime;

            var doingAnimation = false;
            float animationFraction = 0f;

            // Are we doing an animation?
            if (animTime <= AnimationDuration)
            {
                doingAnimation = true;
                // For example, a change made 350 ms ago gives a fraction of 0.5. Past 700 ms no
                // further frame is scheduled, and the colour stays where the last frame left it.
                animationFraction = animTime / (float)AnimationDuration;

                // Schedule next stage of animation
                PostInvalidateDelayed(25);
            }

            // This gradient ignores any fade, although fade frames are still scheduled while one
            // is running.
            if (_temperature1 != null && _temperature2 != null && !_showTemperature1Only && !_showTemperature2Only)
            {
                // Draw 2-colour gradient.
                var temp1Color = new Color(TemperatureColorService.GetStartGradientColorForTemperature((double)_temperature1));
                var temp2Color = new Color(TemperatureColorService.GetStartGradientColorForTemperature((double)_temperature2));
                twoColorPaint.SetShader(new LinearGradient(0, 0, (float)canvas.Width, 0, temp1Color, temp2Color,
                    Shader.TileMode.Clamp));
                canvas.DrawPaint(twoColorPaint);
            }
            else if ((_temperature1 != null && !_showTemperature2Only) || (_temperature2 != null && !_showTemperature1Only))
            {
                // Draw single-colour gradient.

                if (doingAnimation)
                {
                    // Stored back so the colour persists after the fade ends and becomes the start
                    // colour of the next fade.
                    currentSingleColor =
                        new Color(TemperatureColorService.InterpolateColor(animationFraction, animStartColor.ToArgb(), animEndColor.ToArgb()));
                }

                oneColorPaint.Color = currentSingleColor;
                canvas.DrawPaint(oneColorPaint);
            }

            // Transparent to greyish-black from top to bottom.
            bwBlendPaint.SetShader(new LinearGradient(0, 0, 0, canvas.Height,
                Color.Transparent, Color.Argb(8, 0, 0, 0),
                Shader.TileMode.Clamp));
            // SrcOver lays the dark gradient over whatever fill was drawn. The top stays unchanged
            // and the bottom is deepened by at most alpha 8 of 255. This overlay is drawn even
            // when neither fill branch ran.
            bwBlendPaint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcOver));
            canvas.DrawPaint(bwBlendPaint);
        }
    }
}
