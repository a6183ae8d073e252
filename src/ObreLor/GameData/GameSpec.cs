/*
 * Base for per-game specifications. It owns the program, user and temporary byte buffers, the
 * RomData wrapper, the RomGuide and the palette helper, and exposes guides, record spaces, sprite,
 * sound and unit data to other code. Construction sizes the buffers from the subclass's ROM sizes,
 * wires save and load callbacks, and then calls Init. Guide data has to be loaded before Load,
 * which throws until the RomGuide reports it is loaded; Load then reads sprites, sound, units and
 * base tags before raising LoadComplete. Action references resolve through a chain that checks the
 * unit, group, action and node index in turn, and Close tears the instance down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObreLor.GameData.Parameters;
using ObreLor.GameData.Spec.SF;
using ObreLor.GameRom;
using ObreLor.GameUnit;
using ObreLor.Project;
using ObreLor.Records;
using ObreLor.Resource;
using ObreLor.Sprites;
using ObreLor.UnitData;
using ObreLor.User;
using ObreLor.User.Supplement;

namespace ObreLor.GameData {
    public abstract class GameSpec {
        bool runTests = true;
        protected bool actionLoadPreDefined = false;
        public bool ActionLoadPreDefined {
            get {
                return actionLoadPreDefined;
            }
        }

        /// <summary>
        /// Raised near the end of Load, after units, AdditionalLoad and base tags but before the
        /// RecordGuide's own load-complete step. InitializePointers removes itself from this event
        /// when it runs.
        /// </summary>
        public event Action LoadComplete;

        public bool ProjectInitialLoad;
        public string ProjectName;
        public GameResource BaseResource;
        public GameResource ActiveResource;

        public int MaxSpriteIndex = -1;

        ProjectType projectType = ProjectType.None;
        /// <summary>
        /// BeforeGameSave flushes this map through UpdatePending before each save, and Close clears
        /// it. The Desc property reads its "Description" supplement.
        /// </summary>
        public RecordableMap MasterList = new RecordableMap();
        public Dictionary<uint, Record> GuideRecordMap = new Dictionary<uint, Record>();
        public HashSet<RecordSpace> PendingConsolidations = new HashSet<RecordSpace>();

        public Dictionary<int, Dictionary<PropertyType, int>> PropertyMaxMasterList;
        protected ParamSound paramSound;
        protected RecordGuide recordMaster;
        protected ParamRecord paramRecord = new ParamRecord();
        protected GameSeries series = GameSeries.None;
        protected ParamSprite paramSprite;
        protected ParamStageSprite paramStageSprite;
        protected UnitSpec unitSpec;

        public bool GetGuideDataAsBase = false;

        public string LoadedPath = "";
        public RomType LoadedRomType = RomType.NONE;

        /// <summary>
        /// The constructor sizes these buffers from the subclass's RomSizeProgram and RomSizeUser
        /// and from RomData.TempAddressLength. Close drops the program and user buffers.
        /// </summary>
        byte[] programData;
        byte[] userData;
        byte[] tempData;
        RomData data;
        public HashSet<ISpriteDef> PendingHash = new HashSet<ISpriteDef>();

        public Dictionary<uint, uint> tileDataLengths = new Dictionary<uint, uint>();
        public int RomSizeCombined = 0x800000;
        public int RomSizeSeparated = 0x200000;

        public Dictionary<uint, int> AltLookupSize = new Dictionary<uint, int>();
        /// <summary>
        /// Each entry holds a description, a predicate and an action that receives the spec.
        /// AddGameMod only stores entries; nothing in this class runs them.
        /// </summary>
        public List<Tuple<string, Func<bool>, Action<GameSpec>>> ModActions = new List<Tuple<string, Func<bool>, Action<GameSpec>>>();
        public List<string> FileOutput = new List<string>();
        public List<SpriteGroup> SpriteGroups;
        public ChildParentMap ChildParentMap;
        public ObjectMap<List<ActionReference>> ActionNodeMap;
        public ObjectMap<UnitAction> ActionMap;
        PaletteHelper paletteHelper;

        protected RomGuide romGuide;

        protected BaseGuideData baseGuideData;
        DescriptionSupplement desc;

        /// <summary>
        /// Only one action's update map is live at a time: SetUpdatingAction removes the previous
        /// action's map before replacing it.
        /// </summary>
        UnitAction updatingAction;

        /// <summary>
        /// Order matters here. RomSizeProgram, RomSizeUser and RomName are abstract and run on the
        /// subclass before its constructor body, so those overrides must not depend on subclass
        /// fields. RomData must exist before PrepareCallbacks subscribes to its BeforeSaveData
        /// event. Init runs last, so subclasses see a fully wired base.
        /// </summary>
        public GameSpec(ProjectType srcProjectType) {
            projectType = srcProjectType;

            programData = new byte[RomSizeProgram];
            userData = new byte[RomSizeUser];
            tempData = new byte[RomData.TempAddressLength];

            data = new RomData(this);

            romGuide = new RomGuide(this);

            paletteHelper = new PaletteHelper(this);

            InitializeResource();
            PrepareCallbacks();

            Init();
        }

        /// <summary>
        /// BeforeGameSave is subscribed to the RomData save event, and Close unsubscribes it.
        /// Recordable.AllLoadComplete is hooked onto the static RecordGuide load event.
        /// </summary>
        private void PrepareCallbacks() {
            Data.BeforeSaveData += BeforeGameSave;
            RecordGuide.LoadCompleteEvent += Recordable.AllLoadComplete;

            SpriteHandler.SetOperationCompleteCallback();
        }

        /// <summary>
        /// Called once at the end of the base constructor. Load only runs the sprite, sound and
        /// unit steps for parameter objects that are non-null by the time it runs.
        /// </summary>
        protected abstract void Init();
        /// <summary>
        /// Hook run by Load after units and before base tags; empty by default.
        /// </summary>
        protected virtual void AdditionalLoad() {

        }


        private void InitializeResource() {
            BaseResource = new GameResource(AppDomain.CurrentDomain.BaseDirectory, "base", RomName);
        }

        public void LoadGuideData(BinaryReader r) {
            romGuide.LoadAllGuideData();
        }


        /// <summary>
        /// The flag is true only for the base ROM, and only when this is the initial project load
        /// or a project type is set. For example, a ROM whose checksums differ from the base always
        /// passes false.
        /// </summary>
        public void LoadGuideData() {
            romGuide.Load(IsBaseRom && (ProjectInitialLoad || projectType != ProjectType.None));
        }

        /// <summary>
        /// Must follow guide loading: it throws unless the RomGuide reports Loaded, and then caches
        /// that guide's RecordGuide.
        /// </summary>
        public void Load() {
            if (!romGuide.Loaded)
                throw new InvalidOperationException("RomGuide not loaded");

            recordMaster = romGuide.RecordMaster;

            // Because && binds tighter than ||, the first part reduces to "ProjectInitialLoad is
            // true or a project type is set". Base records are created only when that holds, the
            // ROM matches the base checksums, and the RecordGuide has no base data yet. For
            // example, with no project type and ProjectInitialLoad false, the flag is false even
            // on the base ROM.
            CreatingBaseRecords = (projectType == ProjectType.None && ProjectInitialLoad || projectType != ProjectType.None)
                && IsBaseRom && !recordMaster.HasBaseData;

            GetGuideDataAsBase = true;

            // Each optional step runs only when the subclass created the matching parameter
            // object. Units load through unitSpec, and for the JJ unit spec a second call throws.
            if (paramSprite != null)
                SpriteHandler.LoadAllSpriteDefs(this);

            if (paramSound != null)
                paramSound.Load(this);

            if (unitSpec != null)
                LoadAllUnits();

            AdditionalLoad();

            if (IsBaseRom)
                LoadBaseTags();

            // Subscribers run after every loading step above has finished.
            if (LoadComplete != null)
                LoadComplete();

            // HasBaseData is read again here, after the loading steps, rather than reusing the
            // value used for CreatingBaseRecords.
            RecordMaster.LoadComplete(!recordMaster.HasBaseData, false);
        }

        public abstract void LoadStagePaletteMap();

        /// <summary>
        /// After this returns, Data returns null, and members that read through romGuide (such as
        /// RecordMaster, PSpace or GuideMaster lookups) fail, so the instance must not be used
        /// again.
        /// </summary>
        public void Close() {
            Data.BeforeSaveData -= BeforeGameSave;
            MasterList.Clear();
            programData = null;
            userData = null;
            data = null;
            paramSound = null;
            // RecordMaster reads through romGuide, so it must be cleared before romGuide is set to
            // null.
            RecordMaster.Clear();
            romGuide = null;
            paramRecord = null;
            paramSprite = null;
            paramStageSprite = null;
            PendingHash = null;
            unitSpec = null;

            if (SpriteGroups != null) {
                SpriteGroups.Clear();
            }

            // UnitCommand.AllCommands is shared and keyed by game type, so this removes only the
            // command list for this spec's type.
            if (UnitCommand.AllCommands.ContainsKey(Type)) {
                UnitCommand.AllCommands[Type].Clear();
                UnitCommand.AllCommands.Remove(Type);
            }
        }

        private void BeforeGameSave() {
            MasterList.UpdatePending();
        }

        public abstract GameType Type { get; }

        public ProjectType ProjectType {
            get {
                return projectType;
            }
        }

        public GameSeries Series {
            get {
                return series;
            }
        }

        public abstract string GuideSource { get; }

        public abstract string Name { get; }
        public abstract string RomName { get; }

        public abstract int GameIndex { get; }
        public abstract uint Key1 { get; }
        public abstract uint Key2 { get; }
        public abstract byte[] BaseProgramChecksum { get; }
        public abstract byte[] BaseUserChecksum { get; }

        public abstract BaseActionLengths GetBaseActionLengths();

        //Basic PropertyMax info that applies across all characters
        public abstract UnitPropertyMax GetUnitPropertyMax();

        protected abstract string RomDescription { get; }
        public abstract int RomSizeProgram { get; }
        public abstract int RomCountProgram { get; }

        public abstract int RomSizeUser { get; }
        public abstract int RomCountUser { get; }

        public event Action OnSaveRom;

        /// <summary>
        /// Reads through unitSpec, so it throws a NullReferenceException for games without a unit
        /// spec; check HasActions first.
        /// </summary>
        public List<Unit> UnitSet {
            get {
                return unitSpec.UnitSet;
            }
        }
        public abstract bool UsesIndexedSprites { get; }

        public ParamSound Sound {
            get {
                return paramSound;
            }
        }

        public bool CreatingBaseRecords {
            get;
            set;
        }

        public RecordGuide RecordMaster {
            get {
                return romGuide.RecordMaster;
            }
        }

        public ParamRecord ParamRecord {
            get {
                return paramRecord;
            }
        }

        public RecordSpaceGroup PSpace {
            get {
                return RecordMaster.ProgramSpace;
            }
        }

        public RecordSpaceGroup USpace {
            get {
                return RecordMaster.UserSpace;
            }
        }

        public RecordSpaceGroup TSpace {
            get {
                return RecordMaster.TemporarySpace;
            }
        }

        public ParamSprite ParamSprite {
            get {
                return paramSprite;
            }
        }

        public ParamStageSprite ParamStageSprite {
            get {
                return paramStageSprite;
            }
        }

        /// <summary>
        /// Subclasses that support lookup-based sprites override this; the base version always
        /// throws.
        /// </summary>
        public virtual NormalSpriteDef[] GetSpritesFromLookup(uint lookupAddress) {
            throw new NotImplementedException("GetSpritesFromLookup: Must be implemented in sub-class");
        }

        /// <summary>
        /// The guide is looked up by name and cast on every access, and the cast throws if that
        /// name maps to a different guide type. The same holds for Var, ActionGuide, PointerMap and
        /// PropertyGuide.
        /// </summary>
        public SpriteGroupMap SpriteGroupMap {
            get {
                return ((GuideGroupReferences)GuideMaster.GetGuide("GuideGroupReferences")).SpriteGroupMap;
            }
        }

        public UnitSpec UnitSpec {
            get {
                return unitSpec;
            }
        }

        /// <summary>
        /// These are direct casts: they throw InvalidCastException when unitSpec belongs to the
        /// other family, and return null when there is no unit spec.
        /// </summary>
        public UnitSpecSF UnitSpecSF {
            get {
                return (UnitSpecSF)unitSpec;
            }
        }

        public UnitSpecJJ UnitSpecJJ {
            get {
                return (UnitSpecJJ)unitSpec;
            }
        }

        public byte[] ProgramData {
            get {
                return programData;
            }
        }

        public byte[] UserData {
            get {
                return userData;
            }
        }

        public byte[] TempData {
            get {
                return tempData;
            }
        }

        public RomData Data {
            get {
                return data;
            }
        }

        /// <summary>
        /// -1 is the value GetRomNamesSeparated treats as "no trimming".
        /// </summary>
        protected virtual int NumSplitUserFiles {
            get {
                return -1;
            }
        }

        public abstract string[] GetRomNamesSeparatedM();
        public abstract string[] GetRomNamesCombinedM();
        public abstract bool CheckDirectoryM(string path, RomType type);

        /// <summary>
        /// Unhooks itself from LoadComplete, so it runs once per subscription. An override that
        /// skips the base call leaves the subscription in place.
        /// </summary>
        public virtual void InitializePointers() {
            LoadComplete -= InitializePointers;
        }

        public PaletteHelper PaletteHelper {
            get {
                return paletteHelper;
            }
        }

        /// <summary>
        /// The old and new pending address lists are paired by position, so the new list needs at
        /// least as many entries as the old one. Each reference stored under an old address keeps
        /// its unit, group and action but is pointed at the index of the new address in that
        /// action's node list. For example, reference (2, 0, 5, 3) under an old address whose
        /// replacement sits at node 4 becomes (2, 0, 5, 4).
        /// </summary>
        internal void UpdateActionNodeMap() {
            uint[] oldAddresses = ActionNodeMap.OldPendingAddresses.ToArray();
            uint[] newAddresses = ActionNodeMap.NewPendingAddresses.ToArray();

            // Each old/new pair is written to the console as eight-digit hex before any rewriting.
            Console.WriteLine("---------------------------");

            for (int i = 0; i < oldAddresses.Length; i++) {
                Console.WriteLine(string.Format("O: {0:X8} - N: {1:X8}", oldAddresses[i], newAddresses[i]));
            }

            for (int i = 0; i < oldAddresses.Length; i++) {
                // An old address with no stored references stops the update partway, leaving the
                // earlier pairs already rewritten in place.
                if (!ActionNodeMap.Map.ContainsKey(oldAddresses[i])) {
                    throw new Exception("Action Reference does not exist for node");
                }

                for (int j = 0; j < ActionNodeMap.Map[oldAddresses[i]].Count; j++) {
                    ActionReference reference = ActionNodeMap.Map[oldAddresses[i]][j];

                    // GetAction validates the unit, group and action indexes and can throw
                    // ActionReferenceException before the node search runs.
                    int newIndex = GetAction(reference).GetNodeIndex(newAddresses[i]);

                    if (newIndex == -1)
                        throw new Exception("New node index not found");

                    ActionNodeMap.Map[oldAddresses[i]][j] = new ActionReference(reference.UnitNum, reference.GroupNum, reference.ActionNum, newIndex);
                }
            }

            // Runs only after every reference has been rewritten, while the map is still keyed by
            // the old addresses.
            ActionNodeMap.UpdatePending();
        }



        public void AddGameMod(string description, Func<bool> requiresBaseRom, Action<GameSpec> srcAction) {
            ModActions.Add(new Tuple<string, Func<bool>, Action<GameSpec>>(description, requiresBaseRom, srcAction));
        }

        public virtual void InitVariables() {

        }

        /// <summary>
        /// Recomputed on each access by comparing both ROM checksums byte for byte with the
        /// subclass's base values; a difference in either makes it false.
        /// </summary>
        public bool IsBaseRom {
            get {
                return this.Data.UserChecksum.SequenceEqual(BaseUserChecksum) && this.Data.ProgramChecksum.SequenceEqual(BaseProgramChecksum);
            }
        }

        /// <summary>
        /// Each program ROM yields four names (banks 0 to 3), numbered from simm1. User ROMs are
        /// paired two per file, numbered from simm3, each with banks 0 to 7, except that an odd
        /// user count gives the last file only banks 0 to 3. For example, 2 program and 3 user ROMs
        /// give simm1.0 to simm2.3, then simm3.0 to simm3.7 and simm4.0 to simm4.3: 20 names in
        /// all.
        /// </summary>
        public static string[] GetRomNamesSeparated(string romDescripton, int programRomCount, int userRomCount, int numUserSplitFiles) {
            List<string> names = new List<string>();

            int i = 0;

            for (int rom = 0; rom < programRomCount; rom++) {
                for (int bankIndex = 0; bankIndex < 4; bankIndex++) {
                    names.Add(string.Format(romDescripton + "-simm{0}.{1}", rom + 1, bankIndex));
                    i++;
                }
            }

            // evenNum is 1 when the user count is odd. It both rounds the file count up and
            // removes four banks from the last file.
            int evenNum = (userRomCount % 2 > 0) ? 1 : 0;
            int numUserFiles = (userRomCount / 2 + evenNum);

            for (int rom = 0; rom < numUserFiles; rom++) {
                int numIndexes = 8 + ((rom == numUserFiles - 1) ? evenNum * -4 : 0);

                for (int bankIndex = 0; bankIndex < numIndexes; bankIndex++) {
                    // User numbering starts at 3 whatever programRomCount is.
                    names.Add(string.Format(romDescripton + "-simm{0}.{1}", rom + 3, bankIndex));
                    i++;
                }
            }

            // A non-negative count keeps only that many leading names, program names included. It
            // must not exceed the list length, or RemoveRange gets a negative count and throws.
            if (numUserSplitFiles >= 0) {
                names.RemoveRange(numUserSplitFiles, names.Count - numUserSplitFiles);
            }

            return names.ToArray();
        }

        /// <summary>
        /// Program ROMs are named 10, 20 and so on, and user ROMs take the first userRomCount
        /// entries of a fixed list of eight. So 2 program and 3 user ROMs give 10, 20, 30, 31, 40,
        /// and user counts above eight stop at 61.
        /// </summary>
        public static string[] GetRomNamesCombined(int programRomCount, int userRomCount) {
            List<string> names = new List<string>();

            for (int rom = 0; rom < programRomCount; rom++) {
                names.Add((rom + 1).ToString() + "0");
            }

            string[] userFiles = new string[] { "30", "31", "40", "41", "50", "51", "60", "61" };

            names.AddRange(userFiles.Take(userRomCount));

            return names.ToArray();
        }

        /// <summary>
        /// path is joined to each name by plain concatenation, so it must end with a directory
        /// separator. Any type other than COMBINED or SEPARATED leaves names null, and
        /// Array.ForEach then throws.
        /// </summary>
        public static bool CheckDirectory(string path, RomType type, string romDescripton, int programRomCount, int userRomCount, int numUserSplitFiles) {
            string[] names = null;

            bool exists = true;

            if (type == RomType.COMBINED) {
                names = GetRomNamesCombined(programRomCount, userRomCount);
            }

            if (type == RomType.SEPARATED) {
                names = GetRomNamesSeparated(romDescripton, programRomCount, userRomCount, numUserSplitFiles);
            }

            // Once one file is missing the flag stays false; the loop still visits the remaining
            // names but skips their existence check.
            Array.ForEach(names, x => { if (exists && !File.Exists(path + x)) exists = false; });

            return exists;
        }

        public void Save(string path, RomType type, bool encrypt) {
            Data.SaveRomData(path, type, encrypt);
        }

        #region loading methods

        public void LoadAllUnits() {
            unitSpec.LoadAllUnits();
        }


        #endregion

        public UserMap GetGuide(string guideSrc) {
            return GuideMaster.GetGuide(guideSrc);
        }

        public VariableHost Var {
            get {
                return ((GuideVariable)GetGuide("GuideVariable")).VarHost;
            }
        }

        public BaseGuideData BaseGuideData {
            get {
                return baseGuideData;
            }
        }

        public RomGuide GuideMaster {
            get {
                return romGuide;
            }
        }

        public ActionGuide ActionGuide {
            get {
                return (ActionGuide)romGuide.GetGuide("ActionGuide");
            }
        }

        public ObreLor.Data.RomPointerMap PointerMap {
            get {
                return ((GuideRomPointer)GetGuide("GuideRomPointer")).PointerMap;
            }
        }

        public PropertyGuide PropertyGuide {
            get {
                return (PropertyGuide)GetGuide("PropertyGuide");
            }
        }

        public static GameSpec CreateFromType(GameType type, ProjectType projectType) {
            switch (type) {
                case GameType.GameNG:
                    return new GameNG(projectType);

                case GameType.Game2I:
                    return new Game2I(projectType);

                case GameType.Game3S:
                    return new Game3S(projectType);

                case GameType.GameJJBA:
                    return new GameJJBA(projectType);

                default:
                    throw new ArgumentException("GameSpec: Invalid game type");
            }
        }



        /// <summary>
        /// Resolution is a chain: GetNode calls GetAction, which calls GetActionGroup, which calls
        /// GetUnit. Each level checks its own index and throws ActionReferenceException with a type
        /// naming the level that failed.
        /// </summary>
        public virtual Unit GetUnit(ActionReference reference) {
            if (reference.UnitNum >= UnitSet.Count || reference.UnitNum < 0)
                throw new ActionReferenceException(ReferenceExceptionType.InvalidIndexUnit);

            return UnitSet[reference.UnitNum];
        }

        public virtual ActionGroup GetActionGroup(ActionReference reference) {
            Unit unit = GetUnit(reference);

            // GroupNum is cast to ActionType and used as the dictionary key, so a group missing
            // from this unit fails even if other units have it.
            if (!unit.ActionGroups.ContainsKey((ActionType)reference.GroupNum))
                throw new ActionReferenceException(ReferenceExceptionType.InvalidIndexActionGroup);

            return unit.ActionGroups[(ActionType)reference.GroupNum];
        }

        public virtual UnitAction GetAction(ActionReference reference) {
            ActionGroup group = GetActionGroup(reference);

            if (reference.ActionNum >= group.Count || reference.ActionNum < 0)
                throw new ActionReferenceException(ReferenceExceptionType.InvalidIndexAction);

            return group.GetAction(reference.ActionNum);
        }

        public virtual DataNode GetNode(ActionReference reference) {
            UnitAction action = GetAction(reference);

            if (reference.DataNum >= action.Count || reference.DataNum < 0)
                throw new ActionReferenceException(ReferenceExceptionType.InvalidIndexData);

            return action.GetNode(reference.DataNum);
        }

        /// <summary>
        /// Subclasses that build child actions override this; the base always throws.
        /// </summary>
        public virtual UnitAction GenerateChildAction(uint childAddress, uint parentAddress, Unit parent) {
            throw new NotImplementedException("Must be implemented in a sub-class");
        }

        public bool HasActions {
            get {
                return unitSpec != null;
            }
        }

        public bool HasStageSprite {
            get {
                return ParamStageSprite != null;
            }
        }

        public bool HasSprite {
            get {
                return ParamSprite != null;
            }
        }


        /// <summary>
        /// Returns null by default, so callers must allow for a spec without a group map.
        /// </summary>
        public virtual Dictionary<uint, List<uint>[]> GetGroupMap() {
            return null;
        }

        public virtual void InitGroupMap() {

        }

        public DescriptionSupplement Desc {
            get {
                return (DescriptionSupplement)MasterList.GetSupplement("Description");
            }
        }

        /// <summary>
        /// Passing null clears the current action's update map without assigning a new one.
        /// </summary>
        public void SetUpdatingAction(UnitAction srcAction) {
            UnassignNodeUpdate();
            updatingAction = srcAction;
        }

        void UnassignNodeUpdate() {
            if (updatingAction != null)
                updatingAction.RemoveUpdateMap();
        }

        public virtual bool ForceInitDataFindFooter {
            get {
                return false;
            }
        }

        public virtual void LoadBaseTags() {

        }
    }
}
