/*
 * Lets the user pick a unit, palette group, color bank, palette definition and palette, then edit
 * that palette's colors while previewing a sprite drawn with them. Each selection feeds the next:
 * OnUnitSelect, OnPaletteGroupSelect, OnColorBankSelect, OnPaletteDefSelect, then OnPaletteSelect,
 * and each level resets those below it. When a level has nothing to show, the Update*Empty methods
 * clear and disable everything below it. Colors edited through PaletteModifier come back through
 * OnChangePalette, which writes them into the selected GamePalette. The preventUpdate flag
 * silences the event handlers while code changes controls itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObreLor.UnitData;
using ObreLor.Controls;
using ObreLor.Sprites;
using ObreLor.Forms.Sprites;
using ObreLor.GameData;
using SpriteCreator;
using System.Drawing;

namespace ObreLor.Forms
{
	public partial class FormModifyCharacterPalette : Form
	{
		/// <summary>
		/// Matches the designer's initial label text, so the "Used By" rows read the same before
		/// and after a reset.
		/// </summary>
		const string refUnavailableText = "NA";

		// Data...
		private GameSpec spec;

		// Palette Modifier Object
		private PaletteModifier paletteModifier;

		// Update Control...
		private bool preventUpdate;

		// Prevent Other Updates...
		private bool preventSetOptionUpdate;

		// Index Data...
		private CharPaletteEngine engine;
		/// <summary>
		/// Parallel lists indexed by list-view row: gamePaletteList[i] is the palette in row i and
		/// entityTypeList[i] says whether it came from the primary or secondary entity. Primary
		/// rows always come first.
		/// </summary>
		private CharPaletteGroup group;
		private List<GamePalette> gamePaletteList;
		private List<EntityType> entityTypeList;
		
		// Viewer...
		private ViewerAssist viewerAssist;

		// Editor...
		private UnitCharacter currUnit;
		/// <summary>
		/// Combo-box index of the selected palette group, passed on when references are cleared.
		/// </summary>
		private int currGroupNum;

		private EntityType currEntityType;
		private CharColorEntity currColorEntity;
		private int currColorIndex;
		/// <summary>
		/// currDefNum is the row in the full list; adjustedDefNum is the same entry's position
		/// within its own entity, from GetIndexInMap.
		/// </summary>
		private int currDefNum;
		private int adjustedDefNum;
		/// <summary>
		/// Index within the selected GamePalette that OnChangePalette writes edited colors back to.
		/// </summary>
		private int currPaletteNum;
		
		private CharColorEntity entityPrimary;
		private CharColorEntity entitySecondary;
		
		/// <summary>
		/// Null whenever no usable definition is selected; handlers check it before drawing.
		/// </summary>
		private GamePalette palette;




		public FormModifyCharacterPalette(GameSpec gameSpec)
		{
			InitializeComponent();

			// Set Init Values...
			preventSetOptionUpdate = true;
			// Checking the radio raises CheckedChanged before paletteModifier exists, so the flag
			// keeps OnCheckAdjustColor from using it; the mode is set directly below instead.
			rbAdjustColor.Checked = true;
			preventSetOptionUpdate = false;

			//Initialize Data...
			spec = gameSpec;
			gamePaletteList = new List<GamePalette>();
			entityTypeList = new List<EntityType>();

			// Initialize Controls...
			tbSpriteIndex.MinValue = 0;
			// Sprite index entry is bounded by the game's sprite count.
			tbSpriteIndex.MaxValue = (uint)(spec.ParamSprite.NumSpritesMax);
			tbSpriteIndex.ValueChangedEvent += new General.NotifyObserver(tbSpriteIndex_ValueChangedEvent);
			// Suppresses cbAutoSelectSprite_CheckedChanged, which would index DefaultSpriteIDs
			// with cbUnit's index while no unit is selected yet (-1).
			preventUpdate = true;
			cbAutoSelectSprite.Checked = true;
			preventUpdate = false;
			
			// UnitNames order must match spec.UnitSet, since OnUnitSelect uses the same index for
			// both.
			cbUnit.Items.AddRange(spec.UnitSpecSF.UnitNames);

			// Set Up Palette Groups
			for (int i = 0; i < spec.UnitSpecSF.CharPaletteMaps.Count; i++)
				cbPaletteGroup.Items.Add(i.ToString());

			// Set up ability to adjust colors and sprites
			paletteModifier = new PaletteModifier(new ColorAdjuster(trackRed, trackGreen, trackBlue), paletteControl);
			paletteModifier.Adjuster.SetLabels(lblR, lblG, lblB);
			paletteModifier.Adjuster.SetMode(TrackMode.AdjustMultiple);
			paletteModifier.PaletteUpdated += OnChangePalette;


			// Set Up Viewer
			InitViewer();

			// Update Values...
			cbUnit.SelectedIndex = 0;
			// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
			// selection chain is started by hand.
			OnUnitSelect();
		}

		/// <summary>
		/// Refreshes the preview with the edited colors in panel palette slot 0, then stores them
		/// into the selected palette at currPaletteNum.
		/// </summary>
		private void OnChangePalette(Color[] newPalette)
		{
			viewerAssist.Viewer.Panel.UpdatePalette(0, newPalette);
			viewerAssist.Viewer.Panel.Invalidate();
			palette.SetPalette(currPaletteNum, newPalette);
		}

		private void tbSpriteIndex_ValueChangedEvent(General.NotifyParams p)
		{
			if(!preventUpdate && palette != null)
				ShowSprite();
		}

		public void InitViewer()
		{
			viewerAssist = new ViewerAssist(spec, this, true);
			viewerAssist.Viewer.Panel.SetModifyMode(ModifyMode.None);
		}

		/// <summary>
		/// Draws with paletteControl's colors rather than the stored palette, so unsaved edits
		/// show.
		/// </summary>
		private void ShowSprite()
		{
			viewerAssist.Viewer.ShowNormalSprite(new List<SpriteRequest>(new SpriteRequest[] {
				new SpriteRequest((int)tbSpriteIndex.Value, paletteControl.Palette, 0, 0) }), false);
		}



		private void UpdateReferenceNotes(bool enabled)
		{
			if (palette == null)
				return;

			CharPaletteRefenceGroup refGroup = (CharPaletteRefenceGroup)(palette.ReferenceGroup);

			if (enabled)
			{
				// Passing enabled false makes this row always read "NA"; the other rows ask the
				// reference group about the current unit, color bank, entity and definition.
				lblOutsideResourceValue.Text = GetRefNoteValue(true, false);
				lblOtherCharacterValue.Text = GetRefNoteValue(refGroup.InOtherUnit(currUnit.Index));
				lblOtherColorValue.Text = GetRefNoteValue(refGroup.InOtherColor(currUnit.Index, currColorIndex));
				lblOtherEntityValue.Text = GetRefNoteValue(refGroup.InOtherEntity(currUnit.Index, currColorIndex, entityTypeList[currDefNum]));
				lblOtherDefValue.Text = GetRefNoteValue(refGroup.InOtherDef(currUnit.Index, currColorIndex, entityTypeList[currDefNum], adjustedDefNum));
			}
			else
			{
				lblOutsideResourceValue.Text = refUnavailableText;
				lblOtherCharacterValue.Text = refUnavailableText;
				lblOtherColorValue.Text = refUnavailableText;
				lblOtherEntityValue.Text = refUnavailableText;
				lblOtherDefValue.Text = refUnavailableText;
			}
		}

		/// <summary>
		/// Maps (data, enabled) to text: any call with enabled false gives "NA", otherwise true
		/// gives "Yes" and false "No".
		/// </summary>
		private string GetRefNoteValue(bool data, bool enabled = true)
		{
			if (!enabled)
				return refUnavailableText;

			if (!data)
				return "No";
		
			return "Yes";
		}

		private void OnUnitSelect()
		{
			// Every entry in UnitSet reached this way must be a UnitCharacter, or the cast throws.
			currUnit = (UnitCharacter)(spec.UnitSet[cbUnit.SelectedIndex]);
			engine = currUnit.PaletteEngine;

			cbPaletteGroup.SelectedIndex = 0;

			// Update Sprite Index
			if (cbAutoSelectSprite.Checked)
			{
				// The index is changed quietly because the sprite is drawn later, by
				// OnPaletteSelect, once the new palette is loaded.
				preventUpdate = true;
				UpdateDefaultSpriteIndex();
				preventUpdate = false;
			}

			OnPaletteGroupSelect();
		}

		private int UpdateDefaultSpriteIndex()
		{
			// Returns the value as int so cbAutoSelectSprite_CheckedChanged can compare it with
			// the previous index.
			tbSpriteIndex.Value = (uint)spec.UnitSpecSF.DefaultSpriteIDs[cbUnit.SelectedIndex];
			return (int)tbSpriteIndex.Value;
		}

		private void OnPaletteGroupSelect()
		{
			currGroupNum = cbPaletteGroup.SelectedIndex;
			group = engine.GetPaletteGroup(currGroupNum);

			// A missing group and a group with zero colors both take the empty path.
			if (group == null || group.ColorCount == 0)
			{
				UpdateGroupEmpty();
				return;
			}	

			cbColorBank.Enabled = true;

			// Items are rebuilt only when the count differs, since they are just the numbers 0 to
			// ColorCount-1.
			if (group.ColorCount != cbColorBank.Items.Count)
			{
				cbColorBank.Items.Clear();
				for (int i = 0; i < group.ColorCount; i++)
					cbColorBank.Items.Add(i.ToString());
			}
		

			cbColorBank.SelectedIndex = 0;
			OnColorBankSelect();
		}

		private void OnColorBankSelect()
		{
			currColorIndex = cbColorBank.SelectedIndex;
			entityPrimary = group.ColorEntityPrimary[cbColorBank.SelectedIndex];
			entitySecondary = group.ColorEntitySecondary[cbColorBank.SelectedIndex];

			// Cleared before the empty check so no stale rows survive if this bank has no
			// entities.
			gamePaletteList.Clear();
			entityTypeList.Clear();

			if (entityPrimary.Count + entitySecondary.Count == 0)
			{
				UpdateColorEmpty();
				return;
			}
			
			lvPaletteDef.Items.Clear();
			lvPaletteDef.Enabled = true;

			gamePaletteList = GetGamePaletteList();
			entityTypeList = GetEntityTypeList();

			for (int i = 0; i < gamePaletteList.Count; i++)
				UpdateListValue(i, true);

			// Selecting row 0 raises SelectedIndexChanged, which continues the chain into
			// OnPaletteDefSelect.
			lvPaletteDef.Items[0].Selected = true;

		}


		/// <summary>
		/// With add true a row is appended; otherwise row index is rewritten in place. A null
		/// palette shows address, destination and length as 0.
		/// </summary>
		private void UpdateListValue(int index, bool add)
		{
			// Get Current Palette
			GamePalette pal = gamePaletteList[index];

			// Get Palette Destination Information
			CharColorEntity entity = group.GetColorEntity(entityTypeList[index], currColorIndex);
			uint address, dest, length;
			
			if (pal == null)
			{ address = 0; dest = 0; length = 0; }
			else
			{
				address = pal.Address;
				dest = entity.GetDestination(GetIndexInMap(index));
				length = pal.Length;
			}

			int tabIndex = -1;
			switch (entityTypeList[index])
			{
				case EntityType.Primary:
					tabIndex = 0;
					break;
				case EntityType.Secondary:
					tabIndex = 1;
					break;
			}

			// If Adding, then add else update
			if (add)
				lvPaletteDef.AddDef(tabIndex, 0, address, dest, length);
			else
				lvPaletteDef.UpdateDef(index, tabIndex, 0, address, dest, length);
		}

		/// <summary>
		/// Primary entries first, then secondary; GetEntityTypeList uses the same order so the two
		/// lists stay paired by index.
		/// </summary>
		private List<GamePalette> GetGamePaletteList()
		{
			CharColorEntity entity = null;
			List<GamePalette> listToReturn = new List<GamePalette>();

			// For both primary and Secondary
			for (int i = 0; i < 2; i++)
			{
				// Display First then Second
				entity = i == 0 ? entityPrimary : entitySecondary;

				// Do for all Entities
				for (int j = 0; j < entity.Count; j++)
				{
					listToReturn.Add(entity.GetGamePalette(j));
				}
			}

			return listToReturn;
		}

		private List<EntityType> GetEntityTypeList()
		{
			CharColorEntity entity = null;
			List<EntityType> listToReturn = new List<EntityType>();

			// For both primary and Secondary
			for (int i = 0; i < 2; i++)
			{
				// Display First then Second
				entity = i == 0 ? entityPrimary : entitySecondary;

				// Do for all Entities
				for (int j = 0; j < entity.Count; j++)
				{
					listToReturn.Add(i == 0 ? EntityType.Primary : EntityType.Secondary);
				}
			}

			return listToReturn;
		}

		/// <summary>
		/// Turns a full-list row into a position within its own entity. With types [P,P,P,S,S]
		/// secondary starts at 3: row 1 gives 1 and row 4 gives 4-3=1. Throws if no Secondary entry
		/// is present.
		/// </summary>
		private int GetIndexInMap(int selectedDefIndex)
		{
			// Get Index of Map
			int indexOfEntityStart = -1;
			for (int i = 0; i < entityTypeList.Count; i++)
			{
				if (entityTypeList[i] == EntityType.Secondary)
				{
					indexOfEntityStart = i;
					break;
				}
			}

			// Error Check
			if (indexOfEntityStart == -1)
				throw new InvalidOperationException("Expecting Secondary Data");

			// Subtract if above start
			if (selectedDefIndex < indexOfEntityStart)
				return selectedDefIndex;
			else
				return selectedDefIndex - indexOfEntityStart;
		}

		private void OnPaletteDefSelect()
		{
			currDefNum = lvPaletteDef.SelectedIndices[0];
			adjustedDefNum = GetIndexInMap(currDefNum);

			currEntityType = entityTypeList[currDefNum];
			currColorEntity = group.GetColorEntity(currEntityType, currColorIndex);
			
			// Display GBA Color
			palette = gamePaletteList[lvPaletteDef.SelectedIndices[0]];

			// A missing palette or one with no sub-palettes takes the empty path, which also sets
			// palette to null.
			if (palette == null || palette.PaletteCount == 0)
			{
				UpdatePaletteEmpty();
				return;
			}
		
			cbPalette.Enabled = true;
			cbPalette.Items.Clear();
			// Items are hex labels, e.g. 12 palettes give "00" to "0B".
			for (int i = 0; i < palette.PaletteCount; i++)
				cbPalette.Items.Add(i.ToString("X2"));

			cbPalette.SelectedIndex = 0;
			OnPaletteSelect();
		}

		private void OnPaletteSelect()
		{
			currPaletteNum = cbPalette.SelectedIndex;

			// Load Palette
			Color[] pal = palette.GetPalette(cbPalette.SelectedIndex);

			// Enable Palette Controls...
			EnablePaletteControls();

			// Load Palette
			paletteModifier.SetBasePalette(pal);
			// The modifier gets the base colors before the control shows them.
			paletteControl.LoadPalette(pal);

			// Update Reference Notes
			UpdateReferenceNotes(true);

			// Show Sprite
			ShowSprite();
		}

		/// <summary>
		/// Re-reads both lists after references change, rewrites every row in place, then reloads
		/// the still-selected row, so a row must be selected when this runs.
		/// </summary>
		private void RefreshDefList()
		{
			gamePaletteList = GetGamePaletteList();
			entityTypeList = GetEntityTypeList();

			for (int i = 0; i < gamePaletteList.Count; i++)
				UpdateListValue(i, false);

			OnPaletteDefSelect();
		}

		/// <summary>
		/// Passing false disables the modifier and every palette editing button.
		/// </summary>
		private void EnablePaletteControls(bool enable = true)
		{
			if (enable)
				paletteModifier.Enable();
			else paletteModifier.Disable();

			rbAdjustColor.Enabled = enable;
			rbSetColor.Enabled = enable;
			btnLoadPalette.Enabled = enable;
			btnClearPalette.Enabled = enable;
			btnIsolate.Enabled = enable;
			btnClearDef.Enabled = enable;
		}

		private void UpdateGroupEmpty()
		{
			UpdateColorEmpty();
		}

		private void UpdateColorEmpty()
		{
			cbColorBank.Items.Clear();
			cbColorBank.Enabled = false;
			UpdateDefEmpty();
		}

		private void UpdateDefEmpty()
		{
			lvPaletteDef.Items.Clear();
			lvPaletteDef.Enabled = false;
			UpdatePaletteEmpty();
		}

		/// <summary>
		/// Clearing palette stops tbSpriteIndex_ValueChangedEvent from drawing until a new palette
		/// is selected.
		/// </summary>
		private void UpdatePaletteEmpty()
		{
			// Clear Data...
			cbPalette.Items.Clear();
			cbPalette.Enabled = false;
			palette = null;

			// Disable Controls...
			EnablePaletteControls(false);
			viewerAssist.ClearSprite();

			UpdateReferenceNotes(false);
		}

		/// <summary>
		/// Each committed-selection handler does nothing while preventUpdate is set and otherwise
		/// reruns its level of the chain.
		/// </summary>
		private void OnUnitSelectChangeCommitted(object sender, EventArgs e)
		{
			if (preventUpdate)
				return;

			OnUnitSelect();
		}

		private void OnPaletteGroupChangeCommitted(object sender, EventArgs e)
		{
			if (preventUpdate)
				return;

			OnPaletteGroupSelect();
		}
		
		private void OnColorBankChangeCommitted(object sender, EventArgs e)
		{
			if (preventUpdate)
				return;

			OnColorBankSelect();
		}

		private void OnChangePaletteDef(object sender, EventArgs e)
		{
			if (preventUpdate)
				return;

			if(lvPaletteDef.SelectedIndices.Count > 0)
				OnPaletteDefSelect();
		}

		private void OnPaletteChangeCommitted(object sender, EventArgs e)
		{
			if (preventUpdate)
				return;

			OnPaletteSelect();
		}

		/// <summary>
		/// Set Color uses TrackMode.AdjustSingle and Adjust Color uses AdjustMultiple; both ignore
		/// the radio being unchecked.
		/// </summary>
		private void OnCheckSetColor(object sender, EventArgs e)
		{
			if (!preventSetOptionUpdate && rbSetColor.Checked)
				paletteModifier.Adjuster.SetMode(TrackMode.AdjustSingle);
		}

		private void OnCheckAdjustColor(object sender, EventArgs e)
		{
			if (!preventSetOptionUpdate && rbAdjustColor.Checked)
				paletteModifier.Adjuster.SetMode(TrackMode.AdjustMultiple);
		}

		private void OnClickLoadPalette(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "ACT Files (*.ACT)|*.act";

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The loaded ACT colors go through the modifier rather than straight into the
				// palette.
				paletteModifier.SetPalette(PaletteFile.Get(dlg.FileName));
			}
		}
	

		/// <summary>
		/// Both checking and unchecking reset the index to the unit's default, and the sprite is
		/// redrawn only when the index actually changed.
		/// </summary>
		private void cbAutoSelectSprite_CheckedChanged(object sender, EventArgs e)
		{
			if (preventUpdate)
				return;

			uint oldSpriteIndex = tbSpriteIndex.Value;

			int indexToSet = UpdateDefaultSpriteIndex();

			if ((int)oldSpriteIndex != indexToSet)
				ShowSprite();
		}

		private void btnViewReferences_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Clears every reference held by the selected palette, then reloads the list to show the
		/// new addresses.
		/// </summary>
		private void btnClearReference_Click(object sender, EventArgs e)
		{
			palette.ReferenceGroup.ClearAllPaletteReferences();
			RefreshDefList();
		}

		/// <summary>
		/// Gives the selected definition its own copy of the palette. The destination is read
		/// before references are cleared, the copy gets a new record sized to its bytes in user
		/// space, its address is fixed to that record's start, and the entity's map entry is
		/// pointed at the copy.
		/// </summary>
		private void btnIsolate_Click(object sender, EventArgs e)
		{
			// Copy Palette
			GamePalette copy = gamePaletteList[lvPaletteDef.SelectedIndices[0]].GetGamePaletteCopy(spec);

			// Get Destination Prior
			uint dest = currColorEntity.GetDestination(adjustedDefNum);

			// Clear Out References
			((CharPaletteRefenceGroup)palette.ReferenceGroup).ClearPaletteReference(currUnit.Index, currGroupNum, currColorIndex, currEntityType, GetIndexInMap(currDefNum), false);

			// Create New Entity
			copy.RecordEntity = spec.RecordMaster.UserSpace.CreateRecordForNewData(copy.SizeInBytes);
			uint address = copy.RecordEntity.Start;
			copy.FinalizeAddress(address);
			copy.ApplyAndClear();

			// Replace Map for Entity
			group.GetColorEntity(currEntityType, currColorIndex).ReplaceMap(copy, dest, adjustedDefNum);

			// Supply Reference
			group.GetColorEntity(currEntityType, currColorIndex).SupplyReference(GetIndexInMap(currDefNum));

			// Set New Palette
			gamePaletteList[currDefNum] = copy;

			// Refresh List
			RefreshDefList();
		}

		/// <summary>
		/// Clears the reference for the selected definition only, using the same call as isolation
		/// but with the last argument true.
		/// </summary>
		private void btnClearDef_Click(object sender, EventArgs e)
		{
			// Clear Reference Def
			((CharPaletteRefenceGroup)palette.ReferenceGroup).ClearPaletteReference(currUnit.Index, currGroupNum, currColorIndex, currEntityType, GetIndexInMap(currDefNum), true);

			// Refresh List
			RefreshDefList();
		}

		private void OnClickLoadDreamcastPalettes(object sender, EventArgs e)
		{
		}

		private void createPaletteGroupToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
	}
}
