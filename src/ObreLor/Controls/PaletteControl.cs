using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObreLor.Controls
{
    /// <summary>
    /// Shows one 64 colour palette as an 8 x 8 grid of swatches. A click selects one colour,
    /// Ctrl+click adds or removes one, Shift+click selects the run from the last clicked colour.
    /// The loaded array is edited in place, so the caller's palette sees every change.
    /// </summary>
    public class PaletteControl : UserControl
    {
        private const int numColumns = 8;
        private const int numRows = 8;

        private Color[] palette;
        private ColorSelection colorSelection = new ColorSelection();
        private int lastClicked = -1;

        /// <summary>
        /// Raised with the number of selected colours whenever the selection changes.
        /// </summary>
        public event Action<int> SelectionChange;

        /// <summary>
        /// The loaded palette array itself, not a copy.
        /// </summary>
        public Color[] Palette
        {
            get { return palette; }
        }

        public ColorSelection ColorSelection
        {
            get { return colorSelection; }
        }

        public PaletteControl()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public void LoadPalette(Color[] srcPalette)
        {
            palette = srcPalette;
            Invalidate();
        }

        public void ClearSelection()
        {
            colorSelection.Indexes.Clear();
            lastClicked = -1;
            OnSelectionChange();
        }

        public int GetSelectedAmount()
        {
            return colorSelection.Indexes.Count;
        }

        private Rectangle GetCellRect(int index)
        {
            int cellWidth = (ClientSize.Width - 1) / numColumns;
            int cellHeight = (ClientSize.Height - 1) / numRows;
            return new Rectangle((index % numColumns) * cellWidth, (index / numColumns) * cellHeight, cellWidth, cellHeight);
        }

        private int GetIndexFromPoint(Point pt)
        {
            int cellWidth = (ClientSize.Width - 1) / numColumns;
            int cellHeight = (ClientSize.Height - 1) / numRows;

            if (cellWidth <= 0 || cellHeight <= 0 || pt.X < 0 || pt.Y < 0)
                return -1;

            int x = pt.X / cellWidth;
            int y = pt.Y / cellHeight;

            if (x >= numColumns || y >= numRows)
                return -1;

            return y * numColumns + x;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            for (int i = 0; i < numColumns * numRows; i++)
            {
                Rectangle rect = GetCellRect(i);
                Color color = (palette != null && i < palette.Length) ? palette[i] : SystemColors.Control;

                using (SolidBrush brush = new SolidBrush(Enabled ? color : ControlPaint.Light(color)))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }

                e.Graphics.DrawRectangle(Pens.Black, rect);
            }

            // Selected colours get a white frame inside a black one, so it shows on any colour.
            foreach (int index in colorSelection.Indexes)
            {
                Rectangle rect = GetCellRect(index);
                rect.Inflate(-1, -1);
                e.Graphics.DrawRectangle(Pens.White, rect);
                rect.Inflate(-1, -1);
                e.Graphics.DrawRectangle(Pens.Black, rect);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (!Enabled || palette == null || e.Button != MouseButtons.Left)
                return;

            int index = GetIndexFromPoint(e.Location);
            if (index == -1)
                return;

            List<int> indexes = colorSelection.Indexes;

            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (indexes.Contains(index))
                    indexes.Remove(index);
                else
                    indexes.Add(index);
            }
            else if ((ModifierKeys & Keys.Shift) == Keys.Shift && lastClicked != -1)
            {
                indexes.Clear();
                for (int i = Math.Min(lastClicked, index); i <= Math.Max(lastClicked, index); i++)
                    indexes.Add(i);
            }
            else
            {
                indexes.Clear();
                indexes.Add(index);
            }

            lastClicked = index;
            OnSelectionChange();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        private void OnSelectionChange()
        {
            Invalidate();

            if (SelectionChange != null)
                SelectionChange(colorSelection.Indexes.Count);
        }
    }

    /// <summary>
    /// The selected palette indexes. UpdateBaseFromPrev makes the colours as they are now the
    /// base that later slider adjustments start from.
    /// </summary>
    public class ColorSelection
    {
        private List<int> indexes = new List<int>();

        public List<int> Indexes
        {
            get { return indexes; }
        }

        public event Action BaseUpdated;

        public void UpdateBaseFromPrev()
        {
            if (BaseUpdated != null)
                BaseUpdated();
        }
    }
}
