/*
 * UnitSpecJJ adds a store of palette sets, names its six collision index pairs, and makes
 * LoadAllUnits a one-time step that creates an empty UnitSet and leaves filling it to
 * OnLoadAllUnits. PaletteReferenceGroup keeps a list of palette references and removes them one at
 * a time or all at once, asking references to drop their palette association when required.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameRom;
using ObreLor.Sprites;
using ObreLor.UnitData;

namespace ObreLor.GameData {
    public abstract class UnitSpecJJ : UnitSpec {
        protected List<Dictionary<UnitPaletteTypeJJ, GamePalette[]>> masterPaletteSet;

        public List<Dictionary<UnitPaletteTypeJJ, GamePalette[]>> MasterPaletteSet {
            get {
                return masterPaletteSet;
            }
        }

        public UnitSpecJJ(GameSpec spec)
            : base(spec) {}

        /// <summary>
        /// Copies UnitNames into a new array, so callers can change the result without touching
        /// UnitNames.
        /// </summary>
        public override string[] GetAllUnitNames() {
            List<string> unitNames = new List<string>();

            unitNames.AddRange(UnitNames);

            return unitNames.ToArray();
        }

        public override void LoadAllUnits() {
            // A second call throws, because UnitSet is set only here and this class never resets
            // it.
            if (UnitSet != null)
                throw new InvalidOperationException("UnitSet already set");

            UnitSet = new List<Unit>();

            OnLoadAllUnits();
        }

        protected override void SetAllCollisionIndexNames() {            
            allCollisionIndexNames = new string[][] {
                new string [] { "Base", "base" },
                new string [] { "Hi", "hittable1" },
                new string [] { "Med", "hittable2" },
                new string [] { "Low", "hittable3" },
                new string [] { "Attack 1", "attack1" },
                new string [] { "Attack 2", "attack2" }
            };
        }
    }

    public class PaletteReferenceGroup {
        protected List<IPaletteReference> references;

        public PaletteReferenceGroup() {
            references = new List<IPaletteReference>();
        }

        public virtual void Add(IPaletteReference newReference) {
            references.Add(newReference);
        }

        /// <summary>
        /// The reference keeps its palette unless disassociate is true. index must be in range, or
        /// RemoveAt throws.
        /// </summary>
        protected void ClearPaletteReference(int index, bool disassociate = false) {
            if (disassociate) {
                references[index].DisassociatePalette();
            }

            references.RemoveAt(index);
        }

        /// <summary>
        /// Unlike ClearPaletteReference, every reference is disassociated before the list is
        /// emptied.
        /// </summary>
        public void ClearAllPaletteReferences() {
            foreach (IPaletteReference item in references) {
                item.DisassociatePalette();
            }

            references.Clear();
        }
    }
}
