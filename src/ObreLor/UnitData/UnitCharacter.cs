/*
 * Character unit that builds its property and action group dictionaries and attaches a
 * UnitPropertyLoader whose group callback is OnCallLoadPropertyGroup. It then loads the unit and
 * keeps the resulting command set and a palette engine.
 */
using System.Collections.Generic;
using ObreLor.GameData;

namespace ObreLor.UnitData {
	public class UnitCharacter : UnitSF {

		private CommandSet commandSet;
		private CharPaletteEngine paletteEngine;

		public CharPaletteEngine PaletteEngine {
			get { return paletteEngine; }
		}

		public UnitCharacter(GameSpec spec, uint address, int index) : base(spec, address, index) {
			propertyGroups = new Dictionary<PropertyType, PropertyGroup>();
			actionGroups = new Dictionary<ActionType, ActionGroup>();
			propertyLoader = new UnitPropertyLoader(gameSpec, this);
			propertyLoader.CallLoadGroup = new PropertyLoader.OnCallLoadGroupDelegate(OnCallLoadPropertyGroup);
			// The command set is read from the loader only after LoadUnit, and the palette engine
			// gets the palette offset for this unit's index.
			LoadUnit();
			commandSet = ((UnitPropertyLoader)propertyLoader).UnitCommandSet;
			this.paletteEngine = null;
			this.paletteEngine = new CharPaletteEngine(gameSpec, this, gameSpec.UnitSpecSF.GetCharacterUnitPaletteOffset(index));
		}

		public CommandSet GetCommandSet() {
			return commandSet;
		}
	}
}
