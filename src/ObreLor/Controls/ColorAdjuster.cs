/*
 * Keeps three sliders, and optionally their labels and text boxes, in step for one colour
 * adjustment, with ranges that follow the current track mode and colour mode. The slider values
 * are the single source: labels and boxes are rewritten from them by UpdateText, and GetValue
 * reads them back. Changing either mode resets every slider to 0 through UpdateRanges and then
 * raises that mode's event. A shared preventUpdates flag marks changes this class makes itself, so
 * only moves by the user reach AdjustmentChanged.
 */
using System;
using System.Windows.Forms;
using ObreLor.Forms;

namespace ObreLor.Controls
{
    /// <summary>
    /// Three sliders for red, green and blue (or hue, saturation and lightness). In
    /// TrackMode.AdjustSingle they hold the colour itself, RGB channels 0 to 31 as in the game's
    /// 5-bit colours, hue 0 to 359, saturation and lightness 0 to 100. In TrackMode.AdjustMultiple
    /// they hold a shift from the base colours, centred on 0.
    /// </summary>
    public class ColorAdjuster
    {
        private static readonly string[] rgbNames = { "R", "G", "B" };
        private static readonly string[] hslNames = { "H", "S", "L" };

        /// <summary>
        /// Only one of these two arrays is set, by whichever constructor ran. Every member that
        /// touches a slider checks trackBars for null and otherwise uses customTrackbars, in R, G,
        /// B (or H, S, L) order.
        /// </summary>
        private TrackBar[] trackBars;
        private CustomTrackbar[] customTrackbars;
        private Label[] labels;
        private TextBox[] textboxes;

        private TrackMode trackMode = TrackMode.AdjustMultiple;
        private ColorMode colorMode = ColorMode.RGB;

        /// <summary>
        /// True while this class itself moves sliders or rewrites text, so the change events that
        /// causes neither feed back into each other nor raise AdjustmentChanged.
        /// </summary>
        private bool preventUpdates;

        /// <summary>
        /// Raised when the user moves a slider or types a value.
        /// </summary>
        public event Action AdjustmentChanged;

        /// <summary>
        /// Raised after SetMode has reset the sliders.
        /// </summary>
        public event Action TrackModeChanged;

        public event Action<ColorMode> OnChangeColorMode;

        public TrackMode TrackMode
        {
            get { return trackMode; }
        }

        public ColorMode ColorMode
        {
            get { return colorMode; }
        }

        public ColorAdjuster(CustomTrackbar r, CustomTrackbar g, CustomTrackbar b)
        {
            customTrackbars = new CustomTrackbar[] { r, g, b };
            foreach (CustomTrackbar track in customTrackbars)
                track.ValueChanged += x => OnTrackValueChanged();

            // With the default AdjustMultiple and RGB modes, each slider starts at -31 to 31 and
            // holds 0.
            UpdateRanges();
        }

        public ColorAdjuster(TrackBar r, TrackBar g, TrackBar b)
        {
            trackBars = new TrackBar[] { r, g, b };
            foreach (TrackBar track in trackBars)
                track.ValueChanged += (o, e) => OnTrackValueChanged();

            UpdateRanges();
        }

        public void SetLabels(Label r, Label g, Label b)
        {
            labels = new Label[] { r, g, b };
            UpdateText();
        }

        public void SetTextboxes(TextBox r, TextBox g, TextBox b)
        {
            textboxes = new TextBox[] { r, g, b };
            // The handler is attached before UpdateText fills the boxes; the guard UpdateText sets
            // keeps that fill from being parsed back as typed input.
            foreach (TextBox tb in textboxes)
                tb.TextChanged += OnTextboxChanged;

            UpdateText();
        }

        public void SetMode(TrackMode mode)
        {
            trackMode = mode;
            UpdateRanges();

            // Listeners run after the sliders are already back at 0, so any values they set are
            // kept.
            if (TrackModeChanged != null)
                TrackModeChanged();
        }

        public void SetColorMode(ColorMode mode)
        {
            colorMode = mode;
            UpdateRanges();

            if (OnChangeColorMode != null)
                OnChangeColorMode(mode);
        }

        public int GetValue(int channel)
        {
            return trackBars != null ? trackBars[channel].Value : customTrackbars[channel].Value;
        }

