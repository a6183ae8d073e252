/*
 * Lets a user tune the layout and colours of a SpriteSelector while it runs, and loads a chosen
 * sprite group with its palette into it. Each numeric setting is an entry in modifyOptions made of
 * a setter action, a TrackBar and a Label. InitModifyControls wires scroll and wheel events for
 * every entry and pushes the selector's current values into the controls. UpdateValue then copies
 * slider moves back into the selector's fields and redraws it. Colour and font buttons open a
 * dialog and write the result straight to the selector, and dontDoUpdates holds back change
 * handlers while the constructor fills in the controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.Controls;
using ObreLor.Controls.Sprites;
using ObreLor.GameData;
using ObreLor.Sprites;

namespace ObreLor.Forms
{
    public partial class TestImageSelector : Form
    {
        private GameSpec spec;
        private SpriteTile[] allTiles;
        private SpriteInfo[] spriteInfos;
        private Color[] pallet;
        private const int numTiles = 12;

        private int mainIndex;

        SelectorHelper sh;

        /// <summary>
        /// Each entry binds a setter action to its TrackBar and value Label; the action's int is
        /// the entry's own index in this list, and its bool is true only for the initial push of
        /// selector values into the controls.
        /// </summary>
        List<Tuple<Action<int, bool>, TrackBar, Label>> modifyOptions = new List<Tuple<Action<int, bool>, TrackBar, Label>>();

        /// <summary>
        /// The selector every control edits; the constructor sets it to the caller's selector, or
        /// to the embedded spriteSelector1 when none is passed.
        /// </summary>
        private SpriteSelector targetSelector;

        /// <summary>
        /// While true, the group combo and centre-tiles handlers return early, and so does the
        /// border-width setter unless initializing; it is cleared once the constructor has
        /// populated the controls.
        /// </summary>
        private bool dontDoUpdates = true;

        public TestImageSelector(GameSpec srcGameSpec, SpriteSelector srcSelector = null)
        {
            InitializeComponent();

            this.spec = srcGameSpec;

            this.AutoScroll = true;
            this.AutoScrollMinSize = new Size(0, 100);

            this.targetSelector = srcSelector == null ? spriteSelector1 : srcSelector;

            // Combo item i stands for SpriteGroups[i] and its index is later used as that group
            // index; at least one group is needed, since SelectedIndex = 0 below throws on an
            // empty list.
            for (int i = 0; i < this.spec.SpriteGroups.Count; i++)
            {
                cbSelectSpriteGroup.Items.Add(i.ToString());
            }

            // The target is passed by ref, which C# allows only for fields, so UpdateValue writes
            // the slider value straight into the selector's field.
            modifyOptions.Add(new Tuple<Action<int, bool>, TrackBar, Label>(
                (index, init) => { this.UpdateValue(index, ref targetSelector.TileWidth, init); },
                tbTileWidth, lblTileWidth));

            modifyOptions.Add(new Tuple<Action<int, bool>, TrackBar, Label>(
               (index, init) => { this.UpdateValue(index, ref targetSelector.TileHeight, init); },
               tbTileHeight, lblTileHeight));

            modifyOptions.Add(new Tuple<Action<int, bool>, TrackBar, Label>(
               (index, init) => { this.UpdateValue(index, ref targetSelector.FooterHeight, init); },
               tbSetFooterHeight, lblFooterHeight));

            modifyOptions.Add(new Tuple<Action<int, bool>, TrackBar, Label>(
               (index, init) => { this.UpdateValue(index, ref targetSelector.CtrlPaddingX, init); },
               tbSetPaddingX, lblPaddingX));

            modifyOptions.Add(new Tuple<Action<int, bool>, TrackBar, Label>(
               (index, init) => { this.UpdateValue(index, ref targetSelector.CtrlPaddingY, init); },
               tbSetPaddingY, lblPaddingY));

            modifyOptions.Add(new Tuple<Action<int, bool>, TrackBar, Label>(
               (index, init) => { this.UpdateValue(index, ref targetSelector.TileMarginX, init); },
               tbSetMarginX, lblTileMarginX));

            modifyOptions.Add(new Tuple<Action<int, bool>, TrackBar, Label>(
               (index, init) => { this.UpdateValue(index, ref targetSelector.TileMarginY, init); },
               tbSetMarginY, lblTileMarginY));

            modifyOptions.Add(new Tuple<Action<int, bool>, TrackBar, Label>(
               (index, init) => { this.UpdateValue(index, ref targetSelector.TilePaddingX, init); },
               tbSetTilePaddingX, lblTilePaddingX));

            modifyOptions.Add(new Tuple<Action<int, bool>, TrackBar, Label>(
               (index, init) => { this.UpdateValue(index, ref targetSelector.TilePaddingY, init); },
               tbSetTilePaddingY, lblTilePaddingY));

            modifyOptions.Add(new Tuple<Action<int, bool>, TrackBar, Label>(
                (index, init) => { this.UpdateValue(index, ref targetSelector.TilePaddingY, init); },
                tbSetTilePaddingY, lblTilePaddingY));

            modifyOptions.Add(new Tuple<Action<int, bool>, TrackBar, Label>(
                (index, init) =>
                {
                    if (dontDoUpdates && !init) return;

                    this.UpdateValue(index, ref targetSelector.TileBorderWidth, init);
                },
                tbSetBorderWidth, lblBorderWidth));

            modifyOptions.Add(new Tuple<Action<int, bool>, TrackBar, Label>(
                (index, init) =>
                {
                    this.UpdateValue(index, ref targetSelector.TileBorderWidthSelected, init);

                    // Keeps the unselected border no wider than the selected one: lowering the
                    // selected width to 3 while the border width is 5 sets the border width to 3
                    // and caps its slider at 3.
                    if (targetSelector.TileBorderWidth > targetSelector.TileBorderWidthSelected)
                    {
                        targetSelector.TileBorderWidth = targetSelector.TileBorderWidthSelected;
                        tbSetBorderWidth.Maximum = targetSelector.TileBorderWidthSelected;
                    }
                },
                tbBorderWidthSelected, lblBorderWidthSelected));

            // Built with the same selector the controls edit, so sprite groups it loads appear in
            // the selector being tuned.
            this.sh = new SelectorHelper(this.spec, this.targetSelector);

            dontDoUpdates = true;

            this.InitModifyControls();

            // Raises SelectedIndexChanged, which is ignored here because dontDoUpdates is still
            // true; group 0 is loaded explicitly below instead.
            this.cbSelectSpriteGroup.SelectedIndex = 0;

            dontDoUpdates = false;

            // The cast requires spec to be a GameJJBA; the palette is read from the unit palette
            // address with the same index as the group.
            sh.LoadSpriteGroup(this.spec.SpriteGroups[0], PaletteService.GetPalette(spec,
                ((GameJJBA)spec).GetUnitPaletteAddr(0)));
        }

        private void LoadSpriteGroup(int index)
        {

        }

        #region UI Controls

        private void InitModifyControls()
        {
            btnSetBGColor.BackColor = targetSelector.BackColor;
            btnSetBorderColor.BackColor = targetSelector.TileBorderColor;
            btnTileBGColor.BackColor = targetSelector.TileBGColor;
            btnSetTileDescFont.Text = targetSelector.FooterFont.FontFamily.Name;
            btnSetTileFontColor.BackColor = targetSelector.FooterFontBrush.Color;
            chkCenterTiles.Checked = targetSelector.CenterTiles;

            btnSetSelectedBorderColor.BackColor = targetSelector.TileBorderColorSelected;

            for (int i = 0; i < modifyOptions.Count; i++)
            {
                TrackBar targetTrackBar = modifyOptions[i].Item2;
                // The Func factory is invoked with i so each handler keeps its own copy of the
                // index; a lambda capturing the loop variable directly would see its final value
                // in every handler.
                targetTrackBar.Scroll += new Func<int, EventHandler>(index => (o, e) =>
                {
                    this.modifyOptions[index].Item1(index, false);
                })(i);
                targetTrackBar.Minimum = 0;
                // The range is set before the initial call below, because assigning a TrackBar
                // Value outside Minimum..Maximum throws; the selector's values must therefore lie
                // within 0..500.
                targetTrackBar.Maximum = 500;

                // The wheel moves the slider one step per event; marking the event handled stops
                // the TrackBar's own wheel handling from also moving it. At a limit, e.g. 500 with
                // the wheel up, the value stays put but the setter still runs.
                targetTrackBar.MouseWheel += new Func<int, MouseEventHandler>(index => (o, e) =>
                {
                    (e as HandledMouseEventArgs).Handled = true;

                    if (e.Delta > 0)
                    {
                        if (((TrackBar)o).Value < ((TrackBar)o).Maximum)
                        {
                            ((TrackBar)o).Value++;
                        }
                    }
                    else if (((TrackBar)o).Value > ((TrackBar)o).Minimum)
                    {
                        ((TrackBar)o).Value--;
                    }
                    this.modifyOptions[index].Item1(index, false);
                })(i);
                // With init set to true this copies the selector's current field into the slider
                // and label without redrawing anything.
                modifyOptions[i].Item1(i, true);
            }
        }

        /// <summary>
        /// When initializing, data flows from the field into the controls. Otherwise it flows from
        /// the slider into the field, after which the tiles are rebuilt and the selector is
        /// repainted.
        /// </summary>
        private void UpdateValue(int index, ref int value, bool initializing = false)
        {
            if (initializing)
            {
                modifyOptions[index].Item2.Value = value;
                modifyOptions[index].Item3.Text = value.ToString();
                return;
            }

            value = modifyOptions[index].Item2.Value;
            modifyOptions[index].Item3.Text = value.ToString();

            targetSelector.UpdateTiles();
            this.targetSelector.Invalidate();
        }

        private void btnSetBorderColor_Click(object sender, EventArgs e)
        {
            Color selectedColor = this.GetColorFromDlg();

            // Color.Empty marks a cancelled dialog, so nothing is changed.
            if (selectedColor == Color.Empty) return;

            btnSetBorderColor.BackColor = selectedColor;

            targetSelector.TileBorderColor = selectedColor;

            targetSelector.UpdateTiles();
            targetSelector.Invalidate();
        }

        private void btnSetBGColor_Click(object sender, EventArgs e)
        {
            Color selectedColor = this.GetColorFromDlg();

            if (selectedColor == Color.Empty) return;

            btnSetBGColor.BackColor = selectedColor;

            // Only the control's background changes here; the tiles are not rebuilt.
            targetSelector.BackColor = selectedColor;
        }

        private void btnTileBGColor_Click(object sender, EventArgs e)
        {
            Color selectedColor = this.GetColorFromDlg();

            if (selectedColor == Color.Empty) return;

            btnTileBGColor.BackColor = selectedColor;

            targetSelector.TileBGColor = selectedColor;
            targetSelector.UpdateTiles();
            targetSelector.Invalidate();
        }

        private void btnSetTileDescFont_Click(object sender, EventArgs e)
        {
            FontDialog dlg = new FontDialog();
            // Seeds the dialog with the current footer font so it opens on that font.
            dlg.Font = targetSelector.FooterFont;

            if (dlg.ShowDialog() != DialogResult.OK) return;

            this.btnSetTileDescFont.Text = dlg.Font.Name;
            targetSelector.FooterFont = dlg.Font;

            targetSelector.UpdateTiles();
            targetSelector.Invalidate();
        }

        /// <summary>
        /// Returns the chosen colour, or Color.Empty when the dialog is not closed with OK.
        /// </summary>
        private Color GetColorFromDlg()
        {
            ColorDialog dlg = new ColorDialog();

            if (dlg.ShowDialog() != DialogResult.OK) return Color.Empty;

            return dlg.Color;
        }

        private void btnSetTileFontColor_Click(object sender, EventArgs e)
        {
            Color selectedColor = this.GetColorFromDlg();

            if (selectedColor == Color.Empty) return;

            btnSetTileFontColor.BackColor = selectedColor;

            // A new SolidBrush of the chosen colour replaces the footer brush before the tiles are
            // rebuilt.
            targetSelector.FooterFontBrush = new SolidBrush(selectedColor);
            targetSelector.UpdateTiles();
            targetSelector.Invalidate();
        }

        private void chkCenterTiles_CheckedChanged(object sender, EventArgs e)
        {
            // Returns during construction, when InitModifyControls sets Checked from the
            // selector's current CenterTiles value.
            if (dontDoUpdates) return;

            targetSelector.CenterTiles = chkCenterTiles.Checked;
            targetSelector.UpdateTiles();
            targetSelector.Invalidate();
        }
        private void btnSetSelectedBorderColor_Click(object sender, EventArgs e)
        {
            Color selectedColor = this.GetColorFromDlg();

            if (selectedColor == Color.Empty) return;

            btnSetSelectedBorderColor.BackColor = selectedColor;

            targetSelector.TileBorderColorSelected = selectedColor;

            targetSelector.UpdateTiles();
            targetSelector.Invalidate();
        }

        private void cbSelectSpriteGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the programmatic SelectedIndex = 0 set in the constructor; afterwards each
            // pick loads that group with the palette at the unit palette address of the same
            // index.
            if (dontDoUpdates) return;

            sh.LoadSpriteGroup(
                this.spec.SpriteGroups[cbSelectSpriteGroup.SelectedIndex],
                PaletteService.GetPalette(spec
                    , ((GameJJBA)spec).GetUnitPaletteAddr(cbSelectSpriteGroup.SelectedIndex)));
        }

        #endregion

    }
}
