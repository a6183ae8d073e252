/*
 * Edits one sprite of a SpriteGroup through a staged copy. Choosing an entry in cbSprites writes
 * the previously staged sprite back with ApplySprite, then calls Stage on the chosen sprite and
 * loads the copy into three panels: the sprite canvas, the data buffer viewer and the data block
 * viewer. The group and data combos select one TileGroupDef and one TileDef. Their fields are
 * mirrored into the controls, and edits are written straight into the staged copy before the
 * affected panels are redrawn. The shared preventUpdates flag is raised whenever code sets
 * controls itself, so that their change handlers do not write back or recurse. Closing the form
 * applies the staged sprite one last time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using ObreLor.Assets;
using ObreLor.Controls;
using ObreLor.GameData;
using ObreLor.Records;
using ObreLor.Sprites;

using FH = ObreLor.Forms.FH;

namespace ObreLor.Forms.Sprites
{
    public partial class ViewSpriteExtended : Form
    {
        /// <summary>
        /// Indexed by a group width or height; only 1, 2 and 4 are meaningful, giving combo indexes
        /// 0, 1 and 2 to match the "01", "02", "04" items. For example, a width of 4 gives index 2.
        /// </summary>
        private static int[] groupSizeMap = new int[] { 0, 0, 1, 2, 2 }; // this maps a group width or height to its combo box index
        
        /// <summary>
        /// The staged copy being edited. It stays null until the first sprite is selected, which
        /// makes ApplySprite do nothing.
        /// </summary>
        private NormalSpriteDef spriteDef;
        private GameSpec spec;

        /// <summary>
        /// The number of palettes in the first palette set, used as the number of color codes. It
        /// is 0 while allPaletteSets has not been built yet.
        /// </summary>
        private int colorCodeCount
        {
            get
            {
                if (allPaletteSets != null)
                {
                    return allPaletteSets[0].PaletteCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        private enum BlockViewMode
        {
            BlockViewSingle
            , BlockViewAll
        }

        /// <summary>
        /// The group and data entry currently selected in cbGroup and cbData, or null when there is
        /// no selection. Most edit handlers act on these.
        /// </summary>
        private TileGroupDef tileGroup = null;
        private TileDef tileDef = null;

        SpriteGroup spriteGroup;
        /// <summary> This is the Sprite Group Palette Set. It is not necessarily the only palettes for this sprite</summary>
        GamePalette paletteSet;
        /// <summary> All of the palette sets that are supported by this group</summary>
        GamePalette[] allPaletteSets;

        /// <summary>
        /// The CRam size last applied or loaded. btnChangeCRamSize stays enabled only while
        /// tbCRamSize differs from it.
        /// </summary>
        private int initCRamNum;
        /// <summary>
        /// Index of the sprite held in spriteDef, which ApplySprite writes back to. It is -1 before
        /// any sprite is chosen.
        /// </summary>
        private int spriteNum = -1;
        private int groupNum;
        /// <summary>
        /// Last accepted combo indexes. A rejected width, height or tile-offset change reverts its
        /// combo to these values.
        /// </summary>
        private int groupWidthNum;
        private int groupHeightNum;
        private int tileOffsetNum;
        private int dataDestNum;
        private bool autoSelectData;
        private int colorNum;

        /// <summary>
        /// Number of tile slots, derived from the header's CRamSize as CRamSize / 2 + 1.
        /// </summary>
        private uint cRamSize;

        /// <summary>
        /// Raised while code sets control values so that their change handlers return early instead
        /// of writing into the staged sprite.
        /// </summary>
        private bool preventUpdates;

        /// <summary>
        /// Tiles per row in panelDataBlock. UpdateDataDisplayWidth accepts only 1, 2 or 4.
        /// </summary>
        private int dataDisplayWidth = 4;

        public ViewSpriteExtended(GameSpec srcSpec, SpriteGroup srcSpriteGroup, int srcSelectedIndex)
        {
            
            InitializeComponent();

            // spec and spriteGroup must be set before Initialize, which reads the unit palette
            // sets through them.
            spec = srcSpec;
            spriteGroup = srcSpriteGroup;

            tbSpriteGroup.Text = spec.Desc.Get(spriteGroup.Address);
            tbLookupBlock.Text = spec.Desc.Get(spriteGroup.LookupBlock.Address);

            Initialize();

            // Both viewers are initialized before a sprite is selected, because setting
            // cbSprites.SelectedIndex raises SpriteList_Changed, which loads the sprite into them.
            panelDataBuffer.Initialize(srcSpec, TileDataViewer.DrawMode.DataBuffer, 8);
            panelDataBlock.Initialize(srcSpec, TileDataViewer.DrawMode.DataDef, dataDisplayWidth);

            // Initialize leaves preventUpdates false, so this selection stages the sprite at
            // srcSelectedIndex.
            cbSprites.SelectedIndex = srcSelectedIndex;

            spritePanelExtended.SetSnapToGrid(false);
            autoSelectData = false;

            spritePanelExtended.ConfigureGraphicsToolbar(graphicsPanelToolbar);

            // The staged sprite is written back when the editor closes.
            FormClosing += (o, e) => ApplySprite();
        }

        /// <summary>
        /// Puts the staged copy's header sizes, tile data and groups into the group's own sprite,
        /// moves its record when the size changed, and ends the edit with
        /// RecordSpaceGroup.OperationComplete, which writes the pending sprite definitions.
        /// </summary>
        private void ApplySprite()
        {
            if (spriteDef == null)
            {
                return;
            }

            // The group's real sprite at spriteNum receives the staged values. oldSize records its
            // byte size so the record is moved only when the size actually changes.
            NormalSpriteDef target = spriteGroup.GetSprite(spriteNum);
            int oldSize = target.SizeInBytes;

            target.SpriteHeader.CRamSize = spriteDef.SpriteHeader.CRamSize;

            // The new entries take hold of their blocks before the old ones let go, so a block
            // they share is not freed.
            List<TileDef> oldTileData = new List<TileDef>(target.TileData);
            target.TileData.Clear();
            foreach (TileDef def in spriteDef.TileData)
            {
                // Each staged entry is copied onto the target, and its block is loaded before the
                // old entries are cleared.
                TileDef newDef = def.GetCopy(target);
                newDef.LoadTileDataBlock(0);
                target.TileData.Add(newDef);
            }
            oldTileData.ForEach(x => x.ClearData());

            target.Groups.Clear();
            // Groups are replaced with copies, so later edits to the staged sprite do not reach
            // the target.
            spriteDef.Groups.ForEach(x => target.Groups.Add(x.GetCopy()));

            if (target.SizeInBytes != oldSize)
            {
                target.Resize(target.SizeInBytes);
            }

            SpriteDefHelper.PendUpdate(spec, target);
            // PendUpdate queues the target and OperationComplete ends the operation; each call to
            // ApplySprite does both.
            RecordSpaceGroup.OperationComplete(spec);
        }

        private void Initialize()
        {
            // Source and length accept any 32-bit value, and the CRam size input accepts 16 bits.
            tbSource.MinValue = 0x0;
            tbSource.MaxValue = 0xFFFFFFFF;

            tbLength.MinValue = 0x0;
            tbLength.MaxValue = 0xFFFFFFFF;

            tbCRamSize.MinValue = 0x0;
            tbCRamSize.MaxValue = 0xFFFF;

            // The range of -2047 to 2047 fits a signed 12-bit field. Each value change is also
            // reported through ValueChangedEvent, although the offsets themselves are written to
            // the group from TextChanged.
            tbXOffset.SetRange(-2047, 2047, 12, true);
            tbXOffset.ValueChangedEvent += new General.NotifyObserver(tbXOffset_ValueChangedEvent);

            tbYOffset.SetRange(-2047, 2047, 12, true);
            tbYOffset.ValueChangedEvent += new General.NotifyObserver(tbYOffset_ValueChangedEvent);

            // The item order 01, 02, 04 matches the { 1, 2, 4 } arrays in the width and height
            // handlers and the groupSizeMap indexes.
            cbWidth.Items.Add(string.Format("{0:D2}", 1));
            cbWidth.Items.Add(string.Format("{0:D2}", 2));
            cbWidth.Items.Add(string.Format("{0:D2}", 4));

            cbHeight.Items.Add(string.Format("{0:D2}", 1));
            cbHeight.Items.Add(string.Format("{0:D2}", 2));
            cbHeight.Items.Add(string.Format("{0:D2}", 4));

            // One palette set per unit palette group, all taken from the unit at the sprite
            // group's GroupIndex. The color preview index selects among them.
            allPaletteSets = new GamePalette[spec.UnitSpec.UnitPaletteNumGroups];
            for (int paletteSetIndex = 0; paletteSetIndex < spec.UnitSpec.UnitPaletteNumGroups; paletteSetIndex++)
            {
                allPaletteSets[paletteSetIndex] = spec.UnitSet[spriteGroup.GroupIndex].GetPaletteSet(paletteSetIndex); // this might change in the future
            }

            if (!preventUpdates)
            {
                // preventUpdates is still false here, so checking the box also runs
                // chkSnapToGrid_CheckedChanged and pushes the panel's own setting back into it.
                chkSnapToGrid.Checked = spritePanelExtended.SnapToGrid;
            }

            // initialize the color preview
            preventUpdates = true;
            // The preview list is filled only when there is more than one palette set. Otherwise
            // cbColorPreview stays empty and colorNum stays 0.
            if (allPaletteSets.Length > 1)
            {
                ColorPreview_Fill();

                cbColorPreview.SelectedIndex = 0;
                colorNum = 0;
            }

            // Color codes are offered only when there are several palette sets and the first set
            // holds more than one palette. Otherwise cbColorCode stays empty and
            // TileGroup_UpdateSelect skips it.
            if (allPaletteSets.Length > 1 && colorCodeCount > 1)
            {
                ColorCode_Fill();
                cbColorCode.SelectedIndex = 0;
            }

            // Checks the radio button for the starting width of 4 while updates are blocked, so
            // the radio handler does not run.
            UpdateDataDisplayWidth();

            preventUpdates = false;

            SpriteList_Fill();

            // updated the list of sprites
        }

        private void SpriteList_Fill()
        {
            cbSprites.Items.Clear();
            // List positions follow the order of the group's address list, and the selected
            // position is passed straight to GetSprite as the sprite index.
            cbSprites.Items.AddRange(spec.Desc.BuildTaggedList(spriteGroup.RecordableList.GetAddressList(), ""));
        }

        private void SpriteList_Changed(object sender, EventArgs e)
        {
            if (preventUpdates)
            {
                return;
            }

            // The sprite being left is written back before the next one is staged.
            ApplySprite();
            spriteNum = cbSprites.SelectedIndex;

            // Stage gives an editable copy; the group's sprite itself changes only in ApplySprite.
            spriteDef = spriteGroup.GetSprite(cbSprites.SelectedIndex).Stage();
            spritePanelExtended.LoadSprite(spec, spriteDef, allPaletteSets[colorNum]);
            panelDataBuffer.LoadSprite(spriteDef, allPaletteSets[colorNum].GetPaletteSet());
            panelDataBlock.LoadSprite(spriteDef, allPaletteSets[colorNum].GetPaletteSet());

            // For example, a header value of 0x0F gives 7 + 1 = 8 slots. btnChangeCRamSize stores
            // the inverse, 8 * 2 - 1 = 15.
            cRamSize = (uint)((spriteDef.SpriteHeader.CRamSize / 2) + 1);

            // The lists are rebuilt for the new sprite before any index is chosen in them.
            TileGroup_Fill();
            Data_Fill();
            TileOffset_Fill();
            Destination_Fill();

            preventUpdates = true;

            tbCRamSize.Value = cRamSize;
            initCRamNum = (int)cRamSize;

            // The selections are set with handlers blocked and then applied through the explicit
            // UpdateSelect calls below. Index 0 requires the sprite to have at least one data
            // entry and one group, because a ComboBox throws ArgumentOutOfRangeException for an
            // index beyond its items.
            cbData.SelectedIndex = 0;
            dataDestNum = 0;

            cbGroup.SelectedIndex = 0;
            groupNum = 0;

            preventUpdates = false;

            // The group is selected before the data entry, because Data_UpdateSelect checks
            // tileGroup to decide whether to clear the buffer view.
            TileGroup_UpdateSelect(false);
            Data_UpdateSelect(true);
            CRamSize_UpdateControl();
        }

        private void TileGroup_Fill()
        {
            cbGroup.Items.Clear();

            string[] items = new string[spriteDef.Groups.Count];

            for (int i = 0; i < spriteDef.Groups.Count; i++)
            {
                // Labels are the two-digit index, for example "03". Combo position i is therefore
                // group i.
                items[i] = string.Format("{0:D2}", i);
            }

            cbGroup.Items.AddRange(items);
        }

        private void TileGroup_Changed(object sender, EventArgs e)
        {
            if (preventUpdates)
            {
                return;
            }

            // Runs only for user or programmatic selections made while updates are allowed, such
            // as clicks on the sprite canvas routed through OnGroupSelectionChanged.
            groupNum = cbGroup.SelectedIndex;
            TileGroup_UpdateSelect(true);
            groupNum = cbGroup.SelectedIndex;
        }

        private void TileGroup_UpdateSelect(bool refreshPanel)
        {
            // Everything below sets controls from the group's fields. Blocking updates keeps their
            // handlers from writing those same values back.
            preventUpdates = true;

            if (cbGroup.SelectedIndex == -1)
            {
                tileGroup = null;
                panelDataBuffer.UpdateDataBuffer(-1, -1);
                spritePanelExtended.SelectedIndex = -1;
            }
            else
            {
                tileGroup = spriteDef.Groups[cbGroup.SelectedIndex];
                chkFlipX.Checked = tileGroup.FlipHorizontal > 0;
                chkFlipY.Checked = tileGroup.FlipVertical > 0;

                // For example, a group with width 2 and height 4 selects "02" and "04".
                cbWidth.SelectedIndex = groupSizeMap[tileGroup.Width];
                cbHeight.SelectedIndex = groupSizeMap[tileGroup.Height];
                groupWidthNum = cbWidth.SelectedIndex;
                groupHeightNum = cbHeight.SelectedIndex;

                tbXOffset.Value = (uint)tileGroup.XOffset;
                tbYOffset.Value = (uint)tileGroup.YOffset;

                if (cbColorCode.Items.Count > 0)
                {
                    cbColorCode.SelectedIndex = tileGroup.Byte3;
                }

                int tileStart = tileGroup.SourceTile;
                // The tile offset list has cRamSize entries, so a start tile beyond it is shown as
                // no selection rather than raising an out-of-range error.
                if (tileStart >= cRamSize)
                {
                    cbTileOffset.SelectedIndex = -1;
                }
                else
                {
                    cbTileOffset.SelectedIndex = tileStart;
                }
                tileOffsetNum = cbTileOffset.SelectedIndex;

                // TileStartOffset holds twice the tile index, so dividing by 2 gives the first
                // tile. For example, an offset of 6 with a 2x2 group highlights tiles 3 to 6.
                panelDataBuffer.UpdateDataBuffer(tileGroup.TileStartOffset / 2, tileGroup.Width * tileGroup.Height);
                spritePanelExtended.SelectedIndex = cbGroup.SelectedIndex; // this will trigger a redraw
            }

            Group_UpdateControls();

            preventUpdates = false;
        }

        /// <summary>
        /// Accepts a start tile and tile count only when the run ends within cRamSize. For example,
        /// with 8 slots, start 6 with 4 tiles reaches 10 and is refused, while start 4 with 4 tiles
        /// reaches exactly 8 and is accepted.
        /// </summary>
        private bool ValidateTileGroupChange(int newIndex, int newTileCount)
        {
            int numTilesToLoad = newTileCount;
            int tileStartIndex = tileGroup.TileStartOffset / 2;

            if (newIndex + numTilesToLoad > cRamSize)
            {
                return false;
            }

            return true;
        }

        private void TileOffset_Fill()
        {
            // Rebuilt per sprite with one two-digit entry per tile slot; TileOffset_UpdateList is
            // used instead after a CRam size change.
            FH.FillIndexedList(cbTileOffset, (int)cRamSize, "{0:D2}");
        }

        private void TileOffset_UpdateList()
        {
            FH.UpdateIndexedList(cbTileOffset, (int)cRamSize, "{0:D2}");
        }

        private void TileOffset_UpdateSelect(bool refreshPanel)
        {
            preventUpdates = true;
                                                                      
            // not sure when we would want to update the select
            // when this changes in the ui, we will go ahead and change the tile group
            // if we make the control read only, then we wont have to worry about it

            preventUpdates = false;
        }

        private void TileOffset_Changed(object sender, EventArgs e)
        {
            if (preventUpdates)
            {
                return;
            }

            if (!ValidateTileGroupChange(cbTileOffset.SelectedIndex, tileGroup.Width * tileGroup.Height))
            {
                // Reverting raises this handler again with the old index, which was valid when it
                // was accepted.
                cbTileOffset.SelectedIndex = tileOffsetNum;

                return;
            }

            tileOffsetNum = cbTileOffset.SelectedIndex;
            // Stored doubled, matching the division by 2 wherever TileStartOffset is read.
            tileGroup.TileStartOffset = (ushort)(cbTileOffset.SelectedIndex * 2);
            panelDataBuffer.UpdateDataBuffer(tileGroup.TileStartOffset / 2, tileGroup.Width * tileGroup.Height);
            spritePanelExtended.UpdateGroup(cbGroup.SelectedIndex);
            spritePanelExtended.Invalidate();
        }

        private void Destination_Fill()
        {
            FH.FillIndexedList(cbDestination, spriteDef.SpriteHeader.RealCRamSize, "{0:D2}");
        }

        private void Destination_UpdateList()
        {
            FH.UpdateIndexedList(cbDestination, spriteDef.SpriteHeader.RealCRamSize, "{0:D2}");
        }

        private void Destination_Changed(object sender, EventArgs e)
        {
            if (preventUpdates)
            {
                return;
            }

            // Each destination step is 256. For example, index 3 stores 768.
            tileDef.RealDestination = (uint)(cbDestination.SelectedIndex * 256);
            
            // Moving a data block can change the tiles of every group, so both panels are
            // reprocessed and every group is rebuilt, not just the selected one.
            panelDataBuffer.ReProcess();
            if (tileGroup != null)
            {
                panelDataBuffer.UpdateDataBuffer(tileGroup.TileStartOffset / 2, tileGroup.Width * tileGroup.Height);
            }
            panelDataBuffer.Invalidate();

            spritePanelExtended.ReProcess();
            spritePanelExtended.UpdateAllGroups();
            spritePanelExtended.Invalidate();
        }

        private void Data_UpdateSelect(bool refreshPanel)
        {
            preventUpdates = true;
            
            if (cbData.SelectedIndex == -1)
            {
                tileDef = null;
                
                cbDestination.SelectedIndex = -1;
            }
            else
            {
                tileDef = spriteDef.TileData[cbData.SelectedIndex];

                tbSource.Value = tileDef.RealSource;
                int destination = tileDef.DestTile;
                // Destinations at or beyond cRamSize have no list entry, so the combo shows no
                // selection.
                if (destination >= cRamSize)
                {
                    cbDestination.SelectedIndex = -1;
                }
                else
                {
                    cbDestination.SelectedIndex = destination;
                }
                
                tbLength.Value = tileDef.RealLength;

            }

            // Chooses the display width before the block is selected in panelDataBlock, so that
            // the block is shown at that width.
            AutoSelectDisplayWidth(false);

            panelDataBlock.SelectDataBlock(cbData.SelectedIndex);

            // Without a selected group there is no tile range to show in the buffer, so its
            // highlight is cleared.
            if (tileGroup == null || spriteDef.Groups.Count == 0)
            {
                panelDataBuffer.UpdateDataBuffer(-1, -1);
            }

            Data_UpdateControls();

            preventUpdates = false;
        }

        private void Group_UpdateControls()
        {
            // All group-editing controls, including the Remove button, are enabled only when a
            // group is selected.
            chkFlipX.Enabled = chkFlipY.Enabled= cbWidth.Enabled = cbHeight.Enabled = tbXOffset.Enabled = tbYOffset.Enabled = cbTileOffset.Enabled = btnRemoveGroup.Enabled = tileGroup != null;

            if (tileGroup == null)
            {
                tbXOffset.Text = "";
                tbYOffset.Text = "";
                cbHeight.SelectedIndex = -1;
                cbWidth.SelectedIndex = -1;
                // The caller holds preventUpdates, so clearing these controls does not reach their
                // handlers.
                cbGroup.SelectedIndex = -1;
                cbTileOffset.SelectedIndex = -1;
                chkFlipX.Checked = false;
                chkFlipY.Checked = false;
            }

            // The group list remains usable as long as the sprite has any groups, even when none
            // is selected.
            cbGroup.Enabled = spriteDef.Groups.Count > 0;
        }

        private void Data_Fill()
        {
            cbData.Items.Clear();

            string[] items = new string[spriteDef.TileData.Count];
            for (int i = 0; i < spriteDef.TileData.Count; i++)
            {
                items[i] = string.Format("{0:D2}", i);
            }

            cbData.Items.AddRange(items);
        }

        private void Data_Changed(object sender, EventArgs e)
        {
            if (preventUpdates)
            {
                return;
            }

            Data_UpdateSelect(true);
        }

        private void Data_UpdateControls()
        {
            // Remove, destination, Isolate and color code are enabled only while a data entry is
            // selected.
            btnRemoveData.Enabled = cbDestination.Enabled = tileDef != null;
            btnIsolateData.Enabled = cbColorCode.Enabled = tileDef != null;

            if (tileDef == null)
            {
                tbSource.Text = "";
                tbLength.Text = "";
                lblSharedData.Text = "Shared:";
            }

            cbData.Enabled = spriteDef.TileData.Count > 0;
        }

        

        /// <summary>
        /// This will fill "cbColorPreview" with a list of color sets
        /// </summary>
        private void ColorPreview_Fill()
        {
            cbColorPreview.Items.Clear();
            
            string[] items = new string[spec.UnitSpec.UnitPaletteNumGroups];

            // Labels are two-digit palette set indexes; position i selects allPaletteSets[i].
            for (int i = 0; i < spec.UnitSpec.UnitPaletteNumGroups; i++)
            {
                items[i] = string.Format("{0:D2}", i);
            }

            cbColorPreview.Items.AddRange(items);
        }

        
        private void ColorPreview_Changed(object sender, EventArgs e)
        {

            if (preventUpdates)
            {
                return;
            }

            // All three panels are reloaded with the chosen palette set, and the buffer range and
            // data block selection are then applied again.
            colorNum = cbColorPreview.SelectedIndex;
            panelDataBuffer.LoadSprite(spriteDef, allPaletteSets[colorNum].GetPaletteSet());
            spritePanelExtended.LoadSprite(spec, spriteDef, allPaletteSets[colorNum]);
            panelDataBlock.LoadSprite(spriteDef, allPaletteSets[colorNum].GetPaletteSet());

            if (tileGroup != null)
            {
                panelDataBuffer.UpdateDataBuffer(tileGroup.TileStartOffset / 2, tileGroup.Width * tileGroup.Height);
            }

            panelDataBlock.SelectDataBlock(cbData.SelectedIndex);

            panelDataBuffer.Invalidate();
            panelDataBlock.Invalidate();
            spritePanelExtended.Invalidate();
        }

        /// <summary>
        /// This fills the "cbColorCode" with the possible test patterns that can
        /// be used in the palette set
        /// </summary>
        private void ColorCode_Fill()
        {
            cbColorCode.Items.Clear();

            string[] items = new string[colorCodeCount];

            for (int i = 0; i < colorCodeCount; i++)
            {
                items[i] = string.Format("{0:D2}", i);
            }

            cbColorCode.Items.AddRange(items);
        }

        /// <summary>
        /// This properly sets and updates the "ColorCode" when
        /// it is updated
        /// </summary>
        private void ColorCode_Changed(object sender, EventArgs e)
        {
            if (preventUpdates)
            {
                return;
            }

            if (tileGroup == null)
            {
                return;
            }

            // The color code is kept in the group's Byte3. The sprite panel is then reloaded, so
            // the new palette takes effect.
            tileGroup.Byte3 = (byte)cbColorCode.SelectedIndex;

            spritePanelExtended.LoadSprite(spec, spriteDef, allPaletteSets[colorNum]);
            spritePanelExtended.Invalidate();
        }

        /// <summary>
        /// Picks the data display width from the tile group that uses the selected data block
        /// </summary>
        private void AutoSelectDisplayWidth(bool redrawDataPanel)
        {
            // Runs only when "Auto Select Width" is checked and a data entry is selected.
            if (!chkAutoWidth.Checked || tileDef == null)
            {
                return;
            }

            int width = -1;

            // first look for a group that uses exactly this data block
            foreach (TileGroupDef group in spriteDef.Groups)
            {
                // An exact match starts at the block's first tile and covers exactly its tile
                // count. For example, a block at tile 4 with 8 tiles matches a 2x4 group at tile
                // 4, giving width 2.
                if (group.SourceTile == tileDef.DestTile && group.Width * group.Height == tileDef.TileCount)
                {
                    width = group.Width;
                    break;
                }
            }

            // otherwise take the first group that overlaps this data block
            if (width == -1)
            {
                foreach (TileGroupDef group in spriteDef.Groups)
                {
                    // Otherwise the first group whose first or last tile falls inside the block is
                    // used. For example, for a block at tile 4 with 8 tiles, a 1x2 group at tile 6
                    // starts inside, giving width 1. When no group touches the block, the width is
                    // left unchanged.
                    bool startsInside = group.SourceTile >= tileDef.DestTile && group.SourceTile < tileDef.DestTile + tileDef.TileCount;
                    bool endsInside = group.SourceTile + group.Width * group.Height - 1 < tileDef.DestTile + tileDef.TileCount
                        && group.SourceTile + group.Width * group.Height - 1 > tileDef.DestTile;

                    if (startsInside || endsInside)
                    {
                        width = group.Width;
                        break;
                    }
                }
            }

            if (width != -1 && width != dataDisplayWidth)
            {
                dataDisplayWidth = width;

                // The radio button is synchronized with handlers blocked, so SetNumTilesX below is
                // the only width update.
                preventUpdates = true;
                UpdateDataDisplayWidth();
                preventUpdates = false;

                panelDataBlock.SetNumTilesX(dataDisplayWidth);

                if (redrawDataPanel)
                {
                    spritePanelExtended.Invalidate();
                }
            }
        }

        private void OnGroupSelectionChanged(int[] selectedIndexes)
        {
            // The sprite panel may report at most one selected group; more than one throws.
            if (selectedIndexes.Length > 1)
            {
                throw new ArgumentException("Number of selected indexes is invalid");
            }

            // cbGroup is set only when it differs from the panel's selection. The resulting
            // TileGroup_Changed then sets spritePanelExtended.SelectedIndex to the same value.
            if (selectedIndexes.Length != 0 && cbGroup.SelectedIndex != selectedIndexes[0])
            {
                cbGroup.SelectedIndex = selectedIndexes[0];
                return;
            }

            if (selectedIndexes.Length == 0)
            {
                // An empty selection clears the combo, which leads to TileGroup_UpdateSelect
                // clearing and disabling the group controls.
                cbGroup.SelectedIndex = -1;
            }
        }

        private void chkFlipX_CheckedChanged(object sender, EventArgs e)
        {
            if (tileGroup == null || preventUpdates)
            {
                return;
            }

            // Flags are stored as byte 1 or 0. UpdateGroup rebuilds only this group's image.
            tileGroup.FlipHorizontal = (byte)(chkFlipX.Checked ? 1 : 0);
            spritePanelExtended.UpdateGroup(cbGroup.SelectedIndex);
            spritePanelExtended.Invalidate();
        }

        private void chkFlipY_CheckedChanged(object sender, EventArgs e)
        {
            if (tileGroup == null || preventUpdates)
            {
                return;
            }

            tileGroup.FlipVertical = (byte)(chkFlipY.Checked ? 1 : 0);
            spritePanelExtended.UpdateGroup(cbGroup.SelectedIndex);
            spritePanelExtended.Invalidate();
        }

        private void cbWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tileGroup == null || preventUpdates)
            {
                return;
            }

            // Maps combo indexes 0, 1, 2 to widths 1, 2, 4. The new tile count is checked from the
            // current tile offset before the group is changed.
            int newWidth = (new byte[] { 1, 2, 4 })[cbWidth.SelectedIndex];

            if (!ValidateTileGroupChange(cbTileOffset.SelectedIndex, newWidth * tileGroup.Height))
            {
                cbWidth.SelectedIndex = groupWidthNum;
                return;
            }

            tileGroup.Width = (byte)newWidth;
            groupWidthNum = cbWidth.SelectedIndex;

            // The group's rectangle is recomputed before its image is rebuilt, and the buffer
            // highlight is then resized to width × height tiles.
            spritePanelExtended.UpdateGroupRect(cbGroup.SelectedIndex);
            spritePanelExtended.UpdateGroup(cbGroup.SelectedIndex);
            panelDataBuffer.UpdateDataBuffer(tileGroup.TileStartOffset / 2, tileGroup.Width * tileGroup.Height);
            spritePanelExtended.Invalidate();
        }

        private void cbHeight_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tileGroup == null || preventUpdates)
            {
                return;
            }

            // Maps combo indexes 0, 1, 2 to heights 1, 2, 4, checked against the slots in the same
            // way as width.
            int newHeight = (new byte[] { 1, 2, 4 })[cbHeight.SelectedIndex];

            if (!ValidateTileGroupChange(cbTileOffset.SelectedIndex, tileGroup.Width * newHeight))
            {
                cbHeight.SelectedIndex = groupHeightNum;
                return;
            }

            tileGroup.Height = (byte)newHeight;
            groupHeightNum = cbHeight.SelectedIndex;
            tileGroup.Height = (new byte[] { 1, 2, 4 })[cbHeight.SelectedIndex];

            spritePanelExtended.UpdateGroupRect(cbGroup.SelectedIndex);
            spritePanelExtended.UpdateGroup(cbGroup.SelectedIndex);
            panelDataBuffer.UpdateDataBuffer(tileGroup.TileStartOffset / 2, tileGroup.Width * tileGroup.Height);
            spritePanelExtended.Invalidate();
        }

        private void tbXOffset_ValueChangedEvent(General.NotifyParams p)
        {
            if (tileGroup == null || preventUpdates)
            {
                return;
            }
        }

        private void tbYOffset_ValueChangedEvent(General.NotifyParams p)
        {
        }

        private void tbXOffset_TextChanged(object sender, EventArgs e)
        {
            if (tileGroup == null || preventUpdates)
            {
                return;
            }

            // The cast to short keeps the low 16 bits of the value; for example, 0xFFFFFFFF
            // becomes -1. Only the rectangle is updated, because the tiles themselves do not
            // change.
            tileGroup.XOffset = (short)tbXOffset.Value;
            spritePanelExtended.UpdateGroupRect(cbGroup.SelectedIndex);
            spritePanelExtended.Invalidate();
        }

        private void tbYOffset_TextChanged(object sender, EventArgs e)
        {
            if (tileGroup == null || preventUpdates)
            {
                return;
            }

            tileGroup.YOffset = (short)tbYOffset.Value;
            spritePanelExtended.UpdateGroupRect(cbGroup.SelectedIndex);
            spritePanelExtended.Invalidate();
        }

        private void btnRemoveGroup_Click(object sender, EventArgs e)
        {
            preventUpdates = true;

            // The combo item is removed first so the next selection can be computed from the new
            // count. For example, removing index 3 of 4 selects index 2; any other index stays put
            // and now names the following group.
            int removeIndex = cbGroup.SelectedIndex;
            int newIndex = removeIndex;

            cbGroup.Items.RemoveAt(removeIndex);
            if (removeIndex >= cbGroup.Items.Count)
            {
                newIndex = cbGroup.Items.Count - 1;
            }

            spriteDef.Groups.RemoveAt(removeIndex);
            // Renumbers the remaining labels so that position i is group i again.
            FH.RefreshIndexedList(cbGroup, "{0:D2}");

            if (spriteDef.Groups.Count > 0)
            {
                spritePanelExtended.UpdateAllGroups();
                spritePanelExtended.GetGroupRects();
            }

            // The sprite panel is reloaded with the group's unit palette set 0, not the current
            // preview set.
            spritePanelExtended.LoadSprite(spec, spriteDef, spec.PaletteHelper.GetUnitPaletteSet(spriteGroup.GroupIndex, 0));

            // Updates are allowed again before the new index is set, so TileGroup_Changed applies
            // the selection.
            preventUpdates = false;

            cbGroup.SelectedIndex = newIndex;
            // When no groups remain newIndex is -1, and the update is run directly so that the
            // controls are cleared and disabled.
            if (newIndex == -1)
            {
                TileGroup_UpdateSelect(true);
            }
        }

        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            // A new group starts as 1x1 with TileGroupDef's default offsets and start tile.
            TileGroupDef newGroup = new TileGroupDef();
            newGroup.Width = 1;
            newGroup.Height = 1;

            spriteDef.Groups.Add(newGroup);
            FH.UpdateIndexedList(cbGroup, spriteDef.Groups.Count, "{0:D2}");

            spritePanelExtended.UpdateAllGroups();
            spritePanelExtended.GetGroupRects();

            // Selecting the new last entry raises TileGroup_Changed, which loads the new group
            // into the controls.
            cbGroup.SelectedIndex = spriteDef.Groups.Count - 1;
        }

        private void btnRemoveData_Click(object sender, EventArgs e)
        {
            preventUpdates = true;

            // The next selection is computed the same way as for groups: the last entry moves back
            // one, and any other index stays put.
            int removeIndex = cbData.SelectedIndex;
            int newIndex = removeIndex;

            cbData.Items.RemoveAt(removeIndex);
            if (removeIndex >= cbData.Items.Count)
            {
                newIndex = cbData.Items.Count - 1;
            }

            spriteDef.TileData.RemoveAt(removeIndex);
            FH.RefreshIndexedList(cbData, "{0:D2}");

            panelDataBuffer.LoadSprite(spriteDef, allPaletteSets[colorNum].GetPaletteSet());
            spritePanelExtended.LoadSprite(spec, spriteDef, allPaletteSets[colorNum]);

            if (tileGroup != null)
            {
                panelDataBuffer.UpdateDataBuffer(tileGroup.TileStartOffset / 2, tileGroup.Width * tileGroup.Height);
            }

            panelDataBuffer.Invalidate();
            spritePanelExtended.Invalidate();

            preventUpdates = false;

            // Updates are allowed again, so Data_Changed applies the selection. When the list is
            // now empty, Data_UpdateSelect is called directly to clear and disable the data
            // controls.
            cbData.SelectedIndex = newIndex;
            if (newIndex == -1)
            {
                Data_UpdateSelect(true);
            }
        }

        private void btnAddData_Click(object sender, EventArgs e)
        {
            // A new entry is a copy of the selected one (same data block and destination), which
            // can then be given its own destination; without a selected entry there is no data to
            // point at.
            if (tileDef == null)
            {
                return;
            }

            spriteDef.TileData.Add(tileDef.GetCopy(spriteDef));
            FH.UpdateIndexedList(cbData, spriteDef.TileData.Count, "{0:D2}");

            panelDataBuffer.LoadSprite(spriteDef, allPaletteSets[colorNum].GetPaletteSet());
            spritePanelExtended.LoadSprite(spec, spriteDef, allPaletteSets[colorNum]);

            // Selecting the copy raises Data_Changed, which loads it into the controls.
            cbData.SelectedIndex = spriteDef.TileData.Count - 1;
        }

        private void btnChangeCRamSize_Click(object sender, EventArgs e)
        {
            uint newSize = tbCRamSize.Value;

            if (!FH.ConfirmPrompt("Change CRam Size", string.Format("Cange the CRam Size from 0x{0:X2} to 0x{1:X2}?", cRamSize, newSize)))
            {
                return;
            }

            // Stores the header form of the size. For example, 8 slots become 8 * 2 - 1 = 15,
            // which SpriteList_Changed reads back as 15 / 2 + 1 = 8.
            spriteDef.SpriteHeader.CRamSize = (ushort)(newSize * 2 - 1);
            cRamSize = newSize;
            // Setting initCRamNum to the new size disables the button until the input changes
            // again.
            initCRamNum = (int)newSize;

            CRamSize_UpdateControl();
            // The offset and destination lists are resized before the selections are recomputed
            // below.
            TileOffset_UpdateList();
            Destination_UpdateList();

            panelDataBuffer.LoadSprite(spriteDef, allPaletteSets[colorNum].GetPaletteSet());
            panelDataBlock.LoadSprite(spriteDef, allPaletteSets[colorNum].GetPaletteSet());
            spritePanelExtended.LoadSprite(spec, spriteDef, spec.PaletteHelper.GetUnitPaletteSet(spriteGroup.GroupIndex, 0));

            // Current selections are re-applied, so values beyond the new size show as no
            // selection.
            TileGroup_UpdateSelect(false);
            Data_UpdateSelect(true);
        }

        private void CRamSize_UpdateControl()
        {
            // Button enabled only while the typed size differs from the one last applied or
            // loaded.
            btnChangeCRamSize.Enabled = tbCRamSize.Value != initCRamNum;
        }

        private void tbCRamSize_TextChanged(object sender, EventArgs e)
        {
            CRamSize_UpdateControl();
        }

        private void UpdateDataDisplayWidth()
        {
            // Synchronizes the radio buttons with dataDisplayWidth; any value other than 1, 2 or 4
            // throws.
            switch (dataDisplayWidth)
            {
                case 1:
                    rbDisplay1x.Checked = true;
                    break;
                case 2:
                    rbDisplay2x.Checked = true;
                    break;
                case 4:
                    rbDisplay4x.Checked = true;
                    break;
                default:
                    throw new ArgumentException("Invalid Display Width");
            }
        }

        private void spritePanelExtended_GroupBoxMove(int groupIndex, int moveX, int moveY)
        {
            // Writes the reported offsets to the console.
            Console.WriteLine(string.Format("Move X: {0:D4}, Move Y: {1:D4}", moveX, moveY));

            // The values from the panel replace the offsets rather than being added to them.
            tileGroup.XOffset = (short)moveX;
            tileGroup.YOffset = (short)moveY;

            // The text boxes are set with handlers blocked, so their TextChanged handlers do not
            // write the same offsets back.
            preventUpdates = true;
            tbXOffset.Value = (uint)tileGroup.XOffset;
            tbYOffset.Value = (uint)tileGroup.YOffset;
            preventUpdates = false;

            spritePanelExtended.UpdateGroupRect(groupIndex);
            spritePanelExtended.Invalidate();
        }

        private void chkSnapToGrid_CheckedChanged(object sender, EventArgs e)
        {
            if (!preventUpdates)
            {
                spritePanelExtended.SetSnapToGrid(chkSnapToGrid.Checked);
            }
        }

        private void rbDisplay1x_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked, so only the newly checked
            // button acts.
            if (preventUpdates || !rbDisplay1x.Checked)
            {
                return;
            }

            dataDisplayWidth = 1;
            panelDataBlock.SetNumTilesX(dataDisplayWidth);
            panelDataBlock.Invalidate();
        }

        private void rbDisplay2x_CheckedChanged(object sender, EventArgs e)
        {
            if (preventUpdates || !rbDisplay2x.Checked)
            {
                return;
            }

            dataDisplayWidth = 2;
            panelDataBlock.SetNumTilesX(dataDisplayWidth);
            panelDataBlock.Invalidate();
        }

        private void rbDisplay4x_CheckedChanged(object sender, EventArgs e)
        {
            if (preventUpdates || !rbDisplay4x.Checked)
            {
                return;
            }

            dataDisplayWidth = 4;
            panelDataBlock.SetNumTilesX(dataDisplayWidth);
            panelDataBlock.Invalidate();
        }

        private void chkAutoWidth_CheckedChanged(object sender, EventArgs e)
        {
            if (preventUpdates)
            {
                return;
            }

            // Also copies the "Auto Select Data" box into autoSelectData before recomputing the
            // display width, which returns early when "Auto Select Width" is unchecked.
            autoSelectData = chkAutoSelectData.Checked;
            AutoSelectDisplayWidth(true);
        }

        private void btnChangeBGImage_Click(object sender, EventArgs e)
        {
        }

        private void btnExportSprite_Click(object sender, EventArgs e)
        {
            // Produces assets for every sprite in the group, named by the group's tag or address,
            // using unit palette set 0, into a fixed output folder.
            NormalSpriteAsset.ProduceAll(spec, spec.Desc.GetTagOrAddress(spriteGroup.Address), "C:\\SF3\\Scrap\\ObreLor\\", spec.PaletteHelper.GetUnitPaletteSet(spriteGroup.GroupIndex, 0).GetPaletteSet(), spriteGroup.GetAllSprites());
        }
    }
}
