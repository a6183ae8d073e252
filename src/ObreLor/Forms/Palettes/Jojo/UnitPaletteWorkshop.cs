/*
 * Hosts a window for editing the palettes and sprite layout of unit palette descriptions. The
 * descriptions come from the game spec, and each one holds reference groups, each group holds
 * palette refs, and each ref holds sprite refs. Choosing a unit, a colour and a group resolves
 * every palette ref into the shared gamePalettes/palettes lists. The chosen group is then copied
 * into activeRefGroup, and all edits to palettes, sprites, positions, layers and flips happen on
 * that copy. Three VerifyHandlers track pending edits and write them back when the user confirms
 * on a group switch, a colour switch or close. Several index maps link combo rows, ref indices,
 * sprite indices and viewer layers.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.Sprites;
using ObreLor.Controls;
using ObreLor.Controls.Sprites;
using ObreLor.UnitData;
using ObreLor.Forms.Sprites;
using ObreLor.Forms.Verification;

using SpriteCreator;

using Newtonsoft.Json;
using System.IO;


namespace ObreLor.Forms.Palettes.Jojo {
	public partial class UnitPaletteWorkshop : BaseSpriteViewer {
		/// <summary>
		/// Gives the base viewer the designer's sprite panel, so the Panel calls in this class draw
		/// into it.
		/// </summary>
		public override SpritePanel Panel {
			get { return spritePanel; }
		}

		#region instance variables
		/// <summary>
		/// Game data source; palettes, sprite groups, unit specs and tag lookups are all read
		/// through it.
		/// </summary>
		private GameSpec spec;
		/// <summary>
		/// Applies colour edits from the colour adjuster to the palette loaded in paletteControl,
		/// and raises PaletteUpdated so the viewer can be recoloured.
		/// </summary>
		private PaletteModifier pm;
        /// <summary>
        /// Ties the three trackbars, labels and textboxes together as one colour editor that works
        /// in RGB or HSL mode.
        /// </summary>
        private ColorAdjuster ca;

		/// <summary>
		/// True for RGB and false for HSL; it is read by OnChangeColorMode and kept in step with
		/// the two radio buttons.
		/// </summary>
		private bool modeRGB = true;

        /// <summary>
        /// Builds and refreshes the reference group tiles in spriteSelector from a description and
        /// the shared palette list.
        /// </summary>
        private SelectorHelper sh;
        /// <summary>
        /// The spec's own list of descriptions, so adding or importing entries changes the spec
        /// directly. Its order matches the rows of cbUnit.
        /// </summary>
        private List<PaletteDescription> paletteDesc;
        /// <summary>
        /// Distinct game palettes used by the active description, with no address repeated; a
        /// SpriteDisplayRef.PaletteRef is an index into this list.
        /// </summary>
        private List<GamePalette> gamePalettes   = new List<GamePalette>();
        /// <summary>
        /// Working colour arrays, one for each entry of gamePalettes at the same index. Edits
        /// change these arrays until a palette confirm writes them back.
        /// </summary>
        private List<Color[]> palettes           = new List<Color[]>();

        /// <summary>
        /// Maps a cbPalettes row to a gamePalettes index.
        /// </summary>
        private Dictionary<int, int> activePaletteMap  = new Dictionary<int, int>();
        /// <summary>
        /// Reverse of activePaletteMap: maps a gamePalettes index to its cbPalettes row.
        /// PopulatePaletteList uses it to list each palette only once.
        /// </summary>
        private Dictionary<int, int> activePaletteMapR = new Dictionary<int, int>();
        /// <summary>
        /// Maps a ref index in the active group to the running indices of its sprite refs in
        /// IterateSpriteRefs order; it fills lbSprites.
        /// </summary>
        private Dictionary<int, List<int>> activeSpriteMap = new Dictionary<int, List<int>>();
        /// <summary>
        /// Declared, but no method in this class reads it.
        /// </summary>
        private Dictionary<int, Tuple<int, int>> paletteUsageMap = new Dictionary<int, Tuple<int, int>>();
        
        /// <summary>
        /// Description of the selected unit; it is the same object held in paletteDesc.
        /// </summary>
        private PaletteDescription activeDesc;
        /// <summary>
        /// Working copy of the selected group, made by GetCopy. Edits stay here until
        /// UpdatePaletteDescription stores it back.
        /// </summary>
        private SpriteDisplayRefGroup activeRefGroup;
        /// <summary>
        /// Colour array of the selected palette; the same array object is held in palettes.
        /// </summary>
        private Color[] activePalette;
        /// <summary>
        /// Palette ref of the active group at paletteIndex; its SpriteRefs back the lbSprites rows.
        /// </summary>
        private SpriteDisplayRef activeRef;
        private GamePalette activeGamePalette;
        /// <summary>
        /// Sprite definitions of the active group, indexed by viewer layer.
        /// </summary>
        private List<NormalSpriteDef> activeSprites;

        #region vars - move sprites
        /// <summary>
        /// Drag results, one slot per layer. (int.MinValue, int.MinValue) means not moved, and
        /// BuildSpriteRequest then falls back to the stored offsets.
        /// </summary>
        private List<Point> movePositions = new List<Point>();
        #endregion

        #region vars - layer swapping
        /// <summary>
        /// [ref index][sprite index within ref] maps to a viewer layer; it turns list selections
        /// into panel selections.
        /// </summary>
        private Dictionary<int, Dictionary<int, int>> layerMapByRef = new Dictionary<int, Dictionary<int, int>>();
        /// <summary>
        /// Viewer layer maps to (ref index, sprite index within ref); it turns panel clicks and
        /// layer swaps back into refs.
        /// </summary>
        private List<Tuple<int, int>> layerMapByIndex = new List<Tuple<int, int>>();
        #endregion

        #region vars - pending updates
        /// <summary>
        /// Group indices whose selector tiles are redrawn on the next parent confirm;
        /// PendGroupUpdate keeps each index at most once.
        /// </summary>
        private List<int> groupsRequiringUpdate = new List<int>();
        #endregion


        /// <summary>
        /// Row of cbUnit and index into paletteDesc; -1 until a unit is chosen.
        /// </summary>
        private int unitIndex           = -1;
        private int groupIndex          = -1;
        /// <summary>
        /// Colour option row, used to pick a palette per colour; -1 when the description has no
        /// colour option.
        /// </summary>
        private int colorIndex          = -1;
        /// <summary>
        /// Row of cbPalettes; it is also used as the ref index inside activeRefGroup.
        /// </summary>
        private int paletteIndex        = -1; 
        /// <summary>
        /// Row selected in lbSprites, which is the sprite index inside activeRef.
        /// </summary>
        private int selectedSpriteIndex       = -1;
        private int selectedSpriteInGroup   = -1;

        /// <summary>
        /// Declared, but no method in this class assigns or reads it.
        /// </summary>
        private UnitJJ unit;
		#endregion

		#region state vars
        /// <summary>
        /// Pending palette edits; on confirm, UpdatePaletteConfirmed writes the colours back.
        /// </summary>
        private VerifyHandler vhPalette;
        /// <summary>
        /// Pending group edits such as added, removed, moved, flipped or relayered sprites and
        /// added palette refs; on confirm, UpdateGroupConfirmed stores them.
        /// </summary>
        private VerifyHandler vhGroup;
        /// <summary>
        /// Parent of the other two handlers; it is the one that asks the user, and on confirm it
        /// redraws the pending tiles.
        /// </summary>
        private VerifyHandler vhParent;
        /// <summary>
        /// While true, most control event handlers return at once. This lets the code set
        /// SelectedIndex and Checked without starting the selection logic again.
        /// </summary>
        private bool preventUpdates = true;
		#endregion

		#region constructor
        /// <summary>
        /// Wires the editors, handlers, viewer hooks and menus, then loads the first unit.
        /// preventUpdates stays true until everything is set up.
        /// </summary>
        public UnitPaletteWorkshop(GameSpec srcSpec)
            : base(srcSpec)
        {
            preventUpdates = true;
            InitializeComponent();
            spec = srcSpec;

            // The viewer starts fixed on its middle and in location mode; MoveSpritesCheckChanged
            // below switches between location and sprite modes.
            Panel.SetPositionMode(PositionMode.FixedMiddle);
            Panel.SetModifyMode(ModifyMode.Location);

            InitializeToolbar();

            ca = new ColorAdjuster(trackR, trackG, trackB);
            ca.SetLabels(lblR, lblG, lblB);
            ca.SetTextboxes(tbR, tbG, tbB);
            // After a switch between RGB and HSL, the palette control's selection base is
            // refreshed so later adjustments start from current colours.
            ca.OnChangeColorMode += (x) => {
                paletteControl.ColorSelection.UpdateBaseFromPrev();
            };

            // The palette modifier edits the colours shown by paletteControl and reports each
            // change to OnUpdatePalette.
            pm = new PaletteModifier(ca, paletteControl);
            pm.PaletteUpdated += OnUpdatePalette;

            paletteControl.SelectionChange += OnPaletteSelectionChanged;
            spriteSelector.Parent = panelSelectorContainer;
            SelectorStyle.ForPaletteSelector.Stylize(spriteSelector);
            sh = new SelectorHelper(spec, spriteSelector);


            // The cast assumes the spec's unit spec is a UnitSpecJJBA; any other type makes this
            // cast throw.
            paletteDesc = ((UnitSpecJJBA)spec.UnitSpec).PaletteDescriptions;

            spriteSelector.OnTileIndexChanged += OnDisplayRefSelect;
            SetupSelectorContextMenu();

			// preventUpdates is still true here, so setting the radio buttons does not call back
			// into OnChangeColorMode.
			modeRGB = ca.ColorMode == ColorMode.RGB;
			rbRGB.Checked = modeRGB;
			rbHSL.Checked = !modeRGB;

            // The parent handler confirms or cancels both children together; a cancel drops the
            // queued tile redraws.
            vhPalette = new VerifyHandler(); vhPalette.MakeChangesEvent += UpdatePaletteConfirmed;
            vhGroup = new VerifyHandler(); vhGroup.MakeChangesEvent += UpdateGroupConfirmed;
            vhParent = new VerifyHandler();
            vhParent.AddChild(vhPalette); vhParent.AddChild(vhGroup);
            vhParent.MakeChangesEvent += UpdatePendingTileRefresh;
            vhParent.CancelEvent += ClearPendingTileRefresh;

            pm.VH = vhPalette;

            // Limits sprite dragging to 2047 in each direction around the axis.
            Panel.SetModifySpriteBounds(-(2048 - 1), (2048 - 1), (2048 - 1), -(2048 - 1));
            Panel.OnSpriteMoveComplete += OnSpriteMoveComplete;
            Panel.OnSpriteSelectionChanged += OnSpriteSelectionChanged;
            // Adds viewer context menu items for layer order; each is enabled by the panel's own
            // check for that sprite index.
            Panel.AddContextMenuItems(new Tuple<string, Action<int>, Func<int, bool>>[] {
                new Tuple<string, Action<int>, Func<int, bool>>("Send To Front", SendSpriteToFront, Panel.CanSendSpriteFront),
                new Tuple<string, Action<int>, Func<int, bool>>("Send To Back", SendSpriteToBack, Panel.CanSendSpriteBack)
            });

            chkMoveSprites.Checked = false;
            MoveSpritesCheckChanged();

            // cbUnit listens only to SelectionChangeCommitted, which WinForms raises for user
            // choices only, so the first unit is loaded with an explicit call.
            PopulateUnitList();
            cbUnit.SelectedIndex = 0;
            OnUnitSelect();

            preventUpdates = false;
            spritePanel.ConfigureGraphicsToolbar(graphicsToolbar, null);
        }
		#endregion


        /// <summary>
        /// Adds a context menu to the group selector with one item, which renames the clicked
        /// group.
        /// </summary>
        private void SetupSelectorContextMenu() {
            var cm = new ContextMenu();
            cm.MenuItems.Add(new MenuItem("&Rename Reference Group", OnRenameReferenceGroup));
            spriteSelector.ContextMenu = cm;
        }

        /// <summary>
        /// The clicked tile index is taken from the context menu Tag. If it is the selected group,
        /// the working copy is renamed, because renaming only the stored group would be lost when
        /// the copy is saved back. Other groups are renamed in the description directly.
        /// </summary>
        private void OnRenameReferenceGroup(object o, EventArgs e) {
            int targetIndex = (int)spriteSelector.ContextMenu.Tag;
            string tag = targetIndex == spriteSelector.SelectedIndex ? activeRefGroup.Tag : activeDesc.GetGroup(targetIndex).Tag;

            var frmSimple = new SimpleEntryPrompt(
                tag,
                null,
                "Rename Group",
                "Enter New Group Name",
                "Test", false
            );

            if (frmSimple.ShowDialog() == DialogResult.OK) {
                if (targetIndex == spriteSelector.SelectedIndex) {
                    activeRefGroup.Tag = frmSimple.Result;
                    sh.RefreshTile(targetIndex, activeRefGroup, palettes);
                }
                else {
                    activeDesc.GetGroup(targetIndex).Tag = frmSimple.Result;
                    sh.RefreshTile(targetIndex, activeDesc.GetGroup(targetIndex), palettes);
                }

                spriteSelector.Invalidate();
            }
        }


		#region toolbar
		private void InitializeToolbar() {
		}
		#endregion

		#region controls
        /// <summary>
        /// Lists each distinct palette used by the active group's refs once, in ref order, and
        /// fills both maps between combo rows and gamePalettes. Example: refs pointing to palettes
        /// 3, 5, 3 give rows 0→3 and 1→5.
        /// </summary>
        private void PopulatePaletteList() {
            cbPalettes.Items.Clear();
            activePaletteMap.Clear();
            activePaletteMapR.Clear();
            int total = 0;

            for (int i = 0; i < activeRefGroup.Count; i++) {
                var sdr = activeRefGroup.GetRef(i);

                if (!activePaletteMapR.ContainsKey(sdr.PaletteRef)) {
                    AddPaletteToList(sdr, total);
                    total++;
                }
            }
        }

        /// <summary>
        /// Lists the sprites of the ref at paletteIndex by tag or address; if that ref has no entry
        /// in activeSpriteMap, the list stays empty.
        /// </summary>
        private void PopulateSpriteList() {
            lbSprites.Items.Clear();

            if (activeSpriteMap.ContainsKey(paletteIndex)) {
                for (int i = 0; i < activeSpriteMap[paletteIndex].Count; i++) {
                    lbSprites.Items.Add(spec.Desc.GetTagOrAddress(activeSprites[activeSpriteMap[paletteIndex][i]].Address));
                }
            }
        }

        /// <summary>
        /// Rows are added in paletteDesc order, so a row index is also the description index.
        /// </summary>
        private void PopulateUnitList() {
            cbUnit.Items.Clear();
            for (int i = 0; i < paletteDesc.Count; i++) {
                cbUnit.Items.Add(paletteDesc[i].Tag);
            }
        }

        /// <summary>
        /// Five fixed colour options; the chosen row becomes colorIndex, which picks the palette
        /// for each unit ref.
        /// </summary>
        private void PopulateColorList() {
            cbSelectColor.Items.Clear();
            string[] names = { "A", "B", "C", "S", "Start" };
            cbSelectColor.Items.AddRange(names);
        }
        #endregion

        #region procedural
        /// <summary>
        /// Loads the unit chosen in cbUnit. With a colour option, the colour list is filled and the
        /// first colour is chosen; otherwise colorIndex becomes -1. A description with groups is
        /// then resolved, and an empty one clears the view.
        /// </summary>
        private void OnUnitSelect() {
            unitIndex = cbUnit.SelectedIndex;
            activeDesc = paletteDesc[unitIndex];

            if (activeDesc.UsesColorOption) {
                PopulateColorList();
                cbSelectColor.SelectedIndex = 0;
                OnColorSelect();
            }
            else {
                cbSelectColor.Items.Clear();
                colorIndex = -1;
            }

            if (activeDesc.Count > 0) {
                PrepareDescDetails();
            }
            else {
                ClearAndDisable();
            }
        }

        /// <summary>
        /// Clears in a cascade: the group is dropped only if the description is missing or empty,
        /// the palettes only if there is no group, and so on down to the sprite list. Then the
        /// viewer and the enabled states are updated.
        /// </summary>
        private void ClearAndDisable() {
            if (activeDesc == null || activeDesc.Count == 0) {
                sh.ClearTiles();
                activeRefGroup = null;
            }

            if (activeRefGroup == null) {
                gamePalettes.Clear();
                palettes.Clear();
            }

            if (activeRefGroup == null || activeRefGroup.Count == 0) {
                cbPalettes.Items.Clear();
                activeRef = null;
                activePaletteMap.Clear();
            }

            if (activeRef == null || activeRef.SpriteRefs.Count == 0) {
                lbSprites.Items.Clear();
                activeGamePalette = null;
            }

            UpdateViewer(false);
            UpdateEnableControls();
        }

        /// <summary>
        /// Changing the colour changes which unit palettes the refs resolve to, so every palette
        /// ref of the description is resolved again.
        /// </summary>
        private void OnColorSelect() {
            colorIndex = cbSelectColor.SelectedIndex;
            PrepareDescDetails();
        }

        /// <summary>
        /// Resolves every ref of every group into the shared palette lists, builds the selector
        /// tiles from them, and opens group 0 if any tiles exist. The lists are cleared first
        /// because PaletteRef indices depend on the order in which palettes are met.
        /// </summary>
        private void PrepareDescDetails() {
            gamePalettes.Clear();
            palettes.Clear();

            for (int i = 0; i < activeDesc.Count; i++) {
                var rg = activeDesc.GetGroup(i);
                for (int j = 0; j < rg.Count; j++) {
                    SetLocalPaletteRef(rg.GetRef(j));
                }
            }


            sh.LoadPaletteDescription(activeDesc, palettes, 0);

            if (spriteSelector.Tiles.Count > 0) {
                groupIndex = 0;
                OnReferenceGroupSelect();
            }
            else {
                ClearAndDisable();
            }
        }

        /// <summary>
        /// Works on a copy of the chosen group. It rebuilds sprites, move slots, the viewer (which
        /// also rebuilds the layer maps) and the palette list, then selects the first palette with
        /// its first sprite.
        /// </summary>
        private void OnReferenceGroupSelect() {
            if (groupIndex >= 0) {
                activeRefGroup = activeDesc.GetGroup(groupIndex).GetCopy();
                activeSprites = GetActiveSprites();

                InitMovePositions();
                UpdateViewer();
                PopulatePaletteList();
            }

            if (cbPalettes.Items.Count > 0 && groupIndex != -1) {
                paletteIndex = 0;
                // Setting the combo here would otherwise run lbPalettes_SelectedIndexChanged
                // before the sprite list is ready.
                preventUpdates = true;
                cbPalettes.SelectedIndex = paletteIndex;
                preventUpdates = false;

                PopulateSpriteList();

                selectedSpriteIndex = lbSprites.Items.Count > 0 ? 0 : -1;

                OnPaletteSelect(true, true, true);
            }
            else {
                ClearAndDisable();
            }
        }

        /// <summary>
        /// Loads the palette at the combo row into the modifier and the palette control, then
        /// refills the sprite list. The flags choose whether the first sprite is selected, whether
        /// it is also selected in the viewer, and whether enabled states are refreshed.
        /// </summary>
        private void OnPaletteSelect(bool selectSprite, bool selectInViewer, bool updateEnable) {
            activeGamePalette = gamePalettes[activePaletteMap[paletteIndex]];
            activePalette = palettes[activePaletteMap[paletteIndex]];
            // The combo row is used directly as the ref index in the group.
            activeRef = activeRefGroup.GetRef(paletteIndex);

            pm.SetBasePalette(activePalette);
            paletteControl.LoadPalette(activePalette);
            paletteControl.ClearSelection();


            PopulateSpriteList();

            if (selectSprite && lbSprites.Items.Count > 0) {
                selectedSpriteIndex = 0;
                lbSprites.SelectedIndex = selectedSpriteIndex;
                OnSelectSprite(selectInViewer);
            }

            if (updateEnable) {
                UpdateEnableControls();
            }
        }

        private void OnChangeColorMode() {
            ca.SetColorMode(modeRGB ? ColorMode.RGB : ColorMode.HSL);
        }

        /// <summary>
        /// Sprite mode lets single sprites be dragged, and the current list selection is mapped to
        /// its layer so the viewer selects the same sprite. Location mode moves the whole view
        /// instead.
        /// </summary>
        private void MoveSpritesCheckChanged() {
            if (chkMoveSprites.Checked)
            {
                Panel.SetModifyMode(ModifyMode.Sprite);

                if (Panel.SelectedIndex != -1) {
                    Panel.SelectSprite(layerMapByRef[paletteIndex][selectedSpriteIndex]);
                }

                Panel.Invalidate();
            }
            else {
                Panel.SetModifyMode(ModifyMode.Location);
            }

            UpdateEnableControls();
            Panel.Invalidate();
        }
        #endregion

        /// <summary>
        /// Resolves a ref's palette in this order: an external address (optionally offset per
        /// colour), then a unit palette. A ref with neither throws. Palettes with the same address
        /// are stored once, and the ref's PaletteRef is set to that shared index.
        /// </summary>
        private void SetLocalPaletteRef(SpriteDisplayRef srcRef) {
            GamePalette tmpGamePalette = null;

            if (srcRef.ExternRef != uint.MaxValue) {
                if (srcRef.ExternRefMultiplier == uint.MaxValue) {
                    tmpGamePalette = GamePalette.GetRecordable(spec, srcRef.ExternRef, 1, true);
                }
                else {
                    // With a multiplier set, the palette address is offset by colorIndex times the
                    // multiplier. For example, base 0x1000, multiplier 0x20 and colorIndex 2 give
                    // 0x1040. If colorIndex is -1, no offset is applied.
                    tmpGamePalette = GamePalette.GetRecordable(spec, srcRef.ExternRef + (uint)(Math.Max(colorIndex, 0) * srcRef.ExternRefMultiplier), 1, true);
                }
            }
            else if (srcRef.UnitRef != -1 && srcRef.UnitRefIndex != -1) {
                tmpGamePalette = GetGamePalette(srcRef, colorIndex);
            }
            else {
                throw new InvalidOperationException("Could not resolve palette");
            }

            // If two refs resolve to the same address, they share one index, so an edit to that
            // palette shows on both.
            int gpIndex = gamePalettes.FindIndex(x => x.Address == tmpGamePalette.Address);

            if (gpIndex == -1) {
                gpIndex = gamePalettes.Count;
                gamePalettes.Add(tmpGamePalette);
                palettes.Add(tmpGamePalette.GetPalette(0));
            }

            srcRef.PaletteRef = gpIndex;
        }

        /// <summary>
        /// With a colour, the palette is looked up in the unit's master set by unit, palette type
        /// and colour. Without one, UnitRefIndex is read as an address and used only if it lies in
        /// the user data region; anything else throws.
        /// </summary>
        private GamePalette GetGamePalette(SpriteDisplayRef sdr, int ci) {
            if (ci != -1) {
                return spec.UnitSpecJJ.MasterPaletteSet[sdr.UnitRef][(UnitPaletteTypeJJ)sdr.UnitRefIndex][ci];
            }
            else if (spec.Data.GetDataRegion((uint)sdr.UnitRefIndex) == RomDataRegion.User) {
                return (GamePalette)spec.MasterList.GetRecordable((uint)sdr.UnitRefIndex);
            }

            throw new Exception("Could not resolve palette");
        }

        #region methods - sprite list update
        /// <summary>
        /// Sets one "not moved" slot for each active sprite. Offsets not yet saved through
        /// UpdateSpriteRefs are lost.
        /// </summary>
        private void InitMovePositions() {
            movePositions.Clear();
            for (int i = 0; i < activeSprites.Count; i++) {
                movePositions.Add(new Point(int.MinValue, int.MinValue));
            }
        }

        /// <summary>
        /// Places each sprite definition at the layer given by ImageLayerMap, so the result is in
        /// draw order. The group's Update runs first so the layer map is current, and
        /// activeSpriteMap is rebuilt along the way.
        /// </summary>
        private List<NormalSpriteDef> GetActiveSprites() {
            var output = new List<NormalSpriteDef>(new NormalSpriteDef[activeRefGroup.GetNumberOfSprites()]);

            activeRefGroup.Update();
            activeSpriteMap.Clear();

            activeRefGroup.IterateSpriteRefs((dr, dri, sr, sri, i) => {
                output[activeRefGroup.ImageLayerMap[i]] = spec.SpriteGroups[sr.GroupNum].GetSprite(sr.SpriteNum);
            });

            RebuildActiveSpriteMap();

            return output;
        }

        private List<Color[]> GetActivePalettes() {
            var output = new List<Color[]>();
            for (int i = 0; i < gamePalettes.Count; i++) {
                output.Add(gamePalettes[i].GetPalette(0));
            }
            return output;
        }

        /// <summary>
        /// Builds one draw request per layer, using the ref's palette, and uses a drag offset
        /// instead of the stored one on any axis that was moved. Both layer maps are rebuilt here,
        /// so every UpdateViewer also refreshes them. Example: a sprite ref with ImageLayerMap
        /// value 2 and a move slot of (10, MinValue) is drawn as request 2 at (10, stored Y).
        /// </summary>
        private List<SpriteRequest> BuildSpriteRequest() {
            int totalSprites = activeRefGroup.GetNumberOfSprites();
            var output = new List<SpriteRequest>(new SpriteRequest[totalSprites]);
            layerMapByRef.Clear();
            layerMapByIndex.Clear();
            layerMapByIndex.AddRange(new Tuple<int, int>[totalSprites]);

            activeRefGroup.IterateSpriteRefs((dr, dri, sr, sri, i) => {
                int layerIndex = activeRefGroup.ImageLayerMap[i];
                int x = movePositions[layerIndex].X == int.MinValue ? sr.X : movePositions[layerIndex].X;
                int y = movePositions[layerIndex].Y == int.MinValue ? sr.Y : movePositions[layerIndex].Y;

                output[layerIndex] = new SpriteRequest(activeSprites[layerIndex].Address, 0, palettes[dr.PaletteRef], x, y, sr.FlipX, sr.FlipY);
                layerMapByIndex[layerIndex] = new Tuple<int, int>(dri, sri);

                if (!layerMapByRef.ContainsKey(dri)) {
                    layerMapByRef[dri] = new Dictionary<int, int>();
                }

                layerMapByRef[dri][sri] = layerIndex;
            });

            return output;
        }
        #endregion

        #region methods - layer change
        /// <summary>
        /// Rebuilds both layer maps without drawing. It is used after a change to the sprite count
        /// when the viewer is not redrawn at once.
        /// </summary>
        private void RebuildLayerMap() {
            layerMapByRef.Clear();
            layerMapByIndex.Clear();
            layerMapByIndex.AddRange(new Tuple<int, int>[activeRefGroup.GetNumberOfSprites()]);

            activeRefGroup.IterateSpriteRefs((dr, dri, sr, sri, i) => {
                int layerIndex = activeRefGroup.ImageLayerMap[i];
                layerMapByIndex[layerIndex] = new Tuple<int, int>(dri, sri);

                if (!layerMapByRef.ContainsKey(dri)) {
                    layerMapByRef[dri] = new Dictionary<int, int>();
                }

                layerMapByRef[dri][sri] = layerIndex;
            });
        }

        /// <summary>
        /// Groups running sprite indices by ref index; the same order of IterateSpriteRefs is
        /// assumed by PopulateSpriteList.
        /// </summary>
        private void RebuildActiveSpriteMap() {
            activeSpriteMap.Clear();

            activeRefGroup.IterateSpriteRefs((dr, dri, sr, sri, i) => {
                if (!activeSpriteMap.ContainsKey(dri)) {
                    activeSpriteMap[dri] = new List<int>();
                }

                activeSpriteMap[dri].Add(i);
            });
        }
        #endregion

        /// <summary>
        /// Redraws the active group; maintainSelection is passed on so flips and similar redraws
        /// can keep the selected sprite. With no group, the viewer is cleared.
        /// </summary>
        private void UpdateViewer(bool maintainSelection = false) {
            if (activeRefGroup != null) {
                ShowNormalSprite(BuildSpriteRequest(), maintainSelection);
            }
            else {
                Clear();
            }
        }

        /// <summary>
        /// Enables controls from current state: editing controls need a listed palette, Add Sprite
        /// needs a resolved palette, and Remove Sprite needs a selected row. Flip and centre need a
        /// viewer selection while sprite mode is on.
        /// </summary>
        private void UpdateEnableControls() {
            cbSelectColor.Enabled = activeDesc != null;
            spriteSelector.Enabled = spriteSelector.Tiles.Count > 0;
            chkMoveSprites.Enabled = activeRefGroup != null;

            cbSelectColor.Enabled = activeDesc != null && activeDesc.UsesColorOption;
            cbPalettes.Enabled = activePaletteMap.Count > 0;
            

            btnAddPalette.Enabled = activeRefGroup != null;
            btnRemovePalette.Enabled = cbPalettes.Items.Count > 0;

            lbSprites.Enabled = activeSprites != null && activeSprites.Count > 0;
            btnAddSprite.Enabled = activeGamePalette != null;
            btnRemoveSprite.Enabled = lbSprites.Items.Count > 0 && lbSprites.SelectedIndex >= 0;

            btnChooseColor.Enabled = paletteControl.GetSelectedAmount() > 0;

            btnCenterSprite.Enabled = cbFlipSpriteX.Enabled = cbFlipSpriteY.Enabled = (Panel.SelectedIndex >= 0 && chkMoveSprites.Checked);


            this.rbRGB.Enabled = this.rbHSL.Enabled =
                this.tbR.Enabled = this.tbG.Enabled = this.tbB.Enabled = btnLoadPalette.Enabled = this.paletteControl.Enabled = (this.activePaletteMap.Count != 0);

        }

        /// <summary>
        /// Addresses of the listed palettes in combo order; the new palette dialog receives them.
        /// </summary>
        private uint[] GetExistingPalettes() {
            var list = new List<uint>();
            for (int i = 0; i < activePaletteMap.Count; i++) {
                list.Add(gamePalettes[activePaletteMap[i]].Address);
            }
            return list.ToArray();
        }

        #region methods - new palette/desc/sprite
        /// <summary>
        /// Appends a new unit description and selects it. The handler is called directly because
        /// setting SelectedIndex in code does not raise SelectionChangeCommitted.
        /// </summary>
        private void AddNewDescription(string newDesc, bool allowColorOption) {

            paletteDesc.Add(new PaletteDescription(newDesc));

            cbUnit.Items.Add(newDesc);
            cbUnit.SelectedIndex = paletteDesc.Count - 1;

            OnUnitSelect();
        }

        /// <summary>
        /// Adds an empty group to the description at once, adds its tile, and opens it as the new
        /// last group.
        /// </summary>
        private void AddNewRefGroup(string newTag) {
            spriteSelector.Enabled = true;

            var newGroup = new SpriteDisplayRefGroup();
            newGroup.Tag = newTag;

            activeDesc.AddGroup(newGroup);
            sh.AddTile(newGroup, palettes, newTag);

            spriteSelector.SelectedIndex = spriteSelector.Tiles.Count - 1;
            groupIndex = spriteSelector.Tiles.Count - 1;

            OnReferenceGroupSelect();
        }

        /// <summary>
        /// A known colour palette is found by unit and palette type per colour. If the description
        /// has no colour option, colour 0 is forced so GetGamePalette indexes the master set
        /// instead of the user region. preventUpdates keeps the combo change from reloading
        /// everything.
        /// </summary>
        private void AddNewPalette(NewPaletteByKnownColor srcForm) {
            SpriteDisplayRef newRef = new SpriteDisplayRef();
            newRef.UnitRef = srcForm.UnitIndexByPalette;
            newRef.UnitRefIndex = (int)srcForm.PaletteType;
            
            
            if (!activeDesc.UsesColorOption) {
                PopulateColorList();
                preventUpdates = true;
                cbSelectColor.SelectedIndex = 0;
                colorIndex = 0;
                preventUpdates = false;
            }

            AddNewPaletteFinalize(newRef);
        }

        /// <summary>
        /// A ref with an external address and a per-colour multiplier; SetLocalPaletteRef adds
        /// colorIndex times the multiplier.
        /// </summary>
        private void AddNewPalette(NewPaletteByUnknownColor srcForm) {
            SpriteDisplayRef newRef = new SpriteDisplayRef();
            newRef.ExternRef = srcForm.Offset;
            newRef.ExternRefMultiplier = srcForm.OffsetMultiplier;

            AddNewPaletteFinalize(newRef);
        }

        /// <summary>
        /// A ref with a fixed external address; with no multiplier, it resolves to the same palette
        /// for every colour.
        /// </summary>
        private void AddNewPalette(NewPaletteSpecific srcForm) {
            SpriteDisplayRef newRef = new SpriteDisplayRef();
            newRef.ExternRef = srcForm.Offset;

            AddNewPaletteFinalize(newRef);
        }

        /// <summary>
        /// Adds the ref to the working group, resolves its palette, lists it as the last combo row
        /// and selects it. The group is then stored back into the description at once, and the
        /// group edit is marked pending.
        /// </summary>
        private void AddNewPaletteFinalize(SpriteDisplayRef newRef) {
            activeRefGroup.AddRef(newRef);
            SetLocalPaletteRef(newRef);

            int index = activePaletteMap.Keys.Count;
            AddPaletteToList(newRef, activePaletteMap.Keys.Count);
            cbPalettes.SelectedIndex = index;
            paletteIndex = index;
            vhGroup.Pending = true;

            UpdatePaletteDescription();

            OnPaletteSelect(true, true, true);
        }

        /// <summary>
        /// Moves the sprite one layer up; the panel's check is made first, and a sprite that cannot
        /// move throws.
        /// </summary>
        private void SendSpriteToFront(int srcSpriteIndex) {
            if (Panel.CanSendSpriteFront(srcSpriteIndex)) {
                AdjustSpriteLayer(srcSpriteIndex, srcSpriteIndex + 1);
            }
            else {
                throw new Exception("Cannot send sprite to front");
            }
        }

        /// <summary>
        /// Moves the sprite one layer down, with the same check as SendSpriteToFront.
        /// </summary>
        private void SendSpriteToBack(int srcSpriteIndex) {
            if (Panel.CanSendSpriteBack(srcSpriteIndex)) {
                AdjustSpriteLayer(srcSpriteIndex, srcSpriteIndex - 1);
            }
            else {
                throw new Exception("Cannot send sprite to back");
            }
        }

        /// <summary>
        /// Swaps two viewer layers in every place that holds layer order. The steps are: the tuples
        /// of layerMapByIndex, the lookups in layerMapByRef, the move slots, the LayerIndex of each
        /// sprite ref, the group's image layer map, and the panel's sprites. If any step is
        /// skipped, clicks and later saves point at the wrong sprite. Example: sending layer 1 to
        /// the front swaps everything stored at 1 with what is stored at 2.
        /// </summary>
        private void AdjustSpriteLayer(int oldIndex, int newIndex) {
            int dri1 = layerMapByIndex[oldIndex].Item1;
            int sri1 = layerMapByIndex[oldIndex].Item2;

            int dri2 = layerMapByIndex[newIndex].Item1;
            int sri2 = layerMapByIndex[newIndex].Item2;

            int layerIndex1 = activeRefGroup.GetRef(dri1).SpriteRefs[sri1].LayerIndex;
            int layerIndex2 = activeRefGroup.GetRef(dri2).SpriteRefs[sri2].LayerIndex;

            layerMapByIndex[oldIndex] = new Tuple<int, int>(dri2, sri2);
            layerMapByIndex[newIndex] = new Tuple<int, int>(dri1, sri1);

            layerMapByRef[dri1][sri1] = layerIndex2;
            layerMapByRef[dri2][sri2] = layerIndex1;

            Point temp = movePositions[newIndex];
            movePositions[newIndex] = movePositions[oldIndex];
            movePositions[oldIndex] = temp;

            activeRefGroup.GetRef(dri1).SpriteRefs[sri1].LayerIndex = layerIndex2;
            activeRefGroup.GetRef(dri2).SpriteRefs[sri2].LayerIndex = layerIndex1;

            activeRefGroup.UpdateImageLayerMap();

            Panel.SwapSprites(oldIndex, newIndex);
            Panel.Invalidate();
            vhGroup.Pending = true;

            PendGroupUpdate(groupIndex);
        }

        /// <summary>
        /// Adds a combo row for the palette and records it in both directions between row and
        /// palette index.
        /// </summary>
        private void AddPaletteToList(SpriteDisplayRef sdr, int index) {
            cbPalettes.Items.Add(spec.Desc.GetTagOrAddress(gamePalettes[sdr.PaletteRef].Address));
            activePaletteMapR[sdr.PaletteRef] = index;
            activePaletteMap[index] = sdr.PaletteRef;
        }

        /// <summary>
        /// Saves pending drags first, because InitMovePositions below clears every move slot. The
        /// new sprite is added to the active ref at (0,0) with no flip. Sprites, layer maps and
        /// move slots are then rebuilt for the new count.
        /// </summary>
        private void AddNewSprite(int groupNum, int spriteNum) {
            UpdateSpriteRefs();

            activeRef.AddSpriteRef(groupNum, spriteNum, 0, 0, false, false);
            activeRefGroup.UpdateImageLayerMap();
            activeSprites = GetActiveSprites();
            RebuildLayerMap();
            InitMovePositions();


            preventUpdates = true;
            lbSprites.Items.Add(spec.Desc.GetTagOrAddress(spec.SpriteGroups[groupNum].GetSprite(spriteNum).Address));
            lbSprites.SelectedIndex = lbSprites.Items.Count - 1;
            selectedSpriteIndex = lbSprites.Items.Count - 1;
            preventUpdates = false;

            vhGroup.Pending = true;

            UpdateViewer();
            UpdateEnableControls();
        }
        #endregion

        #region methods - interpret sprite offsets
        /// <summary>
        /// Writes the drag offsets of move slots into the working group's sprite refs.
        /// layerMapByRef must match the current layers, so this runs before any rebuild that
        /// changes them.
        /// </summary>
        private void UpdateSpriteRefs() {            
            for (int i = 0; i < activeRefGroup.Count; i++) {
                for (int j = 0; j < activeRefGroup.GetRef(i).SpriteRefs.Count; j++) {

                    int layerIndex = layerMapByRef[i][j];
                    Point newPoint = movePositions[layerIndex];

                    // A slot still at int.MinValue on both axes was never moved, and its stored
                    // position is left alone. A move that ends exactly at (0,0) is stored like any
                    // other. Flip flags are already held in each sprite ref.
                    if (newPoint.X != int.MinValue || newPoint.Y != int.MinValue) {
                        activeRefGroup.GetRef(i).SpriteRefs[j].X = newPoint.X;
                        activeRefGroup.GetRef(i).SpriteRefs[j].Y = newPoint.Y;
                    }
                }
            }
        }
        #endregion



        /// <summary>
        /// Replaces the stored group at groupIndex in the current unit's description with the
        /// working copy.
        /// </summary>
        private void UpdatePaletteDescription() {
            paletteDesc[unitIndex].UpdateGroup(groupIndex, activeRefGroup);
        }

        #region methods - remove palette/sprite/group
        /// <summary>
        /// Saves drags, then removes the ref's sprites from the last one to the first so each index
        /// is still valid when it is removed. Then the ref is removed and the palette list is
        /// rebuilt with an adjusted selection. Sprites, layer maps and move slots are rebuilt, and
        /// the group is marked pending.
        /// </summary>
        private void RemoveSelectedPalette() {
            UpdateSpriteRefs();
            for (int i = activeRef.SpriteRefs.Count - 1; i >= 0; i--) {
                RemoveSprite(paletteIndex, i);            
            }

            activeRefGroup.RemoveRef(paletteIndex);

            preventUpdates = true;
            FH.RemoveAndFixIndex(ref cbPalettes, ref paletteIndex);
            PopulatePaletteList();
            if (cbPalettes.Items.Count > 0)
                cbPalettes.SelectedIndex = paletteIndex;
            preventUpdates = false;

            activeRefGroup.UpdateImageLayerMap();
            activeSprites = GetActiveSprites();
            RebuildLayerMap();
            InitMovePositions();

            UpdateViewer();
            ClearAndDisable();
            PendGroupUpdate(groupIndex);
            vhGroup.Pending = true;
        }

        /// <summary>
        /// Removes the selected sprite of the active ref and marks the group pending and queued for
        /// a tile redraw.
        /// </summary>
        private void RemoveSelectedSprite() {            
            RemoveSprite(paletteIndex, selectedSpriteIndex);
            PendGroupUpdate(groupIndex);
            vhGroup.Pending = true;
            UpdateEnableControls();
        }

        /// <summary>
        /// Reads the layer before anything is removed, because RebuildLayerMap changes it. The same
        /// layer is then removed from activeSprites and the panel, and the list row is removed with
        /// its selection adjusted.
        /// </summary>
        private void RemoveSprite(int srcPaletteIndex, int srcSpriteIndex) {
            int spriteMapIndex = layerMapByRef[srcPaletteIndex][srcSpriteIndex];
            activeRef.SpriteRefs.RemoveAt(srcSpriteIndex);
            RebuildActiveSpriteMap();
            activeSprites.RemoveAt(spriteMapIndex);
            activeRefGroup.UpdateImageLayerMap();
            RebuildLayerMap();
            Panel.RemoveSprite(spriteMapIndex);
            FH.RemoveAndFixIndex(ref lbSprites, ref srcSpriteIndex);
        }

        /// <summary>
        /// Removes the group from the description and its tile at once, without a confirm step.
        /// </summary>
        private void RemoveSelectedGroup() {
            activeDesc.RemoveGroup(groupIndex);
            spriteSelector.RemoveTile(groupIndex, true);
        }
        #endregion

        /// <summary>
        /// Writes both flags to the selected sprite ref and redraws with the selection kept; if
        /// neither flag changed, nothing happens and no edit is marked pending.
        /// </summary>
        private void FlipSprite(bool x, bool y) {
            var sr = activeRef.SpriteRefs[lbSprites.SelectedIndex];
            int dri = layerMapByRef[paletteIndex][lbSprites.SelectedIndex];
            bool changeX = false, changeY = false;

            if (sr.FlipX != x) {
                changeX = true;                
            }

            if (sr.FlipY != y) {
                changeY = true;
            }

            if (changeX || changeY) {
                sr.FlipX = x;
                sr.FlipY = y;

                UpdateViewer(true);
                vhGroup.Pending = true;
            }
        }

        /// <summary>
        /// Runs when a palette edit is confirmed: the working colours of the group's palettes are
        /// written into their game palettes.
        /// </summary>
        private void UpdatePaletteConfirmed() {
            var refsToUpdate = new HashSet<int>();
            activeRefGroup.IterateSpriteDisplayRefs((dr, i) => {
                refsToUpdate.Add(dr.PaletteRef);
                // Each ref writes back the palette slot it points at.
                gamePalettes[dr.PaletteRef].SetPalette(0, palettes[dr.PaletteRef]);
            });

            // Every group of the description is queued, so all tiles are redrawn on the parent
            // confirm.
            activeDesc.IterateGroups((rg, rgi) => {
                rg.IterateSpriteDisplayRefs((dr, dri) => {
                    if (refsToUpdate.Contains(dr.PaletteRef)) {
                    }
                });

                PendGroupUpdate(rgi);
            });
        }

        /// <summary>
        /// Queues a group index for a tile redraw; an index already queued is not added again.
        /// </summary>
        private void PendGroupUpdate(int index) {
            if (!groupsRequiringUpdate.Contains(index)) {
                groupsRequiringUpdate.Add(index);
            }
        }

        /// <summary>
        /// Runs when a group edit is confirmed: pending drags go into the working copy, and the
        /// copy replaces the stored group.
        /// </summary>
        private void UpdateGroupConfirmed() {
            UpdateSpriteRefs();
            UpdatePaletteDescription();
        }

        /// <summary>
        /// Redraws each queued tile from the stored groups and the current palettes, then empties
        /// the queue; an empty queue does nothing.
        /// </summary>
        private void UpdatePendingTileRefresh() {
            if (groupsRequiringUpdate.Count == 0) { return; }

            for (int i = 0; i < groupsRequiringUpdate.Count; i++) {
                int index = groupsRequiringUpdate[i];
                sh.RefreshTile(index, activeDesc.GetGroup(index), palettes);                
            }
            ClearPendingTileRefresh();
        }

        private void ClearPendingTileRefresh() {
            groupsRequiringUpdate.Clear();
        }

        /// <summary>
        /// Builds a text report of the working group's refs, sprite refs, layer indices and the
        /// viewer selection. It is reached only from btnDebug_Click.
        /// </summary>
        private void ShowDescDetails() {
            var sb = new StringBuilder();
            sb.AppendLine("Group Details");
            sb.AppendLine("Number of Refs:" + activeRefGroup.Count.ToString());
            sb.AppendLine("");

            for (int i = 0; i < activeRefGroup.Count; i++) {
                sb.AppendLine("Ref# " + i.ToString() + ":");
                sb.AppendLine("\tNumber of Sprites:" + activeRefGroup.GetNumberOfSprites());

                var sdr = activeRefGroup.GetRef(i);
                for (int j = 0; j < sdr.SpriteRefs.Count; j++) {
                    var sr = sdr.SpriteRefs[j];
                    sb.AppendLine("\tSprite Ref # " + j.ToString());

                    sb.AppendLine("\t\tgroupNum: " + sr.GroupNum.ToString());
                    sb.AppendLine("\t\tspriteNum: " + sr.SpriteNum.ToString());
                    sb.AppendLine("\t\tlayerIndex: " + sr.LayerIndex.ToString());
                }
            }


            sb.AppendLine("");
            sb.AppendLine("Selected Sprite: " + Panel.SelectedIndex.ToString());
            sb.AppendLine("Selected Sprite by Ref: " + layerMapByIndex[Panel.SelectedIndex].Item1.ToString());
            sb.AppendLine("Selected Sprite by Sprite Index in Ref: " + layerMapByIndex[Panel.SelectedIndex].Item2.ToString());
            sb.AppendLine("Move Position: x: " + movePositions[Panel.SelectedIndex].X.ToString() + ", y: " + movePositions[Panel.SelectedIndex].Y.ToString());

            MessageBox.Show(sb.ToString());
        }


        #region events
        /// <summary>
        /// A tile click switches groups only after the parent handler's Confirm returns true;
        /// otherwise the current group stays open.
        /// </summary>
        private void OnDisplayRefSelect(int index, string tag) {
            if (preventUpdates) return;

            if (vhParent.Confirm("Update Changes", "Update changes to group?")) {
                groupIndex = index;
                OnReferenceGroupSelect();
            }
        }

        /// <summary>
        /// Sends the new colours to the viewer layer of each sprite in the active ref so the view
        /// shows the edit at once.
        /// </summary>
        private void OnUpdatePalette(Color[] newPalette) {
            for (int i = 0; i < activeRef.SpriteRefs.Count; i++) {
                Panel.UpdatePalette(layerMapByRef[paletteIndex][i], newPalette);
            }

            Panel.Invalidate();
        }

        /// <summary>
        /// Stores the drag result in the layer's move slot; the sprite ref itself changes only when
        /// UpdateSpriteRefs runs.
        /// </summary>
        private void OnSpriteMoveComplete(int index, int xOffset, int yOffset) {
            movePositions[index] = new Point(xOffset, yOffset);
            PendGroupUpdate(groupIndex);
            vhGroup.Pending = true;
        }

        /// <summary>
        /// A viewer click is mapped back to its ref and sprite, and the combo and list are set to
        /// match without firing their handlers. OnPaletteSelect is told not to reselect in the
        /// viewer, and its first-sprite choice is then replaced by the clicked sprite.
        /// </summary>
        private void OnSpriteSelectionChanged(int spriteIndex) {
            int ri = layerMapByIndex[spriteIndex].Item1;
            int sri = layerMapByIndex[spriteIndex].Item2;
            preventUpdates = true;

            paletteIndex = ri;
            cbPalettes.SelectedIndex = ri;

            OnPaletteSelect(true, false, false);
            lbSprites.SelectedIndex = sri;

            preventUpdates = false;

            OnSelectSprite(false);
        }

        /// <summary>
        /// Maps the list row to its viewer layer and can select it there. The flip boxes are set
        /// from the ref without firing their handlers, and enabled states are refreshed.
        /// </summary>
        private void OnSelectSprite(bool selectInViewer = true) {
            if (lbSprites.SelectedIndex == -1) {
                selectedSpriteInGroup = -1;
            }
            else {
                selectedSpriteInGroup = layerMapByRef[paletteIndex][lbSprites.SelectedIndex];
            }

            selectedSpriteIndex = lbSprites.SelectedIndex;

            if (selectedSpriteIndex >= 0 & selectInViewer) {
                Panel.SelectSprite(selectedSpriteInGroup);
                Panel.Invalidate();
            }


            // The sprite ref is read only when the list has a selection.
            if (selectedSpriteIndex >= 0) {
                var dsr = activeRef.SpriteRefs[selectedSpriteIndex];

                preventUpdates = true;
                cbFlipSpriteX.Checked = dsr.FlipX;
                cbFlipSpriteY.Checked = dsr.FlipY;
                preventUpdates = false;
            }

            UpdateEnableControls();
        }

        private void OnPaletteSelectionChanged(int selectAmt) {
            UpdateEnableControls();
        }

        #region events - win form controls
        /// <summary>
        /// A committed unit change is confirmed without a message before the new unit is loaded.
        /// </summary>
        private void cbUnit_SelectionChangeCommitted(object sender, EventArgs e) {
            if (preventUpdates) return;
            vhParent.ConfirmNoMessage();
            OnUnitSelect();
        }

        /// <summary>
        /// No designer event is wired to this handler; the colour combo uses
        /// cbSelectColor_SelectedIndexChanged.
        /// </summary>
        private void cbSelectColor_SelectionChangeCommitted(object sender, EventArgs e) {
            if (preventUpdates) return;
            colorIndex = cbSelectColor.SelectedIndex;
            OnColorSelect();
        }

        private void rbRGB_CheckedChanged(object sender, EventArgs e) {
            if (preventUpdates) return;
            modeRGB = true;
            OnChangeColorMode();
        }

        private void rbHSL_CheckedChanged(object sender, EventArgs e) {
            if (preventUpdates) return;
            modeRGB = false;
            OnChangeColorMode();
        }

        /// <summary>
        /// Loads colours from an ACT file into the selected palette through the modifier, marks the
        /// palette edit pending, and recolours the viewer.
        /// </summary>
        private void btnLoadPalette_Click(object sender, EventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "ACT Files (*.ACT)|*.act";
            if (ofd.ShowDialog() == DialogResult.OK) {
                var targetPalette = PaletteFile.Get(ofd.FileName);
                pm.UpdatePalette(targetPalette);
                vhPalette.Pending = true;
                OnUpdatePalette(targetPalette);
            }
        }

        /// <summary>
        /// The form closes only when the parent handler's Confirm returns true.
        /// </summary>
        private void UnitPaletteWorkship_FormClosing(object sender, FormClosingEventArgs e) {
            if (!vhParent.Confirm("Confirm Changes", "Confirm all changes?")) {
                e.Cancel = true;
            }
        }

        private void chkMoveSprites_CheckedChanged(object sender, EventArgs e) {
            if (preventUpdates) return;
            MoveSpritesCheckChanged();
        }

        /// <summary>
        /// A row index of -1, as after Items.Clear, is ignored.
        /// </summary>
        private void lbSprites_SelectedIndexChanged(object sender, EventArgs e) {
            if (preventUpdates || lbSprites.SelectedIndex == -1) return;
            OnSelectSprite();
        }

        /// <summary>
        /// A row index of -1, as after Items.Clear, is ignored; otherwise the chosen row becomes
        /// the active palette and ref.
        /// </summary>
        private void lbPalettes_SelectedIndexChanged(object sender, EventArgs e) {
            if (preventUpdates || cbPalettes.SelectedIndex == -1) return;
            paletteIndex = cbPalettes.SelectedIndex;
            OnPaletteSelect(true, true, true);
        }

        /// <summary>
        /// Asks for a unit name and adds an empty description with that name; a cancel adds
        /// nothing.
        /// </summary>
        private void btnAddNewDesc_Click(object sender, EventArgs e) {

            SimpleEntryPrompt frmSimple = new SimpleEntryPrompt(
                "",
                null,
                "Enter Unit Description",
                "Enter Description Below",
                "Unit", false
            );

            if (frmSimple.ShowDialog() == DialogResult.OK) {
                AddNewDescription(frmSimple.Result, false);              
            }
        }

        /// <summary>
        /// The selector dialog returns one of three form types, and each one builds a different
        /// kind of ref. Any other type throws.
        /// </summary>
        private void btnAddPalette_Click(object sender, EventArgs e) {
            // One palette per colour option of the unit for the unknown colour offset.
            NewPaletteSelector frmNew = new NewPaletteSelector(spec, GetExistingPalettes(), activeRefGroup, spec.UnitSpec.UnitPaletteNumGroups);

            if (frmNew.ShowDialog() == DialogResult.OK) {
                Type t = frmNew.SelectedForm.GetType();

                if (t == typeof(NewPaletteByKnownColor)) {
                    AddNewPalette((NewPaletteByKnownColor)frmNew.SelectedForm);
                }
                else if (t == typeof(NewPaletteByUnknownColor)) {
                    AddNewPalette((NewPaletteByUnknownColor)frmNew.SelectedForm);
                }
                else if (t == typeof(NewPaletteSpecific)) {
                    AddNewPalette((NewPaletteSpecific)frmNew.SelectedForm);
                }
                else {
                    throw new ArgumentException("Invalid Form Type");
                }
            }
        }

        /// <summary>
        /// Asks for a sprite by group and number, and adds it to the active ref on OK.
        /// </summary>
        private void btnAddSprite_Click(object sender, EventArgs e) {
            var frmSprite = new FormSelectSprite(spec);
            
            if (frmSprite.ShowDialog() == DialogResult.OK) {
                AddNewSprite(frmSprite.GroupNum, frmSprite.SpriteNum);
            }

        }

        private void btnRemoveSprite_Click(object sender, EventArgs e) {
            RemoveSelectedSprite();
        }

        /// <summary>
        /// Removal happens only after the user confirms with OK.
        /// </summary>
        private void btnRemovePalette_Click(object sender, EventArgs e) {
            if (MessageBox.Show("Are you sure you want to remove the selected palette?", "Remove Palette", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel) {
                return;
            }

            RemoveSelectedPalette();
        }

        private void btnDebug_Click(object sender, EventArgs e) {
            ShowDescDetails();
        }

        private void btnRemoveRefGroup_Click(object sender, EventArgs e) {
            RemoveSelectedGroup();
        }

        /// <summary>
        /// Changing the colour reloads the description, so the parent handler must confirm pending
        /// edits first.
        /// </summary>
        private void cbSelectColor_SelectedIndexChanged(object sender, EventArgs e) {
            if (preventUpdates || cbSelectColor.SelectedIndex == -1) return;

            if (vhParent.Confirm("Update Changes", "Update changes to group?")) {
                OnColorSelect();
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Asks for a name and adds a new group with it on OK.
        /// </summary>
        private void btnAddRefGroup_Click_1(object sender, EventArgs e)
        {
            var frmSimple = new SimpleEntryPrompt(
                "",
                null,
                "Enter the Group Description",
                "Enter Description Below",
                "Palette Group", false
            );

            if (frmSimple.ShowDialog() == DialogResult.OK)
            {
                AddNewRefGroup(frmSimple.Result);
            }
        }

        private void btnAddNewColor_Click(object sender, EventArgs e) {

        }

        private void btnCenterSprite_Click(object sender, EventArgs e) {
            Panel.CenterSprite();
        }

        /// <summary>
        /// Sets the selected palette entries to the colour picked in the standard colour dialog.
        /// </summary>
        private void btnChooseColor_Click(object sender, EventArgs e) {
            ColorDialog cd = new ColorDialog();

            if (cd.ShowDialog() == DialogResult.OK) {
                pm.SetColor(cd.Color.R, cd.Color.G, cd.Color.B);
            }
        }

        private void fixedCenterToolStripMenuItem_CheckStateChanged(object sender, EventArgs e) {
            UpdateEnableControls();
        }

        private void style1ToolStripMenuItem_Click(object sender, EventArgs e) {
            Panel.ChangeAxis(0);
        }

        private void style2ToolStripMenuItem_Click(object sender, EventArgs e) {
            Panel.ChangeAxis(1);
        }

        private void backgroundStyleToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {

        }

        private void miAxisStyle1_Click(object sender, EventArgs e) {
            Panel.ChangeAxis(0);
        }

        private void miAxisStyle2_Click(object sender, EventArgs e) {
            Panel.ChangeAxis(1);
        }

        private void cbFlipSpriteX_CheckedChanged(object sender, EventArgs e) {
            if (preventUpdates) return;
            FlipSprite(cbFlipSpriteX.Checked, cbFlipSpriteY.Checked);
        }

        private void cbFlipSpriteY_CheckedChanged(object sender, EventArgs e) {
            if (preventUpdates) return;
            FlipSprite(cbFlipSpriteX.Checked, cbFlipSpriteY.Checked);
        }

        /// <summary>
        /// Writes all palette descriptions of the spec to the chosen file as JSON. An empty path
        /// ends without writing, and any error is shown rather than thrown.
        /// </summary>
        private void exportDescriptionsToolStripMenuItem_Click(object sender, EventArgs e) {
            string path = FH.SaveJsonDialog();
            if (path == "") { return; }

            try {
                File.WriteAllText(path, JsonConvert.SerializeObject(spec.UnitSpec.PaletteDescriptions));
                FH.ShowCompleteMessage("Export Palette Descriptions");
            }
            catch (Exception) {
                FH.ShowError("Export Palette Descriptions", "Error Exporting Palette Descriptions");
            }
        }

        /// <summary>
        /// Reads a JSON list of descriptions. A parse error or an empty list stops with a message,
        /// and otherwise the user chooses which entries to keep. Kept entries are added to cbUnit
        /// and paletteDesc in the same order, so rows still match indices.
        /// </summary>
        private void importPaletteDescriptionsToolStripMenuItem_Click(object sender, EventArgs e) {
            string json = FH.GetJsonFromDialog();
            if (json == "") { return; }

            List<PaletteDescription> temp = null;

            try {
                temp = JsonConvert.DeserializeObject<List<PaletteDescription>>(json);
            }
            catch (Exception) {
                FH.ShowError("Import Palette Descriptions", "Error Importing Palette Descriptions");
                return;
            }

            if (temp == null || temp.Count == 0) { FH.ShowInfo("Import Palette Descriptions", "No descriptions loaded"); return; }

            var npd = new FormImportPaletteDescription(temp);
            if (npd.ShowDialog() == DialogResult.OK) {
                if (npd.UsedDescriptions.Count == 0) { FH.ShowInfo("Import Palette Descriptions", "No Descriptions Loaded"); return; }

                foreach (var desc in npd.UsedDescriptions) {
                    cbUnit.Items.Add(desc.Tag);
                }

                paletteDesc.AddRange(npd.UsedDescriptions);
            }
        }
        #endregion
        #endregion

    }
}
