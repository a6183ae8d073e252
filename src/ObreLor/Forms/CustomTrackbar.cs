/*
 * Draws and drives a horizontal trackbar whose integer value lies between Min and Max. Changes to
 * the bounds, the value or the size feed UpdateMvmtThreshold (pixels per value step) and
 * UpdateSliderRects (thumb and track rectangles), and Invalidate then lets the Paint handler draw
 * them. Mouse input takes one of two paths. Pressing on the thumb starts a drag that MouseMove
 * turns into whole steps, while pressing beside it jumps by ScrollLarge and repeats from a timer
 * until release. Both paths report new values through ValueChanged, which the Value setter itself
 * does not raise.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;

namespace ObreLor.Controls
{
    // https://social.msdn.microsoft.com/Forums/vstudio/en-US/bd469063-e63d-4bd9-8be8-2275a73d425b/cnet-trackbar-slider?forum=winformsdesigner
    public partial class CustomTrackbar : UserControl
    {
        private int min;
        private int max;
        private int trackValue;

        /// <summary>
        /// Client-area rectangles rebuilt by UpdateSliderRects; thumbRect is also the hit area for
        /// hover and drag.
        /// </summary>
        private Rectangle thumbRect;
        private Rectangle sliderRect;

        /// <summary>
        /// Drag anchor: startX and startValue hold the press position and value, so each move is
        /// measured from the press, not from the previous move.
        /// </summary>
        private bool holdingThumb = false;
        private int startX;
        private int startValue;

        /// <summary>
        /// Set once a press beside the thumb has jumped left or right; both set together means the
        /// thumb has passed the cursor.
        /// </summary>
        private bool holdMoveLeft = false;
        private bool holdMoveRight = false;

        /// <summary>
        /// Kept by UpdateOverThumb; it selects the Hot thumb state and lets a press start a drag.
        /// </summary>
        private bool overThumb = false;

        /// <summary>
        /// Repeats UpdateHoldMove while the button stays down; stays null until the first jump.
        /// </summary>
        private System.Timers.Timer holdTimer = null;

        /// <summary>
        /// Pixels per value step across the track width minus one thumb.
        /// </summary>
        private double mvmtThreshold;

        private int range
        {
            get {
                return max - min;
            }
        }

        /// <summary>
        /// Changing a bound recomputes the step size and thumb position; the stored value is left
        /// as it is.
        /// </summary>
        public int Min
        {
            set {
                min = value;
                UpdateMvmtThreshold();
                UpdateSliderRects();
                Invalidate();
            }
            get {
                return min;
            }
        }

        public int Max
        {
            set {
                max = value;
                UpdateMvmtThreshold();
                UpdateSliderRects();
                Invalidate();
            }
            get {
                return max;
            }
        }

        /// <summary>
        /// Sets the position without raising ValueChanged.
        /// </summary>
        public int Value
        {
            set {
                trackValue = value;
                UpdateSliderRects();
                Invalidate();
            }
            get {
                return trackValue;
            }
        }

        /// <summary>
        /// Plain auto-properties: changing them does not rebuild the rectangles until the next
        /// size, bound or value change.
        /// </summary>
        public int ThumbWidth { set; get; }
        public int ThumbHeight { set; get; }
        public int SliderHeight { set; get; }

        public int ScrollSmall { set; get; }
        public int ScrollLarge { set; get; }

        private int w
        {
            get {
                return ClientRectangle.Width;
            }
        }

        private int h
        {
            get {
                return ClientRectangle.Height;
            }
        }

        /// <summary>
        /// Raised with the new value after a drag step or a click-jump.
        /// </summary>
        public event Action<int> ValueChanged;

        public CustomTrackbar()
        {
            InitializeComponent();
            DoubleBuffered = true;

            UpdateMvmtThreshold();

            // Defaults give five positions, 0 to 4.
            Min           = 0;
            Max           = 4;
            ThumbWidth    = 6;
            ThumbHeight   = 4;
            SliderHeight  = 4;
            ScrollSmall   = 1;
            ScrollLarge   = 5;
            Value         = Min;

            UpdateSliderRects();
            Invalidate();
        }

        private void UpdateMvmtThreshold()
        {
            // Example: a 106 px wide control with ThumbWidth 6 and range 4 gives (106 - 6) / 4 =
            // 25 px per step; the double cast keeps the fraction.
            mvmtThreshold = (double)(w - ThumbWidth) / (range);
        }

        private void UpdateSliderRects()
        {
            // Left edge of the thumb. It is offset by min so that Min maps to x = 0. For
            // example, value 2 at 25 px per step gives x = 50.
            int thumbX = (int)(mvmtThreshold * (trackValue - min));

            // Both rectangles are centred vertically. The track runs from half a thumb in on the
            // left to half a thumb short on the right, so the thumb's centre meets the track ends
            // at Min and Max.
            thumbRect = new Rectangle(thumbX, (h / 2) - (ThumbHeight / 2), ThumbWidth, ThumbHeight);
            sliderRect = new Rectangle(ThumbWidth / 2, (h / 2) - (SliderHeight / 2), w - ThumbWidth, SliderHeight);
        }

        private void CustomTrackbar_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Hot while hovered or dragged, Disabled when the control is disabled.
            TrackBarThumbState thumbState = Enabled ? (overThumb || holdingThumb ? TrackBarThumbState.Hot : TrackBarThumbState.Normal) : TrackBarThumbState.Disabled;

            // Without visual styles (as on Mono) the renderer throws, so plain borders are drawn.
            if (!TrackBarRenderer.IsSupported)
            {
                ControlPaint.DrawBorder3D(g, sliderRect, Border3DStyle.Sunken);
                ControlPaint.DrawButton(g, thumbRect, Enabled ? ButtonState.Normal : ButtonState.Inactive);
                return;
            }

            TrackBarRenderer.DrawHorizontalTrack(g, sliderRect);
            TrackBarRenderer.DrawHorizontalThumb(g, thumbRect, thumbState);
        }

        private void ExecValueChanged()
        {
            if(ValueChanged != null)
            {
                ValueChanged(Value);
            }
        }

        private void CustomTrackbar_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover is tracked on every move so the thumb repaints when the cursor enters or
            // leaves it.
            bool changed = UpdateOverThumb(e);

            if (holdingThumb)
            {
                int movedX = (e.X - startX);

                int movedValue = 0;

                // Moves only toward a bound not yet reached; zero offset or a push against a held
                // bound returns early.
                if (movedX > 0 && startValue < max)
                {
                    // Adding half a step rounds to the nearest step. At 25 px per step, a 37 px
                    // drag gives (37 + 12.5) / 25 = 1.98, truncated to 1, while 38 px gives 2.
                    movedValue = startValue + (int)((movedX + (mvmtThreshold / 2)) / mvmtThreshold);
                    if (movedValue > max)
                    {
                        movedValue = max;
                    }
                }
                else if (movedX < 0 && startValue > min)
                {
                    // Mirrors the rightward case on the absolute distance, clamped at min.
                    movedValue = startValue - (int)((Math.Abs(movedX) + (mvmtThreshold / 2)) / mvmtThreshold);
                    if (movedValue < this.min)
                    {
                        movedValue = min;
                    }
                }
                else return;
                

                // trackValue is written directly, so the rectangles are rebuilt here, and the
                // event fires only for an actual change.
                if (movedValue != Value)
                {
                    trackValue = movedValue;
                    UpdateSliderRects();
                    changed = true;

                    ExecValueChanged();
                }
            }

            if (changed)
            {
                Invalidate();
            }
        }

        private bool UpdateHoldMove()
        {
            // Reads the live cursor position because timer ticks carry no mouse arguments.
            Point cur = PointToClient(Cursor.Position);

            if (ClientRectangle.Contains(cur))
            {
                int newValue = Value;

                // Only presses beside the thumb jump; a press on the thumb leaves newValue
                // unchanged.
                if (cur.X > thumbRect.Right || cur.X < thumbRect.Left)
                {
                    if (holdMoveLeft || holdMoveRight)
                    {
                        // Once a jump has happened, later repeats run every 75 ms instead of the
                        // initial 500 ms.
                        holdTimer.Interval = 75;
                    }

                    if (cur.X > thumbRect.Right)
                    {
                        // Example: Value 2, ScrollLarge 5 and Max 4 give 7, clamped to 4.
                        newValue = Value + ScrollLarge;

                        if (newValue > Max)
                        {
                            newValue = Max;
                        }

                        holdMoveRight = true;
                    }
                    else if (cur.X < thumbRect.Left)
                    {
                        newValue = Value - ScrollLarge;
                        if (newValue < Min)
                        {
                            newValue = Min;
                        }

                        holdMoveLeft = true;
                    }
                }

                // A jump carried the thumb past the cursor, so repeating stops and the timer is
                // dropped rather than jumping back.
                if(holdMoveLeft && holdMoveRight)
                {
                    holdMoveLeft = false;
                    holdMoveRight = false;
                    holdTimer.Stop();
                    holdTimer = null;
                    return false;
                }

                // Returning true tells MouseDown to start the repeat timer; at a bound nothing
                // changes and no timer starts.
                if (newValue != this.Value)
                {
                    Value = newValue;
                    UpdateSliderRects();
                    Invalidate();

                    ExecValueChanged();

                    return true;
                }
            }
            else if (holdTimer != null)
            {
                // Cursor left the control: repeating stops, but the timer object is kept.
                holdTimer.Stop();
            }

            return false;
        }

        private void CustomTrackbar_MouseDown(object sender, MouseEventArgs e)
        {
            // A press on the thumb begins a drag and records the anchor for MouseMove.
            if (!holdingThumb && overThumb)
            {
                holdingThumb = true;
                startValue = Value;
                startX = e.X;
            }
            
            if(UpdateHoldMove())
            {
                holdTimer = new System.Timers.Timer(500);

                holdTimer.Elapsed += (object o, System.Timers.ElapsedEventArgs x) => {
                    // Elapsed runs on a thread-pool thread, so the update is marshalled to the UI
                    // thread with Invoke.
                    this.Invoke(new Action(() => UpdateHoldMove() ));
                };

                holdTimer.AutoReset = true;
                holdTimer.Start();
            }
        }

        private void CustomTrackbar_SizeChanged(object sender, EventArgs e)
        {
            // Resizing changes the pixels per step, so the rectangles are recomputed.
            UpdateMvmtThreshold();
            UpdateSliderRects();
            Invalidate();
        }

        private void CustomTrackbar_MouseUp(object sender, MouseEventArgs e)
        {
            // Release ends both the repeat and the drag, and the hover state is rechecked at the
            // release point.
            if (holdTimer != null)
            {
                holdTimer.Stop();
            }

            holdingThumb = false;
            holdMoveRight = false;
            holdMoveLeft = false;

            UpdateOverThumb(e);
            Invalidate();
        }

        private bool UpdateOverThumb(MouseEventArgs e)
        {
            bool changed = false;
            
            // Returns whether the hover state flipped, so callers can skip repainting when nothing
            // changed.
            if (thumbRect.Contains(e.Location))
            {
                changed = (!overThumb);
                overThumb = true;
            }
            else
            {
                changed = overThumb;
                overThumb = false;
            }
            return changed;
        }
    }
}
