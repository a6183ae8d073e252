/*
 * Lets the user pick a unit, pallet group, color bank, pallet definition and pallet index, then
 * edit that pallet's colors while a sprite is previewed with it. Selection runs as a cascade:
 * OnUnitSelect, OnPalletGroupSelect, OnColorBankSelect, the list's row selection
 * (OnPalletDefSelect) and OnPalletSelect, each resetting the next level to its first entry. An
 * empty level goes through the UpdateXEmpty chain, which clears and disables every level below it.
 * Edits from palletModifier come back through OnChangePallet into the selected GamePallet and the
 * viewer. The definition list holds primary entries followed by secondary ones, mirrored row for
 * row by gamePalletList and entityTypeList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObreLor.GameData;
using ObreLor.UnitData;
using ObreLor.Sprites;
using ObreLor.Forms;

using LorleRel;
using LorleRel.Forms;
using LorleRel.General;
using LorleRel.UnitData;

using SpriteCreator;

namespace ObreLor.Forms
{
	public partial class FormModifyCharacterPallet : Form, IUsesViewer
	{
		/// <summary>
		/// Shown in every "Used By" value label when no pallet is selected.
		/// </summary>
		private const string refUnavailableText = "NA";

		GameSpec spec;

		PalletModifier palletModifier;

		/// <summary>
		/// preventUpdate makes the change handlers return early while code sets controls itself;
		/// preventSetOptionUpdate does the same for the two radio buttons.
		/// </summary>
		bool preventUpdate, preventSetOptionUpdate;

		CharPalletEngine engine;
		CharPalletGroup group;
		/// <summary>
		/// Parallel to entityTypeList and to the rows of lvPalletDef; an entry may be null, which
		/// UpdateListValue shows as zeros.
		/// </summary>
		List<GamePallet> gamePalletList;
		List<EntityType> entityTypeList;
		ViewerAssist viewerAssist;

		UnitCharacter currUnit;
		int currGroupNum;

		EntityType currEntityType;
		CharColorEntity currColorEntity;
		/// <summary>
		/// currDefNum is the list row, adjustedDefNum that row's position within its own primary or
		/// secondary entity (from GetIndexInMap), and currPalletNum the index within the selected
		/// GamePallet.
		/// </summary>
		int currColorIndex, currDefNum, adjustedDefNum, currPalletNum;

		CharColorEntity entityPrimary;
		CharColorEntity entitySecondary;

		GamePallet pallet;

		public FormModifyCharacterPallet(GameSpec gameSpec)
		{
			InitializeComponent();
			// Checking the radio button raises OnCheckAdjustColor, and palletModifier is still
			// null here, so the flag keeps SetMode from being called on it.
			preventSetOptionUpdate = true;
			this.rbAdjustColor.Checked = true;
			preventSetOptionUpdate = false;

			spec = gameSpec;
			gamePalletList = new List<GamePallet>(); ;
			entityTypeList = new List<EntityType>(); ;

			tbSpriteIndex.MinValue = 0;
			tbSpriteIndex.MaxValue = (uint)spec.ParamSprite.NumSpritesMax;
			tbSpriteIndex.ValueChangedEvent += new NotifyObserver(tbSpriteIndex_ValueChangedEvent);

			preventUpdate = true;
			// cbUnit has no items yet, so letting the handler run would read a default sprite for
			// SelectedIndex -1.
			this.cbAutoSelectSprite.Checked = true;
			preventUpdate = false;

			this.cbUnit.Items.AddRange(spec.UnitSpecSF.UnitNames);

			// One group entry per CharPalletMaps entry, labelled by its index.
			for (int i = 0; i < spec.UnitSpecSF.CharPalletMaps.Count; i++)
			{
				this.cbPalletGroup.Items.Add(i.ToString());
			}

			palletModifier = new PalletModifier(new ColorAdjuster(trackRed, trackGreen, trackBlue), palletControl);
			palletModifier.Adjuster.SetLabels(lblR, lblG, lblB);
			palletModifier.Adjuster.SetMode(TrackMode.AdjustMultiple);
			palletModifier.PalletUpdated += OnChangePallet;

			// The viewer must exist before the cascade below, which ends in ShowSprite or
			// viewerAssist.ClearSprite.
			InitViewer();

			// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
			// cascade is started directly; the same holds for the other combo boxes below.
			this.cbUnit.SelectedIndex = 0;
			OnUnitSelect();
		}

		/// <summary>
		/// Writes edited colors to viewer pallet slot 0, repaints it, and stores them back at
		/// currPalletNum; the pallet controls are disabled whenever pallet is null.
		/// </summary>
		private void OnChangePallet(Color[] newPallet)
		{
			viewerAssist.Viewer.Panel.UpdatePallet(0, newPallet);
			viewerAssist.Viewer.Panel.Invalidate(); ;
			pallet.SetPallet(this.currPalletNum, newPallet);
		}

		private void tbSpriteIndex_ValueChangedEvent(NotifyParams p)
		{
			// With no pallet selected there is nothing to draw.
			if (!preventUpdate && pallet != null) ShowSprite();
		}

		public void InitViewer()
		{
			viewerAssist = new ViewerAssist(spec, this, true);
			viewerAssist.Viewer.Panel.SetModifyMode(ModifyMode.None);
		}

		private void ShowSprite()
		{
			// Draws the one sprite named by the index box, using the pallet currently loaded into
			// palletControl, at position 0,0.
			viewerAssist.Viewer.ShowNormalSprite(new List<SpriteRequest>(new SpriteRequest[] { 
				new SpriteRequest((int)this.tbSpriteIndex.Value, this.palletControl.Pallet, 0, 0) }), false);
		}

		private void UpdateReferenceNotes(bool enabled)
		{
			if (pallet == null)
			{
				return;
			}

			// Assumes every character pallet's reference group is a CharPalletRefenceGroup; any
			// other type throws here.
			CharPalletRefenceGroup ref_group = (CharPalletRefenceGroup)pallet.ReferenceGroup;

			if (enabled)
			{
				// enabled is passed as false, so this label shows "NA" in every case.
				lblOutsideResourceValue.Text = GetRefNoteValue(true, false);
				lblOtherCharacterValue.Text = GetRefNoteValue(ref_group.InOtherUnit(currUnit.Index));
				lblOtherColorValue.Text = GetRefNoteValue(ref_group.InOtherColor(currUnit.Index, currColorIndex));
				// Each query narrows further: unit, then color bank, then entity type, then
				// definition within that entity.
				lblOtherEntityValue.Text = GetRefNoteValue(ref_group.InOtherEntity(currUnit.Index, currColorIndex, entityTypeList[currDefNum]));
				lblOtherDefValue.Text = GetRefNoteValue(ref_group.InOtherDef(currUnit.Index, currColorIndex, entityTypeList[currDefNum], adjustedDefNum));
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
		/// Returns "NA" when not enabled, otherwise "Yes" or "No" from data.
		/// </summary>
		private string GetRefNoteValue(bool data, bool enabled = true)
		{
			if (!enabled)
			{
				return refUnavailableText;
			}
			else if (!data)
			{
				return "No";
			}
			else
			{
				return "Yes";
			}
		}

		private void OnUnitSelect()
		{
			currUnit = (UnitCharacter)spec.UnitSet[cbUnit.SelectedIndex];
			this.engine = currUnit.PalletEngine;

			this.cbPalletGroup.SelectedIndex = 0;

			if (this.cbAutoSelectSprite.Checked)
			{
				preventUpdate = true;
				// UpdateDefaultSpriteIndex changes the index box, and the flag keeps its handler
				// from drawing before a pallet exists for the new unit.
				UpdateDefaultSpriteIndex(); 
				preventUpdate = false;
			}

			OnPalletGroupSelect();
		}

		private int UpdateDefaultSpriteIndex()
		{
			this.tbSpriteIndex.Value = (uint)spec.UnitSpecSF.DefaultSpriteIDs[this.cbUnit.SelectedIndex];
			return (int)this.tbSpriteIndex.Value;
		}

		private void OnPalletGroupSelect()
		{
			currGroupNum = cbPalletGroup.SelectedIndex;
			group = this.engine.GetPalletGroup(currGroupNum);

			// A missing group or one with no colors empties every level below.
			if (group == null || group.ColorCount == 0)
			{
				UpdateGroupEmpty();
				return;
			}

			cbColorBank.Enabled = true;

			// Items are just "0" to "n-1", so the list is rebuilt only when the count differs.
			if (group.ColorCount != cbColorBank.Items.Count)
			{
				cbColorBank.Items.Clear();

				for (int i = 0; i < group.ColorCount; i++)
				{
					cbColorBank.Items.Add(i.ToString());
				}
			}

			cbColorBank.SelectedIndex = 0;
			OnColorBankSelect();
		}

		private void OnColorBankSelect()
		{
			currColorIndex = cbColorBank.SelectedIndex;
			entityPrimary = group.ColorEntityPrimary[cbColorBank.SelectedIndex];
			entitySecondary = group.ColorEntitySecondary[cbColorBank.SelectedIndex];

			gamePalletList.Clear();
			entityTypeList.Clear();

			// Neither entity has definitions, so the list and pallet levels are emptied.
			if (entityPrimary.Count + entitySecondary.Count == 0)
			{
				UpdateColorEmpty();
				return;
			}

			lvPalletDef.Items.Clear();
			lvPalletDef.Enabled = true;

			gamePalletList = GetGamePalletList();
			entityTypeList = GetEntityTypeList();

			for (int i = 0; i < gamePalletList.Count; i++)
			{
				UpdateListValue(i, true);
			}

			// Selecting row 0 raises SelectedIndexChanged, which continues the cascade through
			// OnChangePalletDef.
			lvPalletDef.Items[0].Selected = true;
		}

		/// <summary>
		/// add true appends a row; false overwrites row index in place.
		/// </summary>
		private void UpdateListValue(int index, bool add)
		{
			GamePallet pallet = gamePalletList[index];

			CharColorEntity color_entity = group.GetColorEntity(entityTypeList[index], currColorIndex);

			uint address, dest, length;

			if (pallet == null)
			{
				address = dest = length = 0;
			}
			else
			{
				address = pallet.Address;
				// The destination is looked up by the row's position inside its own entity, not by
				// the list row.
				dest = color_entity.GetDestination(GetIndexInMap(index));
				length = pallet.Length;
			}

			// Stays -1 for any entity type other than Primary or Secondary.
			int entity_val = -1;

			switch (entityTypeList[index])
			{
				case EntityType.Primary: entity_val = 0; break;
				case EntityType.Secondary: entity_val = 1; break;
			}

			if (add)
			{
				this.lvPalletDef.AddDef(entity_val, 0, address, dest, length);
			}
			else
			{
				this.lvPalletDef.UpdateDef(index, entity_val, 0, address, dest, length);
			}
		}

		private List<GamePallet> GetGamePalletList()
		{
			CharColorEntity entity;

			List<GamePallet> ret = new List<GamePallet>();

			// Primary then secondary, the same order GetEntityTypeList uses, so both lists line up
			// row for row.
			for (int i = 0; i < 2; i++)
			{
				entity = i == 0 ? entityPrimary : entitySecondary;

				for (int j = 0; j < entity.Count; j++)
				{
					ret.Add(entity.GetGamePallet(j));
				}
			}

			return ret;
		}

		private List<EntityType> GetEntityTypeList()
		{
			CharColorEntity entity;
			List<EntityType> ret = new List<EntityType>();

			for (int i = 0; i < 2; i++)
			{
				entity = i == 0 ? entityPrimary: entitySecondary;

				for (int j = 0; j < entity.Count; j++)
				{
					ret.Add(i == 0 ? EntityType.Primary : EntityType.Secondary);
				}
			}

			return ret;
		}

		/// <summary>
		/// Lookup the index by where the defs join their respective entity groups
		/// </summary>
		/// <param name="selectedDefIndex">The index of the selected definition</param>
		private int GetIndexInMap(int selectedDefIndex)
		{
			// reduc becomes the first secondary row. With types P,P,P,S,S it is 3, so row 4 maps
			// to 1 and row 2 stays 2. It throws when there are no secondary rows, even for a
			// primary row.
			int reduc = -1;

			for (int i = 0; i < entityTypeList.Count; i++)
			{
				if (entityTypeList[i] == EntityType.Secondary)
				{
					reduc = i; break;
				}
			}

			if (reduc == -1) throw new InvalidOperationException("Expecting Secondary Data");

			if (selectedDefIndex < reduc)
			{
				return selectedDefIndex;
			}
			else
			{
				return selectedDefIndex - reduc;
			}
		}

		private void OnPalletDefSelect()
		{
			// MultiSelect is off, so at most one row is selected.
			currDefNum = lvPalletDef.SelectedIndices[0];

			adjustedDefNum = GetIndexInMap(currDefNum);

			currEntityType = entityTypeList[currDefNum];
			currColorEntity = group.GetColorEntity(currEntityType, this.currColorIndex);
			pallet = gamePalletList[lvPalletDef.SelectedIndices[0]];

			if (pallet == null || pallet.PalletCount == 0)
			{
				UpdatePalletEmpty();
				return;
			}

			cbPallet.Enabled = true;

			cbPallet.Items.Clear();

			for (int i = 0; i < pallet.PalletCount; i++)
			{
				// Pallet numbers are shown as two hex digits, e.g. 10 becomes "0A".
				cbPallet.Items.Add(i.ToString("X2"));
			}

			cbPallet.SelectedIndex = 0;
			OnPalletSelect();
		}

		private void OnPalletSelect()
		{
			currPalletNum = cbPallet.SelectedIndex;
			Color[] new_pallet = pallet.GetPallet(cbPallet.SelectedIndex);

			EnablePalletControls();

			// The modifier keeps the loaded pallet as its base for adjustments, while
			// palletControl shows it.
			palletModifier.SetBasePallet(new_pallet);
			palletControl.LoadPallet(new_pallet);

			UpdateReferenceNotes(true);


			ShowSprite();
		}

		/// <summary>
		/// Rebuilds both lists from the color entities, rewrites the existing rows in place, then
		/// reselects the current row, which resets the pallet choice to index 0.
		/// </summary>
		private void RefreshDefList()
		{
			gamePalletList = GetGamePalletList();
			entityTypeList = GetEntityTypeList();

			for (int i = 0; i < gamePalletList.Count; i++)
			{
				UpdateListValue(i, false);
			}

			OnPalletDefSelect();
		}

		/// <summary>
		/// Switches the modifier and every button that acts on the selected pallet together.
		/// </summary>
		private void EnablePalletControls(bool enable = true)
		{
			if (enable) palletModifier.Enable();
			else palletModifier.Disable();

			this.rbAdjustColor.Enabled = enable;
			this.rbSetColor.Enabled = enable;
			this.btnLoadPallet.Enabled = enable;
			this.btnClearPallet.Enabled = enable;
			this.btnIsolate.Enabled = enable;
			this.btnClearDef.Enabled = enable;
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
			lvPalletDef.Items.Clear();
			lvPalletDef.Enabled = false;

			UpdatePalletEmpty();
		}


		private void UpdatePalletEmpty()
		{
			cbPallet.Items.Clear();
			cbPallet.Enabled = false;
			pallet = null;

			EnablePalletControls(false);
			viewerAssist.ClearSprite();

			UpdateReferenceNotes(false);
		}

		/// <summary>
		/// Each change handler ignores events while preventUpdate is set, then runs its step of the
		/// cascade.
		/// </summary>
		private void OnUnitSelectChangeCommitted(object sender, EventArgs e)
		{
			if (preventUpdate) return;
			OnUnitSelect();
		}

		private void OnPalletGroupChangeCommitted(object sender, EventArgs e)
		{
			if (preventUpdate) return;
			OnPalletGroupSelect();
		}

		private void OnColorBankChangeCommitted(object sender, EventArgs e)
		{
			if (preventUpdate) return;
			OnColorBankSelect();
		}

		private void OnChangePalletDef(object sender, EventArgs e)
		{
			if (preventUpdate) return;
	
			if (this.lvPalletDef.SelectedIndices.Count > 0)
			{
				OnPalletDefSelect();
			}
		}

		private void OnPalletChangeCommitted(object sender, EventArgs e)
		{
			if (preventUpdate) return;

			OnPalletSelect();
		}

		private void OnCheckSetColor(object sender, EventArgs e)
		{
			// CheckedChanged fires on both radio buttons when the choice moves, so only the newly
			// checked one sets the mode.
			if (!preventSetOptionUpdate && this.rbSetColor.Checked)
			{
				palletModifier.Adjuster.SetMode(TrackMode.AdjustSingle);
			}
		}

		private void OnCheckAdjustColor(object sender, EventArgs e)
		{
			if (!preventSetOptionUpdate && this.rbAdjustColor.Checked)
			{
				palletModifier.Adjuster.SetMode(TrackMode.AdjustMultiple);
			}
		}

		private void OnClickLoadPallet(object sender, EventArgs e)
		{
			OpenFileDialog p = new OpenFileDialog();
			p.Filter = "ACT Files (*.ACT)|*.act";


			if (p.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				palletModifier.SetPallet(PalletFile.Get(p.FileName));
			}
		}

		private void cbAutoSelectSprite_CheckedChanged(object sender, EventArgs e)
		{
			if (preventUpdate) return;

			uint oldVal = tbSpriteIndex.Value;

			// Runs on both checking and unchecking, resetting the index to the unit's default each
			// time; the sprite is redrawn only if the value changed.
			int newVal = UpdateDefaultSpriteIndex();

			if (oldVal != newVal)
			{
				ShowSprite();
			}
		}

		private void btnViewReferences_Click(object sender, EventArgs e)
		{
			
		}

		private void btnClearReference_Click(object sender, EventArgs e)
		{
			// Clears every reference held by the selected pallet's reference group, then reloads
			// the list.
			pallet.ReferenceGroup.ClearAllPalletReferences();
			RefreshDefList();
		}

		/// <summary>
		/// Gives the selected definition its own copy of the pallet: the shared reference is
		/// cleared, the copy is placed in newly allocated user-space data and mapped at the same
		/// destination.
		/// </summary>
		private void btnIsolate_Click(object sender, EventArgs e)
		{
			GamePallet isolated_pallet = gamePalletList[lvPalletDef.SelectedIndices[0]].GetGamePalletCopy(spec);
			uint dest = currColorEntity.GetDestination(adjustedDefNum);

			((CharPalletRefenceGroup)pallet.ReferenceGroup).ClearPalletReference(currUnit.Index, currGroupNum, currColorIndex, currEntityType, GetIndexInMap(currDefNum), false);


			// The new record is sized to the copy's byte size, and its start becomes the copy's
			// final address.
			isolated_pallet.RecordEntity = spec.RecordMaster.UserSpace.CreateRecordForNewData(isolated_pallet.SizeInBytes);

			uint new_address = isolated_pallet.RecordEntity.Start;
			isolated_pallet.FinalizeAddress(new_address);

			isolated_pallet.ApplyAndClear();


			group.GetColorEntity(currEntityType, currColorIndex).ReplaceMap(isolated_pallet, dest, adjustedDefNum);
			group.GetColorEntity(currEntityType, currColorIndex).SupplyReference(GetIndexInMap(currDefNum));

			gamePalletList[currDefNum] = isolated_pallet;

			RefreshDefList();
		}

		/// <summary>
		/// Clears only the selected definition's reference, passing true where isolating passes
		/// false, then reloads the list.
		/// </summary>
		private void btnClearDef_Click(object sender, EventArgs e)
		{
			((CharPalletRefenceGroup)pallet.ReferenceGroup).ClearPalletReference(currUnit.Index, currGroupNum, currColorIndex, currEntityType, GetIndexInMap(currDefNum), true);

			RefreshDefList();
		}

		private void OnClickLoadDreamcastPallets(object sender, EventArgs e)
		{
		}

		private void createPalletGroupToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
	}
}
