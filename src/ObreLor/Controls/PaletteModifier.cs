using System;
using System.Drawing;
using ObreLor.Forms;

namespace ObreLor.Controls
{
    /// <summary>
    /// Applies the adjuster's sliders to the colours selected in a PaletteControl. Multiple mode
    /// shifts every selected colour from its base colour; single mode sets them all to the
    /// slider values. The palette is changed in place and PaletteUpdated is raised with it.
    /// </summary>
    public class PaletteModifier
    {
        private ColorAdjuster adjuster;
        private PaletteControl paletteControl;
        private VerifyHandler vh;

        /// <summary>
        /// The colours adjustments start from; taken again on every selection change.
        /// </summary>
        private Color[] basePalette;

        public event Action<Color[]> PaletteUpdated;

        public ColorAdjuster Adjuster
        {
            get { return adjuster; }
        }

        /// <summary>
        /// Marked pending on every change made here.
        /// </summary>
        public VerifyHandler VH
        {
            set { vh = value; }
        }

        public PaletteModifier(ColorAdjuster srcAdjuster, PaletteControl srcPaletteControl)
        {
            adjuster = srcAdjuster;
            paletteControl = srcPaletteControl;

            adjuster.AdjustmentChanged += OnAdjust;
            adjuster.TrackModeChanged += ShowSelection;
            paletteControl.SelectionChange += x => UpdateBase();
            paletteControl.ColorSelection.BaseUpdated += UpdateBase;
        }

        public void SetBasePalette(Color[] srcPalette)
        {
            basePalette = (Color[])srcPalette.Clone();
            ShowSelection();
        }

        /// <summary>
        /// Loads a whole palette (e.g. from an .act file) into the shown one and reports it.
        /// </summary>
        public void SetPalette(Color[] srcPalette)
        {
            UpdatePalette(srcPalette);
            OnPaletteChanged();
        }

        /// <summary>
        /// Loads a whole palette into the shown one without raising PaletteUpdated.
        /// </summary>
        public void UpdatePalette(Color[] srcPalette)
        {
            Array.Copy(srcPalette, paletteControl.Palette, Math.Min(srcPalette.Length, paletteControl.Palette.Length));
            UpdateBase();
            paletteControl.Invalidate();
        }

        /// <summary>
        /// Sets every selected colour to the given colour.
        /// </summary>
        public void SetColor(byte r, byte g, byte b)
        {
            if (paletteControl.Palette == null || paletteControl.GetSelectedAmount() == 0)
                return;

            foreach (int index in paletteControl.ColorSelection.Indexes)
                paletteControl.Palette[index] = Color.FromArgb(r, g, b);

            UpdateBase();
            OnPaletteChanged();
        }

        public void Enable()
        {
            adjuster.Enable(true);
            paletteControl.Enabled = true;
        }

        public void Disable()
        {
            adjuster.Enable(false);
            paletteControl.Enabled = false;
        }

        private void UpdateBase()
        {
            if (paletteControl.Palette != null)
                basePalette = (Color[])paletteControl.Palette.Clone();

            ShowSelection();
        }

        /// <summary>
        /// Multiple mode starts again from a zero shift; single mode shows the first selected
        /// colour.
        /// </summary>
        private void ShowSelection()
        {
            if (adjuster.TrackMode != TrackMode.AdjustSingle || basePalette == null || paletteControl.GetSelectedAmount() == 0)
            {
                adjuster.SetValues(0, 0, 0);
                return;
            }

            Color c = basePalette[paletteControl.ColorSelection.Indexes[0]];

            if (adjuster.ColorMode == ColorMode.RGB)
                adjuster.SetValues(To5(c.R), To5(c.G), To5(c.B));
            else
                adjuster.SetValues((int)c.GetHue(), (int)Math.Round(c.GetSaturation() * 100), (int)Math.Round(c.GetBrightness() * 100));
        }

        private void OnAdjust()
        {
            if (paletteControl.Palette == null || basePalette == null || paletteControl.GetSelectedAmount() == 0 || adjuster.TrackMode == TrackMode.None)
                return;

            int v0 = adjuster.GetValue(0), v1 = adjuster.GetValue(1), v2 = adjuster.GetValue(2);
            bool shift = adjuster.TrackMode == TrackMode.AdjustMultiple;

            foreach (int index in paletteControl.ColorSelection.Indexes)
            {
                Color c = basePalette[index];

                if (adjuster.ColorMode == ColorMode.RGB)
                {
                    if (shift)
                        c = Color.FromArgb(To8(To5(c.R) + v0), To8(To5(c.G) + v1), To8(To5(c.B) + v2));
                    else
                        c = Color.FromArgb(To8(v0), To8(v1), To8(v2));
                }
                else
                {
                    if (shift)
                        c = FromHsl((c.GetHue() + v0 + 360) % 360, c.GetSaturation() + v1 / 100f, c.GetBrightness() + v2 / 100f);
                    else
                        c = FromHsl(v0, v1 / 100f, v2 / 100f);
                }

                paletteControl.Palette[index] = c;
            }

            OnPaletteChanged();
        }

        private void OnPaletteChanged()
        {
            paletteControl.Invalidate();

            if (vh != null)
                vh.Pending = true;

            if (PaletteUpdated != null)
                PaletteUpdated(paletteControl.Palette);
        }

        /// <summary>
        /// 8-bit channel to the game's 5 bits.
        /// </summary>
        private static int To5(int value)
        {
            return value >> 3;
        }

        /// <summary>
        /// 5-bit channel (kept to 0..31) to 8 bits as PaletteService reads them: 31 gives 248.
        /// </summary>
        private static int To8(int value)
        {
            value = Math.Max(0, Math.Min(31, value));
            return value << 3;
        }

        private static Color FromHsl(float h, float s, float l)
        {
            int r, g, b;
            ObreLor.Colors.ColorConverter.HlsToRgb(h, Math.Max(0f, Math.Min(1f, l)), Math.Max(0f, Math.Min(1f, s)), out r, out g, out b);
            return Color.FromArgb(r, g, b);
        }
    }
}
