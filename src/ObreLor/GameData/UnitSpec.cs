/*
 * Abstract base holding the unit layout data a game spec uses to load its units: counts, palette
 * offsets and sizes, redirect tables, the unit list and the node type chosen for each collision
 * property. The constructor subscribes RomLoadComplete to the ROM data's load-complete event, sets
 * the collision index names through a virtual call, and then calls the abstract Initialize.
 * Subclass overrides of both therefore run before the subclass's own constructor body. Filling the
 * unit list is left to subclasses through LoadAllUnits and OnLoadAllUnits.
 */
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.UnitData;

namespace ObreLor.GameData {
    public abstract class UnitSpec {
        protected GameSpec spec;        

        public int TotalUnitCount;        

        public uint UnitPaletteAddressOffset;
        public uint UnitPaletteIndexSize;

        public UnitType[] UnitTypes;
        public string[] UnitNames;

        public List<Unit> UnitSet;

        public int[] UnitIndexRedirect;
        public int[] CharacterAddressRedirect;

        public int[] PaletteAddressRedirect;
        public uint[] UnitPalettePointers;

        public int UnitPaletteNumGroups;
        public uint PaletteIndexSize;
        
        public int AllCollisionNodeCount;

        public string[][] AllCollisionIndexNames {
            get {
                return allCollisionIndexNames;
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException unless the subclass has mapped PropertyType.AllCollision in
        /// properClsnType.
        /// </summary>
        public NodeType AllCollisionNodeType {
            get {
                return properClsnType[PropertyType.AllCollision];
            }
        }

        protected string[][] allCollisionIndexNames;
        protected Dictionary<PropertyType, NodeType> properClsnType = new Dictionary<PropertyType, NodeType>();
        protected List<PaletteDescription> paletteDescriptions;

        public List<PaletteDescription> PaletteDescriptions {
            get {
                return paletteDescriptions;
            }
        }

        public UnitSpec(GameSpec gameSpec) {
            spec = gameSpec;

            // The game spec's Data must already exist; GameSpec creates it in its constructor
            // before calling Init.
            spec.Data.OnLoadRomDataComplete += RomLoadComplete;
            SetAllCollisionIndexNames();

            Initialize();
        }

        public abstract void Initialize();

        public void RomLoadComplete() {
            if (UnitPalettePointers != null) {
                //Read unit palette pointer off rom; first condition to let MSH load pallettes from games w/o indexed palettes
                UnitPaletteAddressOffset = spec.Data.Get32(UnitPalettePointers[0], 0);
            }
        }

        /// <summary>
        /// The default is six pairs of empty strings; the JJ override also supplies six pairs.
        /// </summary>
        protected virtual void SetAllCollisionIndexNames() {
            allCollisionIndexNames = new string[][] {
                new string [] { "", "" },
                new string [] { "", "" },
                new string [] { "", "" },
                new string [] { "", "" },
                new string [] { "", "" },
                new string [] { "", "" },
            };
        }        

        public abstract string[] GetAllUnitNames();

        public abstract void LoadAllUnits();

        public abstract void OnLoadAllUnits();
    }
}