        /// <summary>
        /// Shows values without raising AdjustmentChanged; each is kept inside its slider's range.
        /// </summary>
        public void SetValues(int v0, int v1, int v2)
        {
            int[] values = { v0, v1, v2 };

            preventUpdates = true;
            for (int i = 0; i < 3; i++)
            {
                // Clamping example: in single HSL mode a hue of 400 becomes 359, and a saturation
                // of -5 becomes 0.
                int value = Math.Max(GetMin(i), Math.Min(GetMax(i), values[i]));

                if (trackBars != null)
                    trackBars[i].Value = value;
                else
                    customTrackbars[i].Value = value;
            }
            preventUpdates = false;

            UpdateText();
        }

        public void Enable(bool enable)
        {
            for (int i = 0; i < 3; i++)
            {
                if (trackBars != null)
                    trackBars[i].Enabled = enable;
                else
                    customTrackbars[i].Enabled = enable;

                if (textboxes != null)
                    textboxes[i].Enabled = enable;
            }
        }

        private int GetMax(int channel)
        {
            if (colorMode == ColorMode.RGB)
                return 31;

            // A hue shift needs only half a turn either way, -180 to 180, because larger shifts
            // wrap round.
            if (channel == 0)
                return trackMode == TrackMode.AdjustMultiple ? 180 : 359;

            return 100;
        }

        private int GetMin(int channel)
        {
            if (trackMode != TrackMode.AdjustMultiple)
                return 0;

            // For example, in multiple mode RGB channels go down to -31, the hue to -180, and
            // saturation or lightness to -100.
            return -(colorMode == ColorMode.RGB ? 31 : (channel == 0 ? 180 : 100));
        }

        /// <summary>
        /// Sets each slider's range for the current modes and puts it back to 0.
        /// </summary>
        private void UpdateRanges()
        {
            preventUpdates = true;
            for (int i = 0; i < 3; i++)
            {
                if (trackBars != null)
                {
                    trackBars[i].Minimum = GetMin(i);
                    trackBars[i].Maximum = GetMax(i);
                    // 0 lies inside every range these modes give, so this assignment always fits
                    // between Minimum and Maximum.
                    trackBars[i].Value = 0;
                }
                else
                {
                    customTrackbars[i].Min = GetMin(i);
                    customTrackbars[i].Max = GetMax(i);
                    customTrackbars[i].Value = 0;
                }
            }
            preventUpdates = false;

            UpdateText();
        }

        private void UpdateText()
        {
            string[] names = colorMode == ColorMode.RGB ? rgbNames : hslNames;

            preventUpdates = true;
            for (int i = 0; i < 3; i++)
            {
                // With text boxes beside them, the labels only name the channel.
                if (labels != null)
                    labels[i].Text = textboxes != null ? names[i] : names[i] + ": " + GetValue(i).ToString();

                // Setting Text raises TextChanged; the guard set above makes OnTextboxChanged
                // return at once.
                if (textboxes != null)
                    textboxes[i].Text = GetValue(i).ToString();
            }
            preventUpdates = false;
        }

        private void OnTrackValueChanged()
        {
            if (preventUpdates)
                return;

            // The text is brought up to date before listeners run, so it matches the values they
            // read.
            UpdateText();

            if (AdjustmentChanged != null)
                AdjustmentChanged();
        }

        /// <summary>
        /// A typed number inside the channel's range moves its slider; anything else is ignored.
        /// </summary>
        private void OnTextboxChanged(object sender, EventArgs e)
        {
            if (preventUpdates)
                return;

            // The sender's position in the array is the channel it edits.
            int channel = Array.IndexOf(textboxes, sender);
            int value;

            // Partial input such as "-" or an empty box fails to parse and is skipped, as is 40 in
            // RGB mode. The box keeps the typed text and the slider stays where it was.
            if (!int.TryParse(textboxes[channel].Text, out value) || value < GetMin(channel) || value > GetMax(channel))
                return;

            // Under the guard, the slider's own ValueChanged returns early. AdjustmentChanged is
            // therefore raised only once, below, and the box is not rewritten while the user is
            // typing.
            preventUpdates = true;
            if (trackBars != null)
                trackBars[channel].Value = value;
            else
                customTrackbars[channel].Value = value;
            preventUpdates = false;

            if (AdjustmentChanged != null)
                AdjustmentChanged();
        }
    }
}
