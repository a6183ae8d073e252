/*
 * Describes the JJBA game variant to the shared GameSpec machinery: ROM layout and identification
 * values, parameter tables, game mods, and scans that relate sprites to the actions that use them.
 * The constructor and Init fill base-class parameter fields, and the "Free Up Space" mod releases
 * a fixed list of user-ROM ranges before merging groups and combining tiles. A chain of traversal
 * helpers walks units, action groups, nested actions, nodes and then motion nodes, handing each
 * level to a callback. GetGroupMap combines the sprite-group and motion traversals with a ROM-wide
 * pointer search to map each sprite slot to every address that refers to its sprite, rebuilding
 * spriteGroupRefs as it goes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ObreLor.Project;
using ObreLor.User;
using ObreLor.UnitData;
using ObreLor.Sprites;
using ObreLor.Sprites.JJ;
using ObreLor.GameRom;
using ObreLor.Records;
using ObreLor.GameUnit;
using ObreLor.GameData.Parameters;
using ObreLor.Data;

namespace ObreLor.GameData
{
    public class GameJJBA : GameSpec
    {
        public SpriteGroupConfig spriteGroupConfig;
        private uint[][][] throwOpponentActionOffsets;

        /// <summary>
        /// Maps a sprite data pointer to the (group index, sprite index) of the slot holding it. It
        /// is null until InitGroupMap or GetGroupMap creates it, so LoadSpriteGroupRefs must not
        /// run first. When two slots hold the same pointer, the later slot wins.
        /// </summary>
        private Dictionary<uint, Tuple<int, int>> spriteGroupRefs;
        public Dictionary<uint, ActionTemporaryJJ>[] PendingParentActionMap;
        public List<Tuple<uint, int>>[] PendingNestedGroups;
        public List<uint>[] PendingNestedActions;

        public ReferenceHost ReferenceHost;
        /// <summary>
        /// Byte offsets of the "spriteAddr" field inside Motion12 and Motion32 nodes, looked up
        /// once when the class loads. TraverseMotionNodes adds them to a node's address to get the
        /// address of the field that holds the sprite pointer.
        /// </summary>
        private static uint x2ValueOffset = NodeSpec.GetValueOffset(NodeType.Motion12, "spriteAddr");
        private static uint m32ValueOffset = NodeSpec.GetValueOffset(NodeType.Motion32, "spriteAddr");

        public static string CoreName { get { return "Jojo's Bizarre Adventure"; } }
        public static string CoreRomName { get { return "jojoba"; } }

        public override string Name { get { return GameJJBA.CoreName; } }
        public override string RomName { get { return GameJJBA.CoreRomName; } }
        public override GameType Type { get { return GameType.GameJJBA; } }

        public override int GameIndex { get { return 2; } }

        public override uint Key1 { get { return 0x23323EE3; } }
        public override uint Key2 { get { return 0x03021972; } }
        public override bool ForceInitDataFindFooter { get { return true; } }

        public override string GuideSource { get { return "jojoba_guide.dat"; } }

        protected override string RomDescription { get { return "jojoba"; } }

        public override int RomSizeProgram { get { return 0x1000000; } }
        /// <summary>
        /// These counts match the 2 and 6 passed to the static ROM-name and directory helpers
        /// below, so they must change together.
        /// </summary>
        public override int RomCountProgram { get { return 2; } }
        public override int RomSizeUser { get { return 0x3000000; } }
        public override int RomCountUser { get { return 6; } }

        public SpriteGroupConfig SpriteGroupConfig { get { return this.spriteGroupConfig; } }
        public Dictionary<uint, Tuple<int, int>> SpriteGroupRefs { get { return this.spriteGroupRefs; } }

        public uint[][][] ThrowOpponentActionOffsets { get { return this.throwOpponentActionOffsets; } }

        public override byte[] BaseProgramChecksum
        {
            get
            {
                return new byte[] 
                { 
                    0x32, 0x95, 0xEE, 0xA1, 
                    0x25, 0xCF, 0xFF, 0x4F, 
                    0xAE, 0x23, 0xD0, 0xC0, 
                    0xA5, 0xE3, 0x8E, 0x1D 
                };
            }
        }

        public override byte[] BaseUserChecksum
        {
            get
            {
                return new byte[] 
                { 
                    0x73, 0xAA, 0x1E, 0x2A, 
                    0x8A, 0x0B, 0xAE, 0xF1, 
                    0x9C, 0x61, 0x61, 0x5F, 
                    0xAB, 0x9F, 0xBB, 0xCC
                };
            }
        }
        private bool testPointerExists = true;

        public GameJJBA(ProjectType projectType)
            : base(projectType)
        {
            // The stage sprite parameters are set here, while the sprite parameters are set in
            // Init because ParamJJBA.GetSpriteParam needs this instance.
            this.actionLoadPreDefined = true;
            this.baseGuideData = new BaseGuideDataJJBA();
            this.paramStageSprite = ParamJJBA.GetStageSpriteParam();
        }

        public override bool UsesIndexedSprites
        {
            get { return false; }
        }

        protected override void Init()
        {
            this.paramSprite = ParamJJBA.GetSpriteParam(this);
            this.paramSound = ParamJJBA.GetSoundParam();
            // Program ROM ranges recorded as unused; each call takes a start and an end address.
            this.paramRecord.AddUnusedProgram(0x6278C10, 0x65FFFFF);
            this.paramRecord.AddUnusedProgram(0x663F200, 0x66FFFFF);
            this.paramRecord.AddUnusedProgram(0x6720000, 0x6757FFF);
            this.paramRecord.AddUnusedProgram(0x67A4A00, 0x67FFFEF);
            this.paramRecord.AddUnusedProgram(0x6FEA260, 0x6FFFFFE);

            this.unitSpec = new UnitSpecJJBA(this);
            this.series = GameSeries.JOJO;
            this.AltLookupSize[16774400] = 0x38;

            // The first lambda decides whether the mod is offered and the second applies it. Tile
            // combining is always offered; "Free Up Space" is offered only on a base ROM.
            this.AddGameMod("Combine Tile Usage", () => { return true; }, x => GameMods.CombineTileData(x));
            this.AddGameMod(
                "Free Up Space",
                () => { return this.IsBaseRom; },
                x =>
                {
                    // Order matters: the fixed user-ROM ranges are released first, so the merge
                    // and tile combine that follow can use that space.
                    this.CreateFreeSpace();
                    GameMods.MergeGroups(x);
                    GameMods.CombineTileData(x);
                });
        }

        protected override void AdditionalLoad()
        {
            ((UnitSpecJJBA)this.UnitSpecJJ).LoadUnitPalettes();
            ((UnitSpecJJBA)this.UnitSpecJJ).LoadPaletteDescriptions();
        }

        public override void LoadStagePaletteMap()
        {
        }

        public override BaseActionLengths GetBaseActionLengths() { return new BaseActionLengthsJJBA(); }
        public override UnitPropertyMax GetUnitPropertyMax() { return new UnitPropertyMaxJJBA(); }

        public static bool CheckDirectory(string path, RomType type)
        {
            // Checks for 2 program ROMs and 6 user ROMs under the core ROM name.
            return GameSpec.CheckDirectory(path, type, GameJJBA.CoreRomName, 2, 6, -1);
        }

        public static string[] GetRomNamesCombined()
        {
            return GameSpec.GetRomNamesCombined(2, 6);
        }

        public static string[] GetRomNamesSeparated()
        {
            return GameSpec.GetRomNamesSeparated(GameJJBA.CoreRomName, 2, 6, -1);
        }

        public override string[] GetRomNamesCombinedM()
        {
            return GameJJBA.GetRomNamesCombined();
        }

        public override string[] GetRomNamesSeparatedM()
        {
            return GameJJBA.GetRomNamesSeparated();
        }

        public override bool CheckDirectoryM(string path, RomType type)
        {
            return GameJJBA.CheckDirectory(path, type);
        }

        #region DEBUG
        public uint[] GetDebugSpriteGroupAddrs()
        {
            // The count comes from the sprite parameters, not from SpriteGroups.Count, so
            // SpriteGroups must hold at least NumSpriteGroups entries or the loop throws.
            int groups = this.ParamSprite.NumSpriteGroups;
            uint[] result = new uint[groups];
            for (int i = 0; i < groups; i++)
            {
                result[i] = this.SpriteGroups[i].Address;
            }
            return result;
        }

        public GamePalette GetDebugPaletteSet(int index)
        {
            uint baseUnitPalettes = 0x6FE6E54;
            // Entry address = table base + PaletteIndexSize × the redirect byte for this index;
            // with an entry size of 8 and a redirect byte of 3, the entry sits 24 bytes past the
            // base.
            uint entry = baseUnitPalettes + (this.UnitSpec.PaletteIndexSize * (uint)this.Data.Get8(this.ParamSprite.PaletteRedirect, index));
            // The first word of the entry is a pointer, and 0x400000 is subtracted from it to get
            // the data address GamePalette is given.
            uint addr = this.Data.Get32(entry, 0) - 0x400000;
            // The second word is divided by 0x80 to get the palette count; a value of 0x200 gives
            // 4 palettes.
            int palCount = (int)(this.Data.Get32(entry, 4) / 0x80);
            return new GamePalette(this, addr, palCount, false);
        }

        public uint GetUnitPaletteAddr(int index)
        {
            // Same scheme as the debug palette lookup: reads a word at UnitPaletteAddressOffset
            // plus PaletteIndexSize × the redirected index, then subtracts 0x400000.
            return this.Data.Get32(
                this.unitSpec.UnitPaletteAddressOffset,
                (int)(this.UnitSpec.PaletteIndexSize * unitSpec.PaletteAddressRedirect[index])
            ) - 0x400000;
        }
        #endregion
        private void AddSpriteRef(int unitIndex, int groupIndex, int actionIndex, DataNode node, uint motionSpriteAddr)
        {
        }

        #region SpriteUsage
        public void LoadSpriteGroupRefs()
        {
            this.TraverseSpriteGroups(
                (groupIndex, spriteIndex, basePtr, ptr) =>
                {
                    // Slots holding SpriteGroup.ClearAddressPtr are left out, so a cleared slot
                    // never claims a pointer. GetGroupMap keeps no such check.
                    if (ptr != SpriteGroup.ClearAddressPtr)
                        this.spriteGroupRefs[ptr] = new Tuple<int, int>(groupIndex, spriteIndex);
                });
        }
        public void LoadMotionSpriteRefs()
        {
            this.TraverseMotionNodes(
                (unit, unitNum, group, groupNum, action, actionNum, node, nodeNum, motionSpriteAddr) =>
                {
                    this.AddSpriteRef(unitNum, groupNum, actionNum, node, motionSpriteAddr);
                });

        }

        public void TraverseActions(
            Action<
                UnitJJ,
                int,
                ActionGroup,
                int,
                UnitActionJJ,
                int
            > sourceAction)
        {
            // Visits every unit up to TotalUnitCount, first through its typed action groups and
            // then through its nested actions. Null slots inside a group are skipped, so the
            // callback's action is never null.
            for (int unit = 0; unit < this.unitSpec.TotalUnitCount; unit++)
            {
                UnitJJ u = (UnitJJ)this.UnitSet[unit];
                // Group numbers passed to the callback are positions in this key array, not
                // ActionType values.
                ActionType[] actionTypes = u.ActionGroups.Keys.ToArray();
                for (int group = 0; group < actionTypes.Length; group++)
                {
                    ActionGroup g = u.ActionGroups[actionTypes[group]];
                    int count = g.Count;
                    for (int action = 0; action < count; action++)
                    {
                        UnitActionJJ act = (UnitActionJJ)g.GetAction(action);
                        if (act != null)
                        {
                            sourceAction(u, unit, g, group, act, action);
                        }
                    }
                }
                // Nested actions are reported with a null group and (int)ActionType.NESTED as the
                // group number, which is the value GetAction checks to route a reference back to
                // GetNestedAction. A nested action with no steps is not reported.
                for (int nestedIndex = 0; nestedIndex < u.NestedActions.MapCount; nestedIndex++)
                {
                    UnitActionJJ act = (UnitActionJJ)u.GetNestedAction(nestedIndex);
                    for (int stepNum = 0; stepNum < act.Count; stepNum++)
                    {
                        sourceAction(u, unit, null, (int)ActionType.NESTED, act, nestedIndex);
                    }
                }
            }
        }

        public void TraverseAllNodes(
            Action<
                UnitJJ,
                int,
                ActionGroup,
                int,
                UnitActionJJ,
                int,
                DataNode,
                int
            > sourceAction)
        {
            this.TraverseActions(
                (unit, unitNum, group, groupNum, action, actionNum) =>
                {
                    // Expands each action into one callback per node, passing the node and its
                    // step index within the action.
                    for (int nodeStep = 0; nodeStep < action.Count; nodeStep++)
                    {
                        sourceAction(
                            unit,
                            unitNum,
                            group,
                            groupNum,
                            action,
                            actionNum,
                            action.GetNode(nodeStep),
                            nodeStep);
                    }
                });
        }

        public void TraverseMotionNodes(
            Action<
                UnitJJ,
                int,
                ActionGroup,
                int,
                UnitActionJJ,
                int,
                MotionJJ,
                int,
                uint
            > sourceAction)
        {
            this.TraverseAllNodes(
                (unit, unitNum, group, groupNum, action, actionNum, node, nodeCtr) =>
                {
                    // The node handed in by TraverseAllNodes is replaced: motion nodes are taken
                    // from action.MotionIndexes instead. Only MotionJJ12 and MotionJJ32 nodes
                    // reach the callback; any other node type at those indexes is passed over.
                    for (int i = 0; i < action.MotionIndexes.Length; i++)
                    {
                        node = action.GetNode(action.MotionIndexes[i]);
                        if (node is MotionJJ12)
                        {
                            // The last argument is the address of the node's spriteAddr field, not
                            // the sprite address itself; callers read the pointer from that
                            // address.
                            sourceAction(unit, unitNum, group, groupNum, action, actionNum, (MotionJJ)node, action.MotionIndexes[i], node.Address + GameJJBA.x2ValueOffset);
                        }
                        else if (node is MotionJJ32)
                        {
                            sourceAction(unit, unitNum, group, groupNum, action, actionNum, (MotionJJ)node, action.MotionIndexes[i], node.Address + GameJJBA.m32ValueOffset);
                        }
                    }
                });
        }

        public void TraverseSpriteGroups(
            Action<
                int,
                int,
                uint,
                uint
            > sourceAction)
        {
            for (int i = 0; i < this.SpriteGroups.Count; i++)
            {
                SpriteGroup g = this.SpriteGroups[i];
                int count = g.Count;
                for (int j = 0; j < count; j++)
                {
                    // basePtr is the address of the slot, and ptr is the 32-bit sprite pointer
                    // stored in it.
                    uint basePtr = g.GetSource(j);
                    uint ptr = this.Data.Get32(basePtr, 0);
                    sourceAction(i, j, basePtr, ptr);
                }
            }
        }
        #endregion
        #region GroupMap

        /// <summary>
        /// Builds a map keyed by sprite slot address. Each value is a two-element array of lists:
        /// index 0 holds motion-node field addresses that point at the slot's sprite, and index 1
        /// holds other ROM addresses that the pointer search found. Either list may be null if no
        /// such reference exists.
        /// </summary>
        public override Dictionary<uint, List<uint>[]> GetGroupMap()
        {

            // baseSpriteMap turns a sprite pointer back into the slot that holds it. sourceHash is
            // the set of pointers to search for, and exclusionHash is the set of addresses already
            // accounted for, so the search does not report them again.
            Dictionary<uint, uint> baseSpriteMap = new Dictionary<uint, uint>();
            Dictionary<uint, List<uint>[]> result = new Dictionary<uint, List<uint>[]>();
            HashSet<uint> sourceHash = new HashSet<uint>();
            HashSet<uint> exclusionHash = new HashSet<uint>();

            // spriteGroupRefs is rebuilt from scratch on every call.
            this.spriteGroupRefs = new Dictionary<uint, Tuple<int, int>>();
            this.TraverseSpriteGroups(
                (groupIndex, spriteIndex, basePtr, ptr) =>
                {
                    baseSpriteMap[ptr] = basePtr;
                    sourceHash.Add(ptr);
                    exclusionHash.Add(basePtr);
                    spriteGroupRefs[ptr] = new Tuple<int,int>(groupIndex, spriteIndex); 
                });

            List<uint> actionBasePtrList = new List<uint>();
            this.TraverseMotionNodes(
                (unit, unitNum, group, groupNum, action, actionNum, node, nodeNum, motionSpriteAddr) =>
                {
                    actionBasePtrList.Add(motionSpriteAddr);
                    this.AddSpriteRef(unitNum, groupNum, actionNum, node, motionSpriteAddr);
                });

            // Example: slot 0x100 holds 0x5000, and a motion field at 0x9000 also holds 0x5000.
            // Then 0x9000 is added to result[0x100][0], and 0x9000 goes into exclusionHash before
            // the pointer search runs.
            for (int i = 0; i < actionBasePtrList.Count; i++)
            {
                uint actionBasePtr = actionBasePtrList[i];
                exclusionHash.Add(actionBasePtr);
                // A zero pointer means the motion has no sprite and is skipped. Any other value
                // must be a sprite held by some slot, or the baseSpriteMap indexer throws
                // KeyNotFoundException.
                uint ptr = this.Data.Get32(actionBasePtr, 0);
                if (ptr != 0)
                    this.AppendToGroupMap(ref result, 0, baseSpriteMap[ptr], ptr, actionBasePtr);
            }

            // Must run after the motion loop, so that every motion field address is already in
            // exclusionHash. Each key of the returned map is looked up in baseSpriteMap, so keys
            // are expected to be pointers from sourceHash.
            Dictionary<uint, List<uint>> fullSearchMap = ObreLor.Data.RomPointerMap.FindPointers(this, sourceHash, exclusionHash);
            List<uint> searchListKeys = fullSearchMap.Keys.ToList();
            for (int i = 0; i < searchListKeys.Count; i++)
            {
                uint key = searchListKeys[i];
                uint baseKey = baseSpriteMap[key];
                for (int j = 0; j < fullSearchMap[key].Count; j++)
                    this.AppendToGroupMap(ref result, 1, baseKey, key, fullSearchMap[key][j]);
            }
            return result;
        }

        /// <summary>
        /// Creates the two-list array and the list for the given type the first time each is
        /// needed. Addresses already present are not added again, so repeated references stay
        /// unique.
        /// </summary>
        private void AppendToGroupMap(ref Dictionary<uint, List<uint>[]> groupRefMap, int type, uint baseKey, uint ptr, uint reference)
        {
            if (!groupRefMap.ContainsKey(baseKey))
                groupRefMap[baseKey] = new List<uint>[2];
            if (groupRefMap[baseKey][type] == null)
                groupRefMap[baseKey][type] = new List<uint>();
            if (!groupRefMap[baseKey][type].Contains(reference))
                groupRefMap[baseKey][type].Add(reference);
        }
        #endregion

        public void OnClearSpriteReference(uint sourceAddress)
        {
        }

        public override NormalSpriteDef[] GetSpritesFromLookup(uint lookupAddress)
        {
            // The address passed in is converted with SpriteHandler.LookupFromReal before it is
            // compared, because groups store the game-side lookup address. The first matching
            // group is used.
            int index = this.SpriteGroups.FindIndex(x => x.GameLookupAddress == SpriteHandler.LookupFromReal(lookupAddress));
            if (index == -1)
                throw new InvalidOperationException("GetSpritesFromLookupIndex: Lookup Address not found");
            return this.SpriteGroups[index].GetAllSprites();
        }

        /// <summary>
        /// Starts with an empty reference map so LoadSpriteGroupRefs can fill it without a prior
        /// GetGroupMap.
        /// </summary>
        public override void InitGroupMap()
        {
            this.spriteGroupRefs = new Dictionary<uint, Tuple<int, int>>();
        }

        public override UnitAction GetAction(ActionReference reference)
        {
            // References whose group number equals (int)ActionType.NESTED, as produced by
            // TraverseActions, go to the unit's nested action list; all others use the base
            // lookup.
            if (reference.GroupNum != (int)ActionType.NESTED)
                return base.GetAction(reference);
            return ((UnitJJ)this.GetUnit(reference)).GetNestedAction(reference.ActionNum);
        }

        public override void InitializePointers()
        {
            // Property group offsets from all units are collected into a set first, so an offset
            // shared by several units is registered once, in a single AddReference call.
            HashSet<uint> propertyReferenceTable = new HashSet<uint>();
            for (int i = 0; i < this.UnitSet.Count; i++)
            {
                uint[] ptrList = this.UnitSet[i].GetPropertyGroupOffsets();
                for (int j = 0; j < ptrList.Length; j++)
                    propertyReferenceTable.Add(ptrList[j]);
            }
            this.PointerMap.AddReference(propertyReferenceTable);
        }

        public override UnitAction GenerateChildAction(uint childAddress, uint parentAddress, Unit parent)
        {
            return new UnitActionJJ(this, childAddress, (UnitJJ)parent, false);
        }

        public void CreateFreeSpace()
        {
            // Each call registers one user-ROM range as free space; the list is fixed and is
            // applied only through the "Free Up Space" mod, which is offered on base ROMs.
            this.RecordMaster.UserSpace.CreateSpace(0xFFDC2A, 0xFFDD00, false);
            this.RecordMaster.UserSpace.CreateSpace(0xFFE43E, 0xFFE500, false);
            this.RecordMaster.UserSpace.CreateSpace(0xFFF446, 0xFFF500, false);
            this.RecordMaster.UserSpace.CreateSpace(0xFFF618, 0x1000000, false);
            this.RecordMaster.UserSpace.CreateSpace(0x100547E, 0x1005500, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1009862, 0x1009900, false);
            this.RecordMaster.UserSpace.CreateSpace(0x100E90E, 0x100EA00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x10138B8, 0x1013900, false);
            this.RecordMaster.UserSpace.CreateSpace(0x101BE16, 0x101BF00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x101E88E, 0x101E900, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1021FEE, 0x1022000, false);
            this.RecordMaster.UserSpace.CreateSpace(0x102E1D2, 0x102E200, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1039F48, 0x103A000, false);
            this.RecordMaster.UserSpace.CreateSpace(0x103C38C, 0x103C400, false);
            this.RecordMaster.UserSpace.CreateSpace(0x104D066, 0x104D100, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1108548, 0x110E100, false);
            this.RecordMaster.UserSpace.CreateSpace(0x124654A, 0x124A100, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1254F6C, 0x1255100, false);
            this.RecordMaster.UserSpace.CreateSpace(0x136FE54, 0x1375100, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1388784, 0x1389100, false);
            this.RecordMaster.UserSpace.CreateSpace(0x13BE398, 0x13BE600, false);
            this.RecordMaster.UserSpace.CreateSpace(0x13CD31A, 0x13CD400, false);
            this.RecordMaster.UserSpace.CreateSpace(0x142D9E8, 0x1430000, false);
            this.RecordMaster.UserSpace.CreateSpace(0x14AB472, 0x14AB500, false);
            this.RecordMaster.UserSpace.CreateSpace(0x150E406, 0x150E500, false);
            this.RecordMaster.UserSpace.CreateSpace(0x158307E, 0x1583100, false);
            this.RecordMaster.UserSpace.CreateSpace(0x15F9700, 0x15F9800, false);
            this.RecordMaster.UserSpace.CreateSpace(0x16E4130, 0x16E4200, false);
            this.RecordMaster.UserSpace.CreateSpace(0x170381A, 0x1703900, false);
            this.RecordMaster.UserSpace.CreateSpace(0x17A5D28, 0x17A5E00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x17C59B6, 0x17C5A00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x17CC9AC, 0x1800000, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1862A32, 0x1862B00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x18D0D4A, 0x18D0E00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1962AA8, 0x1962B00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1A0CA16, 0x1A0CB00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1A78954, 0x1A78A00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1AF7F9E, 0x1B15A00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1BE6858, 0x1BE6A00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1CCE4E2, 0x1CCE500, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1D335A6, 0x1D33600, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1DBEAFA, 0x1DBF600, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1E115D6, 0x1E11600, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1E763F8, 0x1E76600, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1EF504C, 0x1EF8600, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1F5E28E, 0x1F5E600, false);
            this.RecordMaster.UserSpace.CreateSpace(0x1FBBC08, 0x2000000, false);
            this.RecordMaster.UserSpace.CreateSpace(0x209C04A, 0x209C100, false);
            this.RecordMaster.UserSpace.CreateSpace(0x20FA6CE, 0x20FA700, false);
            this.RecordMaster.UserSpace.CreateSpace(0x2197C6C, 0x2197D00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x22291EE, 0x222A300, false);
            this.RecordMaster.UserSpace.CreateSpace(0x23A6926, 0x23A6A00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x24391A6, 0x2439200, false);
            this.RecordMaster.UserSpace.CreateSpace(0x244F822, 0x244F900, false);
            this.RecordMaster.UserSpace.CreateSpace(0x2493D7A, 0x2493E00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x24BC65A, 0x24BC700, false);
            this.RecordMaster.UserSpace.CreateSpace(0x254A644, 0x254A700, false);
            this.RecordMaster.UserSpace.CreateSpace(0x25C92F8, 0x25C9300, false);
            this.RecordMaster.UserSpace.CreateSpace(0x25E2C40, 0x25E2D00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x262163E, 0x2621700, false);
            this.RecordMaster.UserSpace.CreateSpace(0x2624686, 0x2624700, false);
            this.RecordMaster.UserSpace.CreateSpace(0x2711F52, 0x2712000, false);
            this.RecordMaster.UserSpace.CreateSpace(0x28C6C6E, 0x28C6D00, false);
            this.RecordMaster.UserSpace.CreateSpace(0x294A654, 0x294A700, false);
            this.RecordMaster.UserSpace.CreateSpace(0x2A78CCC, 0x2A79700, false);
            this.RecordMaster.UserSpace.CreateSpace(0x2A86B92, 0x2A96A00, false);
            // After all ranges are added, the group is consolidated, each space is scrambled, and
            // completion is reported. Setting PurgeUnusedSpace then records that this step has
            // run; InitVariables starts it as false.
            this.RecordMaster.UserSpace.ConsolidateGroup();
            this.RecordMaster.UserSpace.SpaceList.ForEach(x => x.Scramble());
            RecordSpaceGroup.OperationComplete(this);
            this.Var.Set("PurgeUnusedSpace", true);
        }


        public override void InitVariables()
        {
            // Both flags start false; CreateFreeSpace sets PurgeUnusedSpace to true.
            this.Var.Set("MergeGroupsComplete", false);
            this.Var.Set("PurgeUnusedSpace", false);
        }


        public override void LoadBaseTags()
        {
            // Tags both the group's own address and its lookup block with the same name.
            // RecordTagJJBA.SpriteGroupTag must have at least as many entries as SpriteGroups, or
            // the index throws.
            for (int i = 0; i < this.SpriteGroups.Count; i++)
            {
                string tag = RecordTagJJBA.SpriteGroupTag[i];
                this.Desc.SetTag(this.SpriteGroups[i].Address, tag);
                this.Desc.SetTag(this.SpriteGroups[i].LookupBlock.Address, tag);
            }
        }
    }
}
