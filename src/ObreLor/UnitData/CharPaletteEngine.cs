/*
 * Keeps an ordered list of palette groups for one unit, each read from a ROM address with the
 * spec's per-unit group count. The constructor builds group 0 from the main address, and
 * AddPaletteGroup appends further groups, giving each its list position as its group index.
 */
using System;
using System.Collections.Generic;

using ObreLor.Data;
using ObreLor.GameData;
using ObreLor.GameData.Spec.SF;
using ObreLor.GameRom;
using ObreLor.Records;
using ObreLor.Sprites;
using ObreLor.User;

namespace ObreLor.UnitData
{
    public class CharPaletteEngine
    {
        private List<CharPaletteGroup> paletteGroups = new List<CharPaletteGroup>();

        private GameSpec gameSpec;
        private UnitCharacter unit;


        public int NumPaletteGroups { get { return paletteGroups.Count; } }


        public CharPaletteEngine(GameSpec spec, UnitCharacter unit, UInt32 addressMain)
        {
            gameSpec = spec;
            this.unit = unit;

            // Group 0 is created here, so NumPaletteGroups is at least 1 once construction
            // succeeds.
            paletteGroups.Add(new CharPaletteGroup(gameSpec, addressMain, spec.UnitSpecSF.UnitPaletteNumGroups, unit, 0));
        }

        public CharPaletteGroup GetPaletteGroup(int groupIndex)
        {
            // An index outside 0 to NumPaletteGroups - 1 makes the List indexer throw
            // ArgumentOutOfRangeException.
            return paletteGroups[groupIndex];
        }
        
        public void AddPaletteGroup(UInt32 address)
        {
            // NumPaletteGroups is read before Add runs, so the new group's index equals its list
            // position; with one group present, the new group gets index 1.
            paletteGroups.Add(new CharPaletteGroup(gameSpec, address, gameSpec.UnitSpecSF.UnitPaletteNumGroups, unit, NumPaletteGroups));
        }

    }
}
