/*
 * Hosts a small Windows Forms window that offers named debug actions in a drop-down and runs the
 * chosen one against the GameSpec given to the constructor. The constructor pairs each display
 * name with a delegate in methodList and fills the combo box in the same order. btnExecute_Click
 * then uses the combo's selected index to pick and invoke the delegate, so the list order and the
 * combo order must stay in step. The actions read and rewrite the loaded data through spec: they
 * report record space, merge sprite groups under one shared lookup block, clear free space or
 * sprites, shuffle sprite pointers and write text reports to fixed files. Assertion-style checks
 * collect their lines in resultMessage and show them in one message box.
 */
namespace ObreLor.Forms
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;

	using LorleRel.Records;
	using LorleRel.UnitData;
	using LorleRel.WindowsForms;

	using ObreLor.GameData;
	using ObreLor.UnitData;

	/// <summary>
	/// Every action reads and writes through the same spec object, so an action run later sees the
	/// data changes made by actions run earlier in the same window.
	/// </summary>
	public class FormDebugging : Form
	{
		#region Constructor

		/// <summary>
		/// Pairs of display name and action. Entry i here is item i of cbDebugOption, and
		/// btnExecute_Click relies on that match.
		/// </summary>
		private List<Tuple<string, Action>> methodList;
		/// <summary>
		/// The game data every action works on. It is set once in the constructor and is not
		/// reassigned.
		/// </summary>
		private GameSpec spec;

		public FormDebugging(GameSpec spec)
		{
			// The controls are built first, so cbDebugOption and btnExecute exist before items are
			// added to them or they are disabled below.
			this.InitializeComponent();

			// The index selected after loading. A value of 0 makes the first entry, GetSizes, the
			// initial choice.
			int defaultIndex = 0;
			this.spec = spec;

			// The order of these Add calls becomes the order of the combo items. Inserting an
			// entry in the middle shifts the index by which every later entry is invoked.
			this.methodList = new List<Tuple<string, Action>>();
			this.methodList.Add(new Tuple<string, Action>("GetSizes", this.GetSizes));
			this.methodList.Add(new Tuple<string, Action>("MergeGroups", this.MergeGroups));
			this.methodList.Add(new Tuple<string, Action>("ClearFreeSpace", this.ClearFreeSpace));
			this.methodList.Add(new Tuple<string, Action>("ClearAllSprites", this.ClearAllSprites));
			this.methodList.Add(new Tuple<string, Action>("ExportGroupOffsets", this.ExportGroupOffsets));

			// Only the names are copied into the combo, which keeps item i aligned with
			// methodList[i].
			for (int i = 0; i < this.methodList.Count; i++)
				this.cbDebugOption.Items.Add(this.methodList[i].Item1);

			// With no entries, both controls are disabled and no selection is made, because
			// setting SelectedIndex to 0 on an empty combo would throw
			// ArgumentOutOfRangeException.
			if (this.methodList.Count == 0)
			{
				this.cbDebugOption.Enabled = false;
				this.btnExecute.Enabled = false;
				return;
			}

			// Making a selection here means Execute never sees SelectedIndex -1, since a
			// DropDownList combo gives the user no way to clear the selection.
			this.cbDebugOption.SelectedIndex = defaultIndex;
		}

		#endregion

		/// <summary>
		/// Collects one line per assertion. Callers reset it to empty before a batch, so results
		/// from an earlier run do not carry over.
		/// </summary>
		private string resultMessage = "";

		/// <summary>
		/// Shows all the text collected so far in a single message box. It does not clear
		/// resultMessage afterwards.
		/// </summary>
		private void ShowResult()
		{ MessageBox.Show(this.resultMessage); }

		/// <summary>
		/// Appends, for example, "Force motions loaded?: SUCCESS" followed by a newline, and writes
		/// FAIL instead when condition is false.
		/// </summary>
		private void UpdateAssertionMessage(string message, bool condition)
		{ this.resultMessage += message + ": " + (condition ? "SUCCESS" : "FAIL") + Environment.NewLine; }

		#region Debug Actions

		/// <summary>
		/// Runs the sound unit test with both of its constructor arguments passed as null.
		/// </summary>
		private void RunSoundUnitTest()
		{
			ObreLor.Sound.SoundUnitTest test = new ObreLor.Sound.SoundUnitTest(null, null);
			test.Run();
		}

		/// <summary>
		/// Collects one length per action address across every unit's action groups and nested
		/// actions. It then writes that map as C# source to BaseActionLengthsJJBA.cs in the current
		/// directory.
		/// </summary>
		private void GetJJBABaseActionLengths()
		{
			StringBuilder builder = new StringBuilder();
			// Maps each action address to its Count. The same address can be reached from several
			// units or groups, and every occurrence must report the same length.
			Dictionary<uint, int> actionLengths = new Dictionary<uint, int>();

			for (int i = 0; i < this.spec.UnitSet.Count; i++)
			{
				// Every unit is cast to UnitJJ, so a unit set holding any other unit type throws
				// InvalidCastException at this line.
				UnitJJ unit = ((UnitJJ)this.spec.UnitSet[i]);
				ActionType[] types = unit.ActionGroups.Keys.ToArray();
				for (int j = 0; j < types.Length; j++)
				{
					ActionGroup group = unit.ActionGroups[types[j]];
					for (int k = 0; k < group.Count; k++)
					{
						UnitAction action = group.GetAction(k);
						if (action != null)
						{
							// Shared actions must agree. If an address was already recorded with a
							// different Count, the export stops with an exception and no file is
							// written.
							if (actionLengths.ContainsKey(action.Address) && actionLengths[action.Address] != action.Count)
								throw new Exception("Unspecified Error");

							actionLengths[action.Address] = action.Count;
						}
					}

					// This nested-action pass sits inside the action-type loop, so it repeats once
					// per action type. Repeats change nothing, because the same address gives the
					// same Count and passes the check below.
					for (int k = 0; k < unit.NestedActionPtrs.Length; k++)
					{
						// A null entry is skipped. The loop bound comes from NestedActionPtrs,
						// while the items are read from NestedActions.
						UnitAction action = (UnitAction)unit.NestedActions.GetMap(k);
						if (action != null)
						{
							if (actionLengths.ContainsKey(action.Address) && actionLengths[action.Address] != action.Count)
								throw new Exception("Unspecified Error");

							actionLengths[action.Address] = action.Count;
						}
					}
				}
			}

			// The dictionary's key order decides the order of the generated entries.
			uint[] addresses = actionLengths.Keys.ToArray();
			// Emits a class that derives from BaseActionLengths. Its constructor fills
			// ActionLengths with one ActionLengthRef per collected address.
			builder.AppendLine("using System.Collections.Generic;");
			builder.AppendLine("using System.Linq;");
			builder.AppendLine("using System.Text;");
			builder.AppendLine("");
			builder.AppendLine("using LorleRel.User;");
			builder.AppendLine("using LorleRel.UnitData;");
			builder.AppendLine("");
			builder.AppendLine("namespace LorleRel.User");
			builder.AppendLine("{");
			builder.AppendLine("\tpublic class BaseActionLengthsJJBA : BaseActionLengths");
			builder.AppendLine("\t{");
			builder.AppendLine("\t\tpublic BaseActionLengthsJJBA()");
			builder.AppendLine("\t\t{");
			builder.AppendLine("\t\t\tActionLengths = new ActionLengthRef []");
			builder.AppendLine("\t\t\t{");
			for (int i = 0; i < addresses.Length; i++)
				builder.AppendLine(string.Format("\t\t\t\tnew ActionLengthRef(0x{0:X8}, 0x{1:X4}),", addresses[i], actionLengths[addresses[i]]));
			builder.AppendLine("\t\t\t};");
			builder.AppendLine("\t\t}");
			builder.AppendLine("\t}");
			builder.AppendLine("}");

			// The relative path places the file in the process's current directory and overwrites
			// any file already there.
			System.IO.StreamWriter writer = System.IO.File.CreateText("BaseActionLengthsJJBA.cs");
			writer.Write(builder);
			writer.Close();
		}

		/// <summary>
		/// For each unit below TotalUnitCount, overwrites the bytes of every data node of every
		/// grouped and nested action with the RepeatSimpleCodeOne byte.
		/// </summary>
		private void TestClearAllActions()
		{
			for (int i = 0; i < this.spec.UnitSpec.TotalUnitCount; i++)
			{
				// The inner bound is the number of action addresses recorded for unit i, and j is
				// cast to ActionType as the dictionary key. The lookup therefore covers ActionType
				// values 0 up to that count minus one.
				for (int j = 0; j < ((ObreLor.GameData.UnitSpecJJBA)this.spec.UnitSpec).ActionAddresses[i].Length; j++)
				{
					ActionGroupJJ o = (ActionGroupJJ)this.spec.UnitSet[i].ActionGroups[(ActionType)j];
					for (int k = 0; k < o.Count; k++)
						this.ClearAction((UnitActionJJ)o.GetAction(k));
				}

				// Units without nested action pointers are skipped. For the others, the loop runs
				// up to NestedActions.MapCount.
				if (((UnitJJ)this.spec.UnitSet[i]).NestedActionPtrs != null)
				{
					for (int j = 0; j < ((UnitJJ)this.spec.UnitSet[i]).NestedActions.MapCount; j++)
						this.ClearAction((UnitActionJJ)this.spec.UnitSet[i].GetNestedAction(j));
				}
			}
		}

		/// <summary>
		/// A null action is ignored, so callers can pass slots that hold no action.
		/// </summary>
		private void ClearAction(UnitActionJJ actionJJ)
		{
			if (actionJJ == null) return;

			for (int k = 0; k < actionJJ.Count; k++)
			{
				// Fills each node's whole byte range, SizeInBytes bytes starting at Address, with
				// a single repeated fill byte.
				this.spec.Data.FillBlock(
					actionJJ.DataNodes[k].Address,
					actionJJ.DataNodes[k].SizeInBytes,
					(Byte)ExpandedByteCode.RepeatSimpleCodeOne);
			}
		}

		/// <summary>
		/// Appends four fixed entries to each of four guide collections: force motion indexes,
		/// action lengths, sprite regions and sprite session references. Dictionary.Add throws if a
		/// key such as 0x01 or 0x00000005 is already present, so a second run on the same spec
		/// fails at the first Add.
		/// </summary>
		private void AddTestGuideData()
		{
			// These locals refer to the guides' own collections, so the Add calls below change the
			// guide data itself rather than copies.
			Dictionary<uint, List<int>> ForceMotionDict = this.spec.ActionGuide.ForceMotionIndexes;
			Dictionary<uint, int> ActionLengthDict = this.spec.ActionGuide.ActionLengths;
			// Each guide is looked up by name and cast. A missing guide or one of another type
			// fails here, before anything has been added.
			List<LorleRel.Sprites.SpriteRegion> SpriteRegionList = ((LorleRel.User.SpriteRegionGuide)this.spec.GuideMaster.GetGuide("SpriteRegionGuide")).SpriteRegions;
			List<LorleRel.Sprites.SpriteSessionRef> SpriteSessionList = ((LorleRel.User.SpriteSessionGuide)this.spec.GuideMaster.GetGuide("SpriteSessionGuide")).CreationReferences;

			ForceMotionDict.Add(0x01, new List<int>() { 0x01, 0x02, 0x03 });
			ForceMotionDict.Add(0x02, new List<int>() { 0x01, 0x02, 0x03 });
			ForceMotionDict.Add(0x03, new List<int>() { 0x01, 0x02, 0x03 });
			ForceMotionDict.Add(0x04, new List<int>() { 0x01, 0x02, 0x03 });
			ActionLengthDict.Add(0x00000005, 0x0001);
			ActionLengthDict.Add(0x00000006, 0x0002);
			ActionLengthDict.Add(0x00000007, 0x0003);
			ActionLengthDict.Add(0x00000008, 0x0004);
			SpriteRegionList.Add(new LorleRel.Sprites.SpriteRegion(0x0011, 0x0012, "FiveTag"));
			SpriteRegionList.Add(new LorleRel.Sprites.SpriteRegion(0x0012, 0x0011, "SixTag"));
			SpriteRegionList.Add(new LorleRel.Sprites.SpriteRegion(0x0013, 0x0010, "SevenTag"));
			SpriteRegionList.Add(new LorleRel.Sprites.SpriteRegion(0x0014, 0x000F, "EightTag"));
			SpriteSessionList.Add(new LorleRel.Sprites.SpriteSessionRef("NewSessionRef"));
			SpriteSessionList.Add(new LorleRel.Sprites.SpriteSessionRef("AnotherOne"));
			SpriteSessionList.Add(new LorleRel.Sprites.SpriteSessionRef("AndAnotherOne"));
			SpriteSessionList.Add(new LorleRel.Sprites.SpriteSessionRef("LastOne"));
		}

		/// <summary>
		/// The expected counts are the baseline counts in TestGuideData plus the four entries
		/// AddTestGuideData adds to each collection. For example, 9194 action lengths become 9198,
		/// and 0 sprite regions become 4.
		/// </summary>
		private void ConfirmTestAdd()
		{
			Dictionary<uint, List<int>> ForceMotionDict = this.spec.ActionGuide.ForceMotionIndexes;
			Dictionary<uint, int> ActionLengthDict = this.spec.ActionGuide.ActionLengths;
			List<LorleRel.Sprites.SpriteRegion> SpriteRegionList = ((LorleRel.User.SpriteRegionGuide)this.spec.GuideMaster.GetGuide("SpriteRegionGuide")).SpriteRegions;
			List<LorleRel.Sprites.SpriteSessionRef> SpriteSessionList = ((LorleRel.User.SpriteSessionGuide)this.spec.GuideMaster.GetGuide("SpriteSessionGuide")).CreationReferences;

			this.resultMessage = "";
			// The checks and the message box run only for Game3S specs. Any other type produces no
			// output, although resultMessage has already been cleared.
			if (this.spec.Type == GameType.Game3S)
			{
				this.UpdateAssertionMessage("Force motions loaded?", ForceMotionDict.Count == 8);
				this.UpdateAssertionMessage("Action Lengths loaded?", ActionLengthDict.Count == 9198);
				this.UpdateAssertionMessage("Sprite Regions Empty?", SpriteRegionList.Count == 4);
				this.UpdateAssertionMessage("Sprite sessions loaded?", SpriteSessionList.Count == 4);
				this.ShowResult();
			}
		}

		/// <summary>
		/// Checks the guide collection sizes for Game3S. Each count here is exactly four less than
		/// the count ConfirmTestAdd expects after the test entries are added.
		/// </summary>
		private void TestGuideData()
		{
			Dictionary<uint, List<int>> ForceMotionDict = this.spec.ActionGuide.ForceMotionIndexes;
			Dictionary<uint, int> ActionLengthDict = this.spec.ActionGuide.ActionLengths;
			List<LorleRel.Sprites.SpriteRegion> SpriteRegionList = ((LorleRel.User.SpriteRegionGuide)this.spec.GuideMaster.GetGuide("SpriteRegionGuide")).SpriteRegions;
			List<LorleRel.Sprites.SpriteSessionRef> SpriteSessionList = ((LorleRel.User.SpriteSessionGuide)this.spec.GuideMaster.GetGuide("SpriteSessionGuide")).CreationReferences;

			// Resets the message so only this run's assertions are shown.
			this.resultMessage = "";
			if (this.spec.Type == GameType.Game3S)
			{
				this.UpdateAssertionMessage("Force motions loaded?", ForceMotionDict.Count == 4);
				this.UpdateAssertionMessage("Action Lengths loaded?", ActionLengthDict.Count == 9194);
				this.UpdateAssertionMessage("Sprite Regions Empty?", SpriteRegionList.Count == 0);
				this.UpdateAssertionMessage("Sprite sessions loaded?", SpriteSessionList.Count == 0);
				this.ShowResult();
			}
		}

		/// <summary>
		/// Gathers the address and length of every game pallet used by character units, then
		/// compares every pair for a collision and shows Pass or Fail. Each unit contributes pallet
		/// groups 0 and 1, and each color within them contributes both its primary and its
		/// secondary entity.
		/// </summary>
		private void TestPalletLoadingCollisions()
		{
			List<Tuple<uint, uint>> pollList = new List<Tuple<uint, uint>>();
			for (int index = 0; index < this.spec.UnitSet.Count; index++)
			{
				LorleRel.UnitData.UnitCharacter unitChar = null;

				// Units that are not UnitCharacter leave unitChar null and are skipped.
				if (this.spec.UnitSet[index] is LorleRel.UnitData.UnitCharacter)
					unitChar = (LorleRel.UnitData.UnitCharacter)this.spec.UnitSet[index];

				if (unitChar != null)
				{
					// Only pallet groups 0 and 1 are examined, and a null group is skipped.
					for (int j = 0; j < 2; j++)
					{
						CharPalletGroup group = unitChar.PalletEngine.GetPalletGroup(j);
						if (group != null)
						{
							for (int k = 0; k < group.ColorCount; k++)
							{
								CharColorEntity entity = null;
								for (int l = 0; l < 2; l++)
								{
									// When l is 0 the primary entity of color k is used; when l is
									// 1 the secondary one is used.
									entity = l == 0 ? group.ColorEntityPrimary[k] : group.ColorEntitySecondary[k] ;

									for (int m = 0; m < entity.Count; m++)
									{
										ObreLor.Sprites.GamePallet pallet = entity.GetGamePallet(m);
										pollList.Add(Tuple.Create<uint, uint>(pallet.Address, pallet.Length));
									}
								}
							}
						}
					}
				}
			}

			// Every ordered pair (i, j) with i != j is compared, so n pallets take n*(n-1)
			// comparisons. One collision is enough for the final result to be Fail.
			bool foundCollision = false;
			for (int i = 0; i < pollList.Count; i++)
			{
				Tuple<uint, uint> pollItem = pollList[i];

				for (int j = 0; j < pollList.Count; j++)
				{
					if (i != j)
					{
						Tuple<uint, uint> compareItem = pollList[j];

						// A collision means one pallet starts strictly inside another. For
						// example, compare at 0x100 with length 0x20 and poll at 0x110 gives 0x120
						// > 0x110 and 0x110 > 0x100. Two pallets with the same start collide only
						// when their lengths differ, so an identical address and length count as
						// the same pallet.
						if (pollItem.Item1 != compareItem.Item1 
							&& (compareItem.Item1 + compareItem.Item2) > (pollItem.Item1)
							&& pollItem.Item1 > compareItem.Item1)
							foundCollision = true;
						else if (pollItem.Item1 == compareItem.Item1 && pollItem.Item2 != compareItem.Item2)
							foundCollision = true;
					}
				}
			}

			// Only Pass or Fail is shown; the colliding pallets are not identified.
			string foundStuff = "";
			if (foundCollision == false)
				foundStuff = "Pass";
			else
				foundStuff = "Fail";

			MessageBox.Show(foundStuff);
		}

		/// <summary>
		/// Runs the two property-maximum helpers in order on the current spec.
		/// </summary>
		private void GetUnitPropertyMax()
		{
			LorleRel.PropertyMaxGet.GetMaxIndexesJJBA(this.spec);
			LorleRel.PropertyMaxGet.GetSummary(this.spec);
		}

		/// <summary>
		/// Reads an assembly source file from a fixed absolute path and processes it against the
		/// spec. It reports success, or the parse error with its line, in a message box.
		/// </summary>
		private void TestProgramFile()
		{
			// The file is read before the try block, so a missing file throws rather than being
			// reported as a parse error.
			string[] lines = System.IO.File.ReadAllLines(@"C:\SF3\Assembly\button_select_final - Copy\inject.asm");
			// Only ProgramModException is caught. Any other exception thrown during processing
			// propagates out to the click handler.
			try
			{
				var file = ObreLor.User.ProgramFile.Process(this.spec, lines).Item1;
				MessageBox.Show("Processed File Successfully!", "Processing Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (ObreLor.User.ProgramModException e)
			{
				// A LineNumber of -1 is shown as "Not Available"; any other value is shown as the
				// number.
				MessageBox.Show("An error has occorred parsing the file: " + Environment.NewLine
					+ "Line: " + (e.LineNumber == -1 ? "Not Available" : e.LineNumber.ToString())
					+ Environment.NewLine + e.Message, "Processing Status", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Invokes the delegate at the combo's selected index. This depends on methodList and the
		/// combo items sharing one order, which the constructor sets up.
		/// </summary>
		private void btnExecute_Click(object sender, EventArgs e)
		{ this.methodList[this.cbDebugOption.SelectedIndex].Item2(); }

		/// <summary>
		/// For every nested action flagged BlindLoad, points each sprite-using node at one fixed
		/// sprite address.
		/// </summary>
		private void BlindLoadUpdate()
		{
			for (int i = 0; i < this.spec.UnitSet.Count; i++)
			{
				UnitJJ unit = (UnitJJ)this.spec.UnitSet[i];
				// Every unit is cast to UnitJJ, and each nested action is read for BlindLoad
				// directly. Each index below NestedActionPtrs.Length must therefore map to a
				// UnitActionJJ.
				for (int j = 0; j < unit.NestedActionPtrs.Length; j++)
				{
					UnitActionJJ action = (UnitActionJJ)unit.NestedActions.GetMap(j);

					if (action.BlindLoad)
					{
						for (int k = 0; k < action.Count; k++)
						{
							LorleRel.GameRom.DataNode node = action.GetNode(k);
							// Only nodes that implement IUsesSpriteJJ carry a sprite address.
							// Other node kinds are left untouched.
							if (node is IUsesSpriteJJ)
								((IUsesSpriteJJ)node).SpriteAddress = 0x06F9E990;
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks every node of every grouped action for units below TotalUnitCount, fetching each
		/// node by index. The walk writes nothing. A spec that is not GameJJBA, a unit that is not
		/// UnitJJ, or an action that is not UnitActionJJ throws during the walk.
		/// </summary>
		private void ValidateActionAndReferences()
		{
			int limit = this.spec.UnitSpec.TotalUnitCount;
			for (int i = 0; i < limit; i++)
			{
				UnitJJ unit = (UnitJJ)this.spec.UnitSet[i];
				ReferenceHost host = ((GameJJBA)this.spec).ReferenceHost;

				ActionType[] types = unit.ActionGroups.Keys.ToArray();
				for (int j = 0; j < types.Length; j++)
				{
					ActionGroup group = unit.ActionGroups[types[j]];
					for (int k = 0; k < group.Count; k++)
					{
						UnitActionJJ action = (UnitActionJJ)group.GetAction(k);
						for (int l = 0; l < action.Count; l++)
						{
							LorleRel.GameRom.DataNode node = action.GetNode(l);
						}
					}
				}
			}
		}

		#endregion

		#region Sprite Analysis Methods / No Complexity Metric

		/// <summary>
		/// Shuffles the sprites of unit 11. First it buckets every non-null sprite pointer outside
		/// groups 0x0B and 0x24 by its tile-group count. Then it replaces the sprite address of
		/// each sprite-using node in unit 11 with a random pointer from the bucket matching its
		/// current sprite's tile-group count. Each pointer is removed once it is handed out.
		/// </summary>
		public void SpriteTest1()
		{
			Random rand = new Random();
			Dictionary<int, List<uint>> groupCountHash = new Dictionary<int, List<uint>>();
			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				// Groups 0x0B and 0x24 are left out of the donor pool.
				if (groupNum == 0x0B || groupNum == 0x24)
					return;

				// Null sprite pointers are not collected as donors.
				if (ptr == 0x00000000)
					return;

				int key = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum).TileGroupList.Count;
				if (!groupCountHash.ContainsKey(key))
					groupCountHash[key] = new List<uint>();
				groupCountHash[key].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
			{
				// Only nodes of unit 11 are reassigned; every other unit is passed over.
				if (unitNum != 11)
					return;

				if (node is IUsesSpriteJJ)
				{
					if (((IUsesSpriteJJ)node).SpriteAddress == 0x00000000)
						return;

					uint address = ((IUsesSpriteJJ)node).SpriteAddress;
					LorleRel.Sprites.NormalSpriteDef sprite = LorleRel.Sprites.NormalSpriteDef.GetRecordable(this.spec, address);
					// A node whose tile-group count has no bucket, or whose bucket is already
					// empty, keeps its current sprite.
					if (!groupCountHash.ContainsKey(sprite.TileGroupList.Count) || groupCountHash[sprite.TileGroupList.Count].Count == 0)
						return;

					int rIndex = rand.Next(0, groupCountHash[sprite.TileGroupList.Count].Count - 1);
					((IUsesSpriteJJ)node).SpriteAddress = groupCountHash[sprite.TileGroupList.Count][rIndex];
					// Removing the chosen pointer means each collected sprite is given to at most
					// one node.
					groupCountHash[sprite.TileGroupList.Count].RemoveAt(rIndex);
				}
			});
		}

		/// <summary>
		/// Performs the same unit-11 shuffle as SpriteTest1, but the key is the 16-bit value Get16
		/// reads at offset 6 from the sprite address instead of the tile-group count.
		/// </summary>
		public void SpriteTest2()
		{
			Random rand = new Random();
			Dictionary<int, List<uint>> tileCountHash = new Dictionary<int, List<uint>>();
			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 0x0B || groupNum == 0x24)
					return;

				if (ptr == 0x00000000)
					return;
				
				LorleRel.Sprites.NormalSpriteDef sprite = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				// The key is the 16-bit value at offset 6 from the sprite's address. A donor and a
				// target must match on it.
				int key = spec.Data.Get16(sprite.Address, 6);

				if (!tileCountHash.ContainsKey(key))
					tileCountHash[key] = new List<uint>();

				tileCountHash[key].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
			{
				if (unitNum != 11)
					return;

				if (node is IUsesSpriteJJ)
				{
					if (((IUsesSpriteJJ)node).SpriteAddress == 0x00000000)
						return;

					uint address = ((IUsesSpriteJJ)node).SpriteAddress;
					// The target's key is read straight from the node's sprite address, without
					// building a sprite record.
					int tileNum = spec.Data.Get16(address, 6);
					if (!tileCountHash.ContainsKey(tileNum) || tileCountHash[tileNum].Count == 0)
						return;

					int rIndex = rand.Next(0, tileCountHash[tileNum].Count - 1);
					((IUsesSpriteJJ)node).SpriteAddress = tileCountHash[tileNum][rIndex];
					tileCountHash[tileNum].RemoveAt(rIndex);
				}
			});
		}

		/// <summary>
		/// Shuffles on two keys at once: the 16-bit value at offset 6 (KeyA) and the tile-group
		/// count (KeyB). A node receives a donor only when both keys match.
		/// </summary>
		public void SpriteTest3()
		{
			Random rand = new Random();
			Dictionary<int, Dictionary<int, List<uint>>> masterHash = new Dictionary<int, Dictionary<int, List<uint>>>();
			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 0x0B || groupNum == 0x24)
					return;

				if (ptr == 0x00000000)
					return;

				LorleRel.Sprites.NormalSpriteDef sprite = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				int KeyA = this.spec.Data.Get16(sprite.Address, 6);
				int KeyB = sprite.TileGroupList.Count;

				// Buckets are created when a key pair is first seen, so every list in masterHash
				// holds at least one pointer once it is built.
				if (!masterHash.ContainsKey(KeyA))
					masterHash[KeyA] = new Dictionary<int, List<uint>>();

				if (!masterHash[KeyA].ContainsKey(KeyB))
					masterHash[KeyA][KeyB] = new List<uint>();

				masterHash[KeyA][KeyB].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
			{
				if (unitNum != 11)
					return;

				if (node is IUsesSpriteJJ)
				{
					if (((IUsesSpriteJJ)node).SpriteAddress == 0x00000000)
						return;

					uint address = ((IUsesSpriteJJ)node).SpriteAddress;
					LorleRel.Sprites.NormalSpriteDef sprite = LorleRel.Sprites.NormalSpriteDef.GetRecordable(this.spec, address);
					int KeyA = this.spec.Data.Get16(address, 6);
					int KeyB = sprite.TileGroupList.Count;

					// A missing outer key, a missing inner key, or an emptied list leaves the node
					// unchanged.
					if (!masterHash.ContainsKey(KeyA) || !masterHash[KeyA].ContainsKey(KeyB) || masterHash[KeyA][KeyB].Count == 0)
						return;

					int rIndex = rand.Next(0, masterHash[KeyA][KeyB].Count - 1);
					((IUsesSpriteJJ)node).SpriteAddress = masterHash[KeyA][KeyB][rIndex];
					masterHash[KeyA][KeyB].RemoveAt(rIndex);
				}
			});
		}

		/// <summary>
		/// Overwrites bytes of the tile data used by sprites in groups 0x0B and 0x24 with random
		/// values. Each tile data address is written at most once across the whole traversal.
		/// </summary>
		public void SpriteTest4()
		{
			HashSet<uint> tileDataProcessed = new HashSet<uint>();

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				// Only groups 0x0B and 0x24 are handled; every other group falls through the
				// switch untouched.
				switch (groupNum)
				{
					case 0x00000B:
					case 0x000024:
						if (ptr == 0x000000)
							return;

						LorleRel.Sprites.NormalSpriteDef sprite = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
						int count = sprite.TileList.Count;
						for (int i = 0; i < count; i++)
						{
							uint tileLoc = sprite.TileList[i].RealSource;
							// Reaching a tile that was already processed returns from the callback
							// for this sprite, so that sprite's later tiles are not visited in
							// this call.
							if (tileDataProcessed.Contains(tileLoc))
								return;

							// The tile length comes from the TileDataBlock recorded at the tile's
							// source address.
							int tileLength = ((LorleRel.Sprites.TileDataBlock)((GameJJBA)this.spec).MasterList.GetRecordable(tileLoc)).SizeInBytes;
							Random rand = new Random();
							// Only every fourth byte is written. For a 16-byte block, that means
							// offsets 0, 4, 8 and 12.
							for (int k = 0; k < tileLength; k += 4)
								this.spec.Data.Set8(tileLoc + (uint)k, (byte)rand.Next(0x00, 0xFF));

							// Marking the address stops a tile shared by several sprites from
							// being written twice.
							tileDataProcessed.Add(tileLoc);
						}
						break;
				}
			});
		}

		/// <summary>
		/// Shuffles unit 11 on the total tile area (KeyA, the sum of Width*Height over all tile
		/// groups) together with the tile-group count (KeyB).
		/// </summary>
		public void SpriteTest5()
		{
			Random rand = new Random();
			Dictionary<int, Dictionary<int, List<uint>>> masterHash = new Dictionary<int, Dictionary<int, List<uint>>>();
			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 0x0B || groupNum == 0x24)
					return;

				if (ptr == 0x00000000)
					return;

				LorleRel.Sprites.NormalSpriteDef sprite = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				int KeyA = 0;
				int KeyB = sprite.TileGroupList.Count;

				// For example, tile groups of 2x2 and 4x1 give KeyA = 4 + 4 = 8 and KeyB = 2.
				for (int i = 0; i < sprite.TileGroupList.Count; i++)
				{
					LorleRel.Sprites.TileGroupDef curGrp = sprite.TileGroupList[i];
					KeyA += (curGrp.Width * curGrp.Height);
				}

				if (!masterHash.ContainsKey(KeyA))
					masterHash[KeyA] = new Dictionary<int, List<uint>>();

				if (!masterHash[KeyA].ContainsKey(KeyB))
					masterHash[KeyA][KeyB] = new List<uint>();

				masterHash[KeyA][KeyB].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
			{
				if (unitNum != 11)
					return;
				if (node is IUsesSpriteJJ)
				{
					if (((IUsesSpriteJJ)node).SpriteAddress == 0x00000000)
						return;

					uint address = ((IUsesSpriteJJ)node).SpriteAddress;
					LorleRel.Sprites.NormalSpriteDef sprite = LorleRel.Sprites.NormalSpriteDef.GetRecordable(this.spec, address);
					// The target's keys are computed the same way from its current sprite, so
					// donors and targets are compared on identical keys.
					int KeyA = 0;
					int KeyB = sprite.TileGroupList.Count;

					for (int i = 0; i < sprite.TileGroupList.Count; i++)
					{
						LorleRel.Sprites.TileGroupDef curGrp = sprite.TileGroupList[i];
						KeyA += (curGrp.Width * curGrp.Height);
					}

					// No matching bucket, or an empty one, leaves the node's sprite as it is.
					if (!masterHash.ContainsKey(KeyA) || !masterHash[KeyA].ContainsKey(KeyB) || masterHash[KeyA][KeyB].Count == 0)
						return;

					int rIndex = rand.Next(0, masterHash[KeyA][KeyB].Count - 1);
					((IUsesSpriteJJ)node).SpriteAddress = masterHash[KeyA][KeyB][rIndex];
					masterHash[KeyA][KeyB].RemoveAt(rIndex);
				}
			});
		}

		/// <summary>
		/// Shuffles on three keys: total tile area, tile-group count, and the 16-bit value at
		/// offset 6. A donor must match all three.
		/// </summary>
		public void SpriteTest6()
		{
			Random rand = new Random();
			Dictionary<int, Dictionary<int, Dictionary<int, List<uint>>>> masterHash = new Dictionary<int, Dictionary<int, Dictionary<int, List<uint>>>>();
			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 0x0B || groupNum == 0x24)
					return;

				if (ptr == 0x00000000)
					return;

				LorleRel.Sprites.NormalSpriteDef sprite = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				int KeyA = 0;
				int KeyB = sprite.TileGroupList.Count;
				int KeyC = this.spec.Data.Get16(sprite.Address, 6);

				for (int i = 0; i < sprite.TileGroupList.Count; i++)
				{
					LorleRel.Sprites.TileGroupDef curGrp = sprite.TileGroupList[i];
					KeyA += (curGrp.Width * curGrp.Height);
				}

				// Each level of the nested dictionaries is created on first use, so the innermost
				// list always exists before the Add below.
				if (!masterHash.ContainsKey(KeyA))
					masterHash[KeyA] = new Dictionary<int, Dictionary<int, List<uint>>>();

				if (!masterHash[KeyA].ContainsKey(KeyB))
					masterHash[KeyA][KeyB] = new Dictionary<int, List<uint>>();

				if (!masterHash[KeyA][KeyB].ContainsKey(KeyC))
					masterHash[KeyA][KeyB][KeyC] = new List<uint>();

				masterHash[KeyA][KeyB][KeyC].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
			{
				if (unitNum != 11)
					return;
				if (node is IUsesSpriteJJ)
				{
					if (((IUsesSpriteJJ)node).SpriteAddress == 0x00000000)
						return;

					uint address = ((IUsesSpriteJJ)node).SpriteAddress;
					LorleRel.Sprites.NormalSpriteDef sprite = LorleRel.Sprites.NormalSpriteDef.GetRecordable(this.spec, address);
					int KeyA = 0;
					int KeyB = sprite.TileGroupList.Count;
					// KeyC is read at sprite.Address, which belongs to the record built from the
					// node's own sprite address.
					int KeyC = this.spec.Data.Get16(sprite.Address, 6);

					for (int i = 0; i < sprite.TileGroupList.Count; i++)
					{
						LorleRel.Sprites.TileGroupDef curGrp = sprite.TileGroupList[i];
						KeyA += (curGrp.Width * curGrp.Height);
					}

					// Any missing level, or an empty list, leaves the node with its current
					// sprite.
					if (!masterHash.ContainsKey(KeyA) || !masterHash[KeyA].ContainsKey(KeyB) || !masterHash[KeyA][KeyB].ContainsKey(KeyC) || masterHash[KeyA][KeyB][KeyC].Count == 0)
						return;

					int rIndex = rand.Next(0, masterHash[KeyA][KeyB][KeyC].Count - 1);
					((IUsesSpriteJJ)node).SpriteAddress = masterHash[KeyA][KeyB][KeyC][rIndex];
					masterHash[KeyA][KeyB][KeyC].RemoveAt(rIndex);
				}
			});
		}

		/// <summary>
		/// Extends SpriteTest6 in two ways. Donors whose tile-group count differs from their tile
		/// count are excluded. After a node receives a new sprite, that sprite's tile data is
		/// partly overwritten with random bytes, each tile address at most once.
		/// </summary>
		public void SpriteTest7()
		{
			Random rand = new Random();
			Dictionary<int, Dictionary<int, Dictionary<int, List<uint>>>> masterHash = new Dictionary<int, Dictionary<int, Dictionary<int, List<uint>>>>();
			HashSet<uint> tileDataProcessed = new HashSet<uint>();

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 0x0B || groupNum == 0x24)
					return;

				if (ptr == 0x00000000)
					return;

				LorleRel.Sprites.NormalSpriteDef sprite = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				// Requiring TileGroupList.Count to equal TileList.Count lets the later loop index
				// the donor's TileList from 0 to KeyB-1, since a matched donor has exactly KeyB
				// tiles.
				if (sprite.TileGroupList.Count != sprite.TileList.Count)
					return;

				int KeyA = 0;
				int KeyB = sprite.TileGroupList.Count;
				int KeyC = this.spec.Data.Get16(sprite.Address, 6);

				for (int i = 0; i < sprite.TileGroupList.Count; i++)
				{
					LorleRel.Sprites.TileGroupDef curGrp = sprite.TileGroupList[i];
					KeyA += (curGrp.Width * curGrp.Height);
				}

				if (!masterHash.ContainsKey(KeyA))
					masterHash[KeyA] = new Dictionary<int, Dictionary<int, List<uint>>>();

				if (!masterHash[KeyA].ContainsKey(KeyB))
					masterHash[KeyA][KeyB] = new Dictionary<int, List<uint>>();

				if (!masterHash[KeyA][KeyB].ContainsKey(KeyC))
					masterHash[KeyA][KeyB][KeyC] = new List<uint>();

				masterHash[KeyA][KeyB][KeyC].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
			{
				if (unitNum != 11)
					return;

				if (node is IUsesSpriteJJ)
				{
					if (((IUsesSpriteJJ)node).SpriteAddress == 0x00000000)
						return;

					uint address = ((IUsesSpriteJJ)node).SpriteAddress;
					LorleRel.Sprites.NormalSpriteDef sprite = LorleRel.Sprites.NormalSpriteDef.GetRecordable(this.spec, address);
					int KeyA = 0;
					int KeyB = sprite.TileGroupList.Count;
					int KeyC = this.spec.Data.Get16(sprite.Address, 6);

					for (int i = 0; i < sprite.TileGroupList.Count; i++)
					{
						LorleRel.Sprites.TileGroupDef curGrp = sprite.TileGroupList[i];
						KeyA += (curGrp.Width * curGrp.Height);
					}

					if (!masterHash.ContainsKey(KeyA) || !masterHash[KeyA].ContainsKey(KeyB) || !masterHash[KeyA][KeyB].ContainsKey(KeyC) || masterHash[KeyA][KeyB][KeyC].Count == 0)
						return;

					int rIndex = rand.Next(0, masterHash[KeyA][KeyB][KeyC].Count - 1);
					uint ptr = masterHash[KeyA][KeyB][KeyC][rIndex];
					((IUsesSpriteJJ)node).SpriteAddress = ptr;
					masterHash[KeyA][KeyB][KeyC].RemoveAt(rIndex);

					// The donor sprite is loaded from its pointer, so the donor's tiles are
					// altered, not the tiles the target used before.
					LorleRel.Sprites.NormalSpriteDef newSprite = LorleRel.Sprites.NormalSpriteDef.GetRecordable(this.spec, ptr);

					for (int i = 0; i < KeyB; i++)
					{
						uint tileLoc = newSprite.TileList[i].RealSource;
						// A tile that was already written ends the callback for this node, leaving
						// the donor's remaining tiles unvisited.
						if (tileDataProcessed.Contains(tileLoc))
							return;

						int tileLength = ((LorleRel.Sprites.TileDataBlock)((GameJJBA)this.spec).MasterList.GetRecordable(tileLoc)).SizeInBytes;
						Random rand2 = new Random();
						// Every second byte is written. For an 8-byte block, that means offsets 0,
						// 2, 4 and 6.
						for (int k = 0; k < tileLength; k += 2)
							this.spec.Data.Set8(tileLoc + (uint)k, (byte)rand2.Next(0x00, 0xFF));

						tileDataProcessed.Add(tileLoc);
					}
				}
			});
		}

		/// <summary>
		/// Builds the same three-key donor pool as SpriteTest7, then walks the sprite groups a
		/// second time. For each non-null pointer in groups 0x0B and 0x24, it writes a matching
		/// donor pointer at basePtr and partly randomizes that donor's tile data.
		/// </summary>
		public void SpriteTest8()
		{
			Random rand = new Random();
			Dictionary<int, Dictionary<int, Dictionary<int, List<uint>>>> masterHash = new Dictionary<int, Dictionary<int, Dictionary<int, List<uint>>>>();
			HashSet<uint> tileDataProcessed = new HashSet<uint>();

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 0x0B || groupNum == 0x24)
					return;

				if (ptr == 0x00000000)
					return;

				LorleRel.Sprites.NormalSpriteDef sprite = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				if (sprite.TileGroupList.Count != sprite.TileList.Count)
					return;

				int KeyA = 0;
				int KeyB = sprite.TileGroupList.Count;
				int KeyC = this.spec.Data.Get16(sprite.Address, 6);

				for (int i = 0; i < sprite.TileGroupList.Count; i++)
				{
					LorleRel.Sprites.TileGroupDef curGrp = sprite.TileGroupList[i];
					KeyA += (curGrp.Width * curGrp.Height);
				}

				if (!masterHash.ContainsKey(KeyA))
					masterHash[KeyA] = new Dictionary<int, Dictionary<int, List<uint>>>();

				if (!masterHash[KeyA].ContainsKey(KeyB))
					masterHash[KeyA][KeyB] = new Dictionary<int, List<uint>>();

				if (!masterHash[KeyA][KeyB].ContainsKey(KeyC))
					masterHash[KeyA][KeyB][KeyC] = new List<uint>();

				masterHash[KeyA][KeyB][KeyC].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				// The second traversal handles only the two groups the pool excluded, so a group
				// is never given one of its own pointers.
				switch (groupNum)
				{
					case 0x0B:
					case 0x24:
						if (ptr == 0x00000000)
							return;

						uint address = ptr;
						LorleRel.Sprites.NormalSpriteDef sprite = LorleRel.Sprites.NormalSpriteDef.GetRecordable(this.spec, address);
						int KeyA = 0;
						int KeyB = sprite.TileGroupList.Count;
						int KeyC = this.spec.Data.Get16(sprite.Address, 6);

						for (int i = 0; i < sprite.TileGroupList.Count; i++)
						{
							LorleRel.Sprites.TileGroupDef curGrp = sprite.TileGroupList[i];
							KeyA += (curGrp.Width * curGrp.Height);
						}

						if (!masterHash.ContainsKey(KeyA) || !masterHash[KeyA].ContainsKey(KeyB) || !masterHash[KeyA][KeyB].ContainsKey(KeyC) || masterHash[KeyA][KeyB][KeyC].Count == 0)
							return;

						int rIndex = rand.Next(0, masterHash[KeyA][KeyB][KeyC].Count - 1);
						uint ptr2 = masterHash[KeyA][KeyB][KeyC][rIndex];
						// The donor pointer is written as a 32-bit value straight into the data at
						// basePtr, rather than through a node's SpriteAddress.
						this.spec.Data.Set32(basePtr, ptr2);
						masterHash[KeyA][KeyB][KeyC].RemoveAt(rIndex);

						LorleRel.Sprites.NormalSpriteDef newSprite = LorleRel.Sprites.NormalSpriteDef.GetRecordable(this.spec, ptr2);

						for (int i = 0; i < KeyB; i++)
						{
							uint tileLoc = newSprite.TileList[i].RealSource;
							// A tile that was already written returns from the callback, so the
							// rest of this donor's tiles are skipped.
							if (tileDataProcessed.Contains(tileLoc))
								return;

							int tileLength = ((LorleRel.Sprites.TileDataBlock)((GameJJBA)this.spec).MasterList.GetRecordable(tileLoc)).SizeInBytes;
							Random rand2 = new Random();
							for (int k = 0; k < tileLength; k += 2)
								this.spec.Data.Set8(tileLoc + (uint)k, (byte)rand2.Next(0x00, 0xFF));

							tileDataProcessed.Add(tileLoc);
						}
						break;
				}
			});
		}

		/// <summary>
		/// Shuffles unit 11 keyed on tile-group count (KeyA) and tile count (KeyB).
		/// </summary>
		public void SpriteTestA()
		{
			Random rand = new Random();
			Dictionary<int, Dictionary<int, List<uint>>> groupCountHash = new Dictionary<int, Dictionary<int, List<uint>>>();
			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 0x0B || groupNum == 0x24)
					return;

				if (ptr == 0x00000000)
					return;

				LorleRel.Sprites.NormalSpriteDef sprite = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				int KeyA = sprite.TileGroupList.Count;
				int KeyB = sprite.TileList.Count;

				if (!groupCountHash.ContainsKey(KeyA))
					groupCountHash[KeyA] = new Dictionary<int, List<uint>>();

				if (!groupCountHash[KeyA].ContainsKey(KeyB))
					groupCountHash[KeyA][KeyB] = new List<uint>();

				groupCountHash[KeyA][KeyB].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
			{
				if (unitNum != 11)
					return;

				if (node is IUsesSpriteJJ)
				{
					if (((IUsesSpriteJJ)node).SpriteAddress == 0x00000000)
						return;

					uint address = ((IUsesSpriteJJ)node).SpriteAddress;
					LorleRel.Sprites.NormalSpriteDef sprite = LorleRel.Sprites.NormalSpriteDef.GetRecordable(this.spec, address);

					// Both keys are read from the node's current sprite. No match, or an emptied
					// list, leaves the node unchanged.
					if (!groupCountHash.ContainsKey(sprite.TileGroupList.Count) || !groupCountHash[sprite.TileGroupList.Count].ContainsKey(sprite.TileList.Count) || groupCountHash[sprite.TileGroupList.Count][sprite.TileList.Count].Count == 0)
						return;

					int rIndex = rand.Next(0, groupCountHash[sprite.TileGroupList.Count][sprite.TileList.Count].Count - 1);
					((IUsesSpriteJJ)node).SpriteAddress = groupCountHash[sprite.TileGroupList.Count][sprite.TileList.Count][rIndex];
					groupCountHash[sprite.TileGroupList.Count][sprite.TileList.Count].RemoveAt(rIndex);
				}
			});
		}

		#endregion

		/// <summary>
		/// Casts the spec to Game3S and zero-fills 384 bytes at one fixed address. A spec of any
		/// other type throws InvalidCastException.
		/// </summary>
		public void NoMusic()
		{
			((ObreLor.GameData.Game3S)this.spec).Data.FillBlock(0x0678F004, 384, 0x00);
		}

		#region Sprite Analysis

		private void SpriteAnalysis()
		{
		}

		/// <summary>
		/// Estimates the size effect of giving two sprite groups one shared lookup block. It loads
		/// each group's distinct tiles and merges tiles across both groups by hash. It then builds
		/// a 128-entry table from the most frequent 16-bit pairs and encodes the unique tiles with
		/// it. The result is the old total block size paired with the new encoded size.
		/// </summary>
		public Tuple<int, int> SpriteAnalysisMain(int main, int child)
		{
			// MD5 is used here only to group tiles by content.
			System.Security.Cryptography.MD5 algo = System.Security.Cryptography.MD5.Create();
			ObreLor.Sprites.SpriteGroup[] groups = new ObreLor.Sprites.SpriteGroup[2];
			groups[0] = this.spec.SpriteGroups[main];
			groups[1] = this.spec.SpriteGroups[child];

			uint[] lookupAddresses = new uint[2];
			Dictionary<ushort, byte>[] lookupIndexes = new Dictionary<ushort, byte>[2];
			Dictionary<ushort, byte> mergeIndexes = new Dictionary<ushort, byte>();
			List<LorleRel.Sprites.TileDataBlock>[] tileCollections = new List<LorleRel.Sprites.TileDataBlock>[2];
			List<byte[]>[] rawTileCollection = new List<byte[]>[2]; 
			List<LorleRel.Sprites.TileDef>[] tileReferences = new List<LorleRel.Sprites.TileDef>[2];
			HashSet<uint>[] tileDataProcessed = new HashSet<uint>[2];
			int[] oldCompLength = new int[2];
			int[] newCompLength = new int[2];
			int totalOldCompLength = 0;
			int totalNewCompLength = 0;

			for (int i = 0; i < 2; i++)
			{
				ObreLor.Sprites.SpriteGroup group = groups[i];

				// Each group's lookup address is taken from its first sprite, so each group must
				// contain at least one sprite.
				lookupAddresses[i] = group.GetSprite(0).RealLookupAddress;
				tileCollections[i] = new List<LorleRel.Sprites.TileDataBlock>();
				tileReferences[i] = new List<LorleRel.Sprites.TileDef>();
				rawTileCollection[i] = new List<byte[]>();
				tileDataProcessed[i] = new HashSet<uint>();
				oldCompLength[i] = 0;
				newCompLength[i] = 0;

				for (int j = 0; j < group.Count; j++)
				{
					LorleRel.Sprites.NormalSpriteDef spr = group.GetSprite(j);

					for (int k = 0; k < spr.TileList.Count; k++)
					{
						LorleRel.Sprites.TileDef tileDef = spr.TileList[k];
						// Tiles shared by several sprites of one group are loaded once, keyed by
						// source address. The two groups are tracked separately, so a tile can
						// appear once for each group.
						if (!tileDataProcessed[i].Contains(tileDef.RealSource))
						{
							tileDataProcessed[i].Add(tileDef.RealSource);
							byte[] tileData = new byte[tileDef.RealLength];
							// DoCharDMA fills tileData from the tile's source through the group's
							// lookup address. These filled bytes are what gets measured and hashed
							// below.
							LorleRel.Sprites.Sprite.DoCharDMA(this.spec.Data, lookupAddresses[i], tileData.Length, tileData, tileDef.RealSource, 0x00000000, tileDef.RealLength);
							tileCollections[i].Add(LorleRel.Sprites.TileDataBlock.GetRecordable(this.spec, tileDef, 0x00000000));
							rawTileCollection[i].Add(tileData);
						}
					}
				}

				// oldCompLength sums the stored block sizes and newCompLength sums the filled
				// buffer lengths, both per group. Only the old sizes feed the returned total.
				for (int j = 0; j < tileCollections[i].Count; j++)
				{
					oldCompLength[i] += tileCollections[i][j].SizeInBytes;
					newCompLength[i] += rawTileCollection[i][j].Length;
				}

				lookupIndexes[i] = new Dictionary<ushort, byte>();
				// Reads the group's current lookup block bytes and lets GetLookupIndexes fill
				// lookupIndexes[i].
				SpriteCreator.ImageConverter.GetLookupIndexes(LorleRel.Sprites.LookupBlock.GetRecordable(this.spec, lookupAddresses[i]).GetBytes(), ref lookupIndexes[i]);

				totalOldCompLength += oldCompLength[i];
			}

			Dictionary<uint, int> hashCounter = new Dictionary<uint, int>();
			Dictionary<uint, byte[]> hashPatterns = new Dictionary<uint, byte[]>();
			int q = 0;
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < rawTileCollection[i].Count; j++)
				{
					byte[] curTile = rawTileCollection[i][j];
					// The key is the first four digest bytes read as a uint. The first tile with a
					// given key supplies the stored pattern, and later ones only raise its count.
					byte[] hashTile = algo.ComputeHash(curTile);
					uint[] fourBytes = new uint[1];
					Buffer.BlockCopy(hashTile, 0, fourBytes, 0, 4);

					if (!hashCounter.ContainsKey(fourBytes[0]))
					{
						hashCounter[fourBytes[0]] = 0;
						hashPatterns[fourBytes[0]] = curTile;
					}

					hashCounter[fourBytes[0]]++;
					q++;
				}
			}

			Dictionary<ushort, int> byteCounter = new Dictionary<ushort, int>();
			List<byte[]> byteArray = hashPatterns.Values.ToList();
			for (int z = 0; z < byteArray.Count; z++)
			{
				// Counts every overlapping 16-bit window, so a 4-byte tile yields pairs at offsets
				// 0, 1 and 2.
				for (int i = 0; i < byteArray[z].Length - 1; i++)
				{
					ushort[] twoBytes = new ushort[1];
					Buffer.BlockCopy(byteArray[z], i, twoBytes, 0, 2);

					if (!byteCounter.ContainsKey(twoBytes[0]))
						byteCounter[twoBytes[0]] = 0;

					byteCounter[twoBytes[0]]++;
				}
			}

			// Sorts the pairs by descending frequency; OrderByDescending keeps ties in dictionary
			// enumeration order.
			List<KeyValuePair<ushort, int>> orderedList = byteCounter.ToList().OrderByDescending(x => x.Value).ToList();

			byte[] lookupBlock = new byte[0x100];
			// The 128 most frequent pairs fill the 256-byte table at two bytes each and map to
			// index i. At least 128 distinct pairs must exist, or orderedList[i] throws.
			for (int i = 0; i < 0x80; i++)
			{
				// Copying 2 bytes out of a one-element uint array writes the key's low 16 bits in
				// the platform's byte order.
				Buffer.BlockCopy(new uint[] { orderedList[i].Key }, 0, lookupBlock, i * 2, 2);
				mergeIndexes[orderedList[i].Key] = (byte)i;
			}

			List<byte[]> prepareList = new List<byte[]>(); ;
			for (int i = 0; i < byteArray.Count; i++)
			{
				// Each unique pattern is encoded with mergeIndexes. Only the encoded lengths add
				// up to the returned new size.
				byte[] outData = SpriteCreator.ImageConverter.ProduceTile(byteArray[i], mergeIndexes, true);
				prepareList.Add(outData);
				totalNewCompLength += outData.Length;
			}

			return Tuple.Create(totalOldCompLength, totalNewCompLength);
		}

		/// <summary>
		/// Estimates how many bytes would be saved if identical tile data across all sprite groups
		/// were stored once, and shows the total in hex.
		/// </summary>
		public void SpriteAnalysis2()
		{
			System.Security.Cryptography.MD5 algo = System.Security.Cryptography.MD5.Create();
			int numSpriteGroups = this.spec.ParamSprite.NumSpriteGroups;
			Dictionary<uint, List<Tuple<int, int, int>>> hashCounter = new Dictionary<uint, List<Tuple<int, int, int>>>();
			HashSet<uint> tileDataProcessed = new HashSet<uint>();

			for (int i = 0; i < numSpriteGroups; i++)
			{
				ObreLor.Sprites.SpriteGroup group = this.spec.SpriteGroups[i];

				for (int j = 0; j < group.Count; j++)
				{
					LorleRel.Sprites.NormalSpriteDef spr = group.GetSprite(j);

					for (int k = 0; k < spr.TileList.Count; k++)
					{
						LorleRel.Sprites.TileDef tileDef = spr.TileList[k];
						LorleRel.Sprites.TileDataBlock tileData = LorleRel.Sprites.TileDataBlock.GetRecordable(this.spec, tileDef, 0x00000000);
						// Tile blocks are first deduplicated by address, so each stored block is
						// hashed once. Blocks with the same content at different addresses stay
						// separate entries, and those are what the estimate counts.
						if (!tileDataProcessed.Contains(tileData.Address))
						{
							tileDataProcessed.Add(tileData.Address);
							byte[] tileHash = algo.ComputeHash(tileData.GetBytes());
							uint[] tileHashChunk = new uint[1];
							Buffer.BlockCopy(tileHash, 0, tileHashChunk, 0, 4);

							// The bucket key is the first four bytes of the MD5 digest read as a
							// uint.
							uint hashData = tileHashChunk[0];
							if (!hashCounter.ContainsKey(hashData))
								hashCounter[hashData] = new List<Tuple<int, int, int>>();

							// Each entry records (group, sprite, tile index) so the bytes can be
							// reloaded later for a byte-by-byte comparison.
							hashCounter[hashData].Add(new Tuple<int,int,int>(i, j, k));
						}
					}
				}
			}

			// Largest buckets come first. The order does not change the total.
			var sortedHashCounter = hashCounter.OrderByDescending(x => x.Value.Count).ToList();

			List<int> itemsToCheck = new List<int>();
			int biggestSpotantialSavings = 0;

			for (int checkCount = 0; checkCount < sortedHashCounter.Count; checkCount++)
			{
				if (sortedHashCounter[checkCount].Value.Count > 1)
				{
					bool isValid = true;
					int maxCount = sortedHashCounter[checkCount].Value.Count;
					List<byte[]> checkData = new List<byte[]>();
					
					// A bucket counts only when each entry equals the one before it in both length
					// and every byte, which confirms that the shared hash prefix reflects
					// identical content. The first mismatch stops the bucket.
					for (int innerCheckCount = 0; innerCheckCount < maxCount && isValid; innerCheckCount++)
					{
						Tuple<int, int, int> curTupleRef = sortedHashCounter[checkCount].Value[innerCheckCount];
						checkData.Add(LorleRel.Sprites.TileDataBlock.GetRecordable(this.spec, this.spec.SpriteGroups[curTupleRef.Item1].GetSprite(curTupleRef.Item2).TileList[curTupleRef.Item3], 0x00000000).GetBytes());

						if (innerCheckCount > 0)
						{
							byte[] curByte = checkData[innerCheckCount - 1];
							byte[] checkByte = checkData[innerCheckCount];
							if (curByte.Length != checkByte.Length)
								isValid = false;

							for (int inner2CheckCount = 0; inner2CheckCount < curByte.Length && isValid; inner2CheckCount++)
							{
								if (curByte[inner2CheckCount] != checkByte[inner2CheckCount])
									isValid = false;
							}
						}
					}

					if (isValid)
					{
						itemsToCheck.Add(checkCount);
						int tileSetSize = checkData[0].Length;
						// The saving is one block size for each duplicate beyond the first. For
						// example, 3 identical 0x40-byte tiles save 0x80 bytes.
						biggestSpotantialSavings += tileSetSize * (maxCount - 1);
					}
				}
			}

			// The total is shown as eight hex digits, so 0x80 appears as 00000080.
			System.Windows.Forms.MessageBox.Show(string.Format("Potential Savings: {0:X8}", biggestSpotantialSavings));
		}

		#endregion

		#region SpriteGroup 17 / 36 / 11 Methods

		/// <summary>
		/// Removes every sprite of every sprite group except groups 0x01 and 0x11, passing each
		/// group's record addresses to RemoveSprite.
		/// </summary>
		public void ClearAllSprites()
		{
			for (int i = 0; i < this.spec.SpriteGroups.Count; i++)
			{
				switch (i)
				{
					// A continue inside the switch moves straight to the next group.
					case 0x01: continue;
					case 0x11: continue;
				}

				uint[] pointers = this.spec.SpriteGroups[i].RecordableList.GetAddressList();
				LorleRel.Sprites.SpriteHandler.RemoveSprite(this.spec, pointers, true);
			}
		}

		/// <summary>
		/// Lists each user-space record space with its start, end, free space, and gap since the
		/// previous space's end, and writes that listing to a text file. It then writes a fixed
		/// 51-byte block into the game data at a fixed address.
		/// </summary>
		public void GetSizes()
		{
			LorleRel.Records.RecordSpaceGroup grp = this.spec.RecordMaster.UserSpace;
			List<Tuple<int, uint, uint, uint, uint>> loc = new List<Tuple<int, uint, uint, uint, uint>>();

			uint prevEnd = 0;
			for (int i = 0; i < grp.SpaceList.Count; i++)
			{
				RecordSpace curSpace = grp.SpaceList[i];
				uint start = curSpace.Start;
				uint end = curSpace.End;
				uint gap = 0;

				// No gap is recorded for the first space, where prevEnd is 0, or for a space that
				// touches or overlaps the previous one. For example, a previous end of 0x1000 and
				// a start of 0x1200 give a gap of 0x200.
				if (prevEnd != 0 && prevEnd < start)
					gap = start - prevEnd;

				// Item1 is set to 1 for every entry, which selects the detailed line format below.
				loc.Add(new Tuple<int, uint, uint, uint, uint>(1, start, end, (uint)curSpace.FreeSpace ,gap));
				prevEnd = end;
			}

			string gotSpace = "";
			for (int i = 0; i < loc.Count; i++)
			{
				if (loc[i].Item1 == 0)
					gotSpace += string.Format("Unknown Start: \t{0:X8}\tUnknown End: {1:X8}\n", loc[i].Item2, loc[i].Item3);
				else
					gotSpace += string.Format("Start: \t{0:X8}\tEnd: {1:X8}\tFreeSpace: {2:X8}\tGap: {3:X8}\n", loc[i].Item2, loc[i].Item3, loc[i].Item4, loc[i].Item5);
			}

			// Pairs each nonzero gap with the end of the preceding space. Using i - 1 is safe
			// because the first entry's gap is always 0.
			List<Tuple<uint, int>> gaps = new List<Tuple<uint, int>>();
			for (int i = 0; i < loc.Count; i++)
			{
				if (loc[i].Item1 == 1)
				{
					Tuple<int, uint, uint, uint, uint> curEntry = loc[i];
					if (curEntry.Item5 != 0)
						gaps.Add(new Tuple<uint, int>(loc[i - 1].Item3, (int)curEntry.Item5));
				}
			}

			// Writes the listing to a fixed absolute path, replacing any earlier output.
			System.IO.File.WriteAllText(@"C:\SF3\output.txt", gotSpace);

			byte[] foundStuff = new byte[]
			{
				0x4A, 0x41, 0x43, 0x4B, 0x45, 0x54, 0x20, 0x44, 0x49, 0x4F, 0x20, 0x54, 0x45, 0x53, 0x54,
				0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20,
				0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20,
				0x20, 0x20, 0x20, 0x20, 0x20, 0x33
			};

			// Bytes are written one at a time to consecutive addresses starting at the fixed base.
			for (int i = 0; i < foundStuff.Length; i++)
				this.spec.Data.Set8(0x061C9C00 + (uint)i, foundStuff[i]);
		}

		/// <summary>
		/// Sorts all records by address and records every pair in which a record overlaps a later
		/// one. The pairs are written to a text file.
		/// </summary>
		private void CheckIntercepts()
		{
			LorleRel.Records.Recordable[] collection = this.spec.MasterList.GetAll();
			collection = collection.ToList().OrderBy(x => x.Address).ToArray();
			List<Tuple<uint, uint>> inters = new List<Tuple<uint, uint>>();

			for (int i = 0; i < collection.Length; i++)
			{
				LorleRel.Records.Recordable cur = collection[i];
				// j starts at i and skips i itself, so each pair is tested once, in address order.
				for (int j = i; j < collection.Length; j++)
				{
					if (i != j)
					{
						LorleRel.Records.Recordable next = collection[j];
						uint curStart = cur.Address;
						// With the array sorted, cur starts at or before next. The records overlap
						// when cur's last byte reaches next's start. For example, cur at 0x100
						// with size 0x10 overlaps next at 0x108. At 0x110, 0x10F < 0x110, so the
						// inner loop breaks.
						if (curStart <= next.Address + next.SizeInBytes - 1)
						{
							if (curStart + cur.SizeInBytes - 1 < next.Address)
								break;

							inters.Add(new Tuple<uint, uint>(cur.Address, next.Address));
						}
					}
				}
			}

			string gotSpace = "";
			for (int i = 0; i < inters.Count; i++)
				gotSpace += string.Format("First Record: \t{0:X8}\tSecond Record: {1:X8}\n", inters[i].Item1, inters[i].Item2);


			System.IO.File.WriteAllText(@"C:\SF3\output2.txt", gotSpace);

			System.GC.Collect();
		}

		/// <summary>
		/// Looks up the records at three fixed addresses and collects them in a local list.
		/// </summary>
		private void DoStuff()
		{
			uint[] items = new uint[]
			{
				0x00FFF400, 0x00FFF438, 0x00FFF4F4
			};

			List<LorleRel.Records.Recordable> records = new List<Recordable>();
			for (int i = 0; i < items.Length; i++)
				records.Add(this.spec.MasterList.GetRecordable(items[i]));

		}

		/// <summary>
		/// Marks every lookup index named by the first 0x42 redirect bytes. For each index below
		/// 0x42 that no redirect names, it follows the lookup address table two levels deep. It
		/// writes each value found, together with a derived value, to a text file.
		/// </summary>
		private void GetUnknownLookups()
		{
			int VariantNumbers = 0x0042;
			int TotalLookups = 0x0055;
			List<bool> knownLookup = new List<bool>();
			for (int i = 0; i < TotalLookups; i++)
			{
				knownLookup.Add(false);
			}

			for (int i = VariantNumbers - 1; i >= 0; i--)
			{
				// Each redirect byte is an index into knownLookup, so a byte value of 0x55 or more
				// would be out of range.
				int index = (int)this.spec.Data.Get8(this.spec.ParamSprite.LookupBlockPtrRedir, i);
				knownLookup[index] = true;
			}

			List<uint> unknownItems = new List<uint>();

			for (int i = 0; i < VariantNumbers; i++)
			{
				if (!knownLookup[i])
				{
					// Reads the 32-bit table entry for index i, then the 32-bit value stored at
					// the address that entry holds.
					unknownItems.Add(this.spec.Data.Get32(this.spec.Data.Get32(this.spec.ParamSprite.LookupAddresses, 4 * i), 0));
				}
			}

			string finalDisplay = "";
			for (int i = 0; i < unknownItems.Count; i++)
				finalDisplay += string.Format("Lookup:{0:X8}\tGame:{1:X8}\n", (unknownItems[i] << 1) - 0x00400000, unknownItems[i]);

			System.IO.File.WriteAllText(@"C:\SF3\output3.txt", finalDisplay);
		}

		private void CheckTileIntercept()
		{
			ObreLor.Sprites.SpriteGroup group = this.spec.SpriteGroups[0];
		}

		/// <summary>
		/// Removes all sprites of groups 0 through 0x41 using the same call as ClearAllSprites, so
		/// at least 0x42 groups must exist.
		/// </summary>
		private void CheckRomPointers()
		{
			for (int i = 0; i < 0x42; i++)
			{
				uint[] pointers = this.spec.SpriteGroups[i].RecordableList.GetAddressList();
				LorleRel.Sprites.SpriteHandler.RemoveSprite(this.spec, pointers, true);
			}
		}

		/// <summary>
		/// For groups from 0x42 upward, checks each tile's source address against the existing
		/// records. Every tile that falls inside a record is written to a text file.
		/// </summary>
		private void CheckIntercepts2()
		{
			List<Tuple<int, uint, uint>> records = new List<Tuple<int, uint, uint>>();
			for (int i = 0x42; i < this.spec.SpriteGroups.Count; i++)
			{
				ObreLor.Sprites.SpriteGroup group = this.spec.SpriteGroups[i];
				for (int j = 0; j < group.Count; j++)
				{
					LorleRel.Sprites.NormalSpriteDef spr = group.GetSprite(j);
					for (int k = 0; k < spr.TileList.Count; k++)
					{
						LorleRel.Sprites.TileDef tile = spr.TileList[k];
						// Tests a one-byte range at the tile's source address. A non-null result
						// is the record that contains it.
						LorleRel.Records.Recordable match = this.spec.MasterList.InsersectsWith(tile.RealSource, 1, tile.RealSource);
						if (match != null)
						{
							Tuple<int, uint, uint> failList = new Tuple<int, uint, uint>(j, tile.RealSource, match.Address);
							records.Add(failList);
						}
					}
				}
			}

			string finalDisplay = "";
			for (int i = 0; i < records.Count; i++)
				finalDisplay += string.Format("GroupNum:{0:X8}\tRealSource:{1:X8}\tRecordable:{2:X8}\n", records[i].Item1, records[i].Item2, records[i].Item3);

			System.IO.File.WriteAllText(@"C:\SF3\output5.txt", finalDisplay);
		}

		/// <summary>
		/// Overwrites 0x00680000 bytes starting at 0x00800000 with random 32-bit words, one per
		/// four bytes. The last write lands just before 0x00E80000.
		/// </summary>
		private void ScrambleRange()
		{
			Random rand = new Random();
			uint start = 0x00800000;
			uint length = 0x00680000;
			for (uint i = start; i < start + length; i += 4)
			{
				this.spec.Data.Set32(i, (uint)rand.Next());
			}
		}

		/// <summary>
		/// Runs SpriteAnalysisMain on every unordered pair of sprite groups with i &lt; j, so n
		/// groups give n*(n-1)/2 analyses. It then shows the sizes and also saves them to a file.
		/// </summary>
		public void CalculateAllGroups()
		{
			string returnString = "";
			for (int i = 0; i < this.spec.SpriteGroups.Count; i++)
			{
				for (int j = i + 1; j < this.spec.SpriteGroups.Count; j++)
				{
					Tuple<int, int> data = this.SpriteAnalysisMain(i, j);
					returnString += string.Format("{2} and {3}: OldCompressedSize: {0}\tNewCompressedSize: {1}\r\nGet", data.Item1, data.Item2, i, j);
				}
			}

			System.Windows.Forms.MessageBox.Show(returnString);
			System.IO.File.WriteAllText(@"C:\SF3\output10.txt", returnString);
		}

		/// <summary>
		/// Builds the same space list as GetSizes, then emits AddUnusedUser lines for the gaps of
		/// about the last twelfth of the spaces. Each line spans from the previous space's end to
		/// that end plus the gap.
		/// </summary>
		public void GetFreeSpaces()
		{
			LorleRel.Records.RecordSpaceGroup grp = this.spec.RecordMaster.UserSpace;
			List<Tuple<int, uint, uint, uint, uint>> loc = new List<Tuple<int, uint, uint, uint, uint>>();

			uint prevEnd = 0;
			for (int i = 0; i < grp.SpaceList.Count; i++)
			{
				RecordSpace curSpace = grp.SpaceList[i];
				uint start = curSpace.Start;
				uint end = curSpace.End;
				uint gap = 0;

				if (prevEnd != 0 && prevEnd < start)
					gap = start - prevEnd;

				loc.Add(new Tuple<int, uint, uint, uint, uint>(1, start, end, (uint)curSpace.FreeSpace, gap));
				prevEnd = end;
			}

			string gotSpace = "";
			for (int i = 1; i < loc.Count; i++)
			{
				// With 24 entries, loc.Count/12 is 2, so only i = 23 passes (23 > 22). With fewer
				// than 12 entries the threshold equals Count and nothing passes. An entry with a
				// zero gap still produces a line whose two addresses are equal.
				if (i > loc.Count - (loc.Count / 12))
					gotSpace += string.Format("paramRecord.AddUnusedUser(0x{0:X8},0x{1:X8});\r\n", loc[i - 1].Item3, loc[i - 1].Item3 + loc[i].Item5); 
			}

			System.IO.File.WriteAllText(@"C:\SF3\output6.txt", gotSpace);
		}
		
		/// <summary>
		/// Fills the unallocated tail of each user-space record space with the RepeatSimpleCodeOne
		/// byte. The tail runs from where the next record would start up to End.
		/// </summary>
		private void ClearFreeSpace()
		{
			for (int i = 0; i < this.spec.RecordMaster.UserSpace.SpaceList.Count; i++)
			{
				RecordSpace cur = this.spec.RecordMaster.UserSpace.SpaceList[i];

				uint curStart = cur.GetNewRecordStart();
				// For example, a next record start of 0x1000 and an End of 0x1400 fill 0x400
				// bytes. The uint difference is cast to int for FillBlock.
				int length = (int)(cur.End - curStart);

				this.spec.Data.FillBlock(curStart, length, (byte)ExpandedByteCode.RepeatSimpleCodeOne);
			}
		}

		/// <summary>
		/// Merges three fixed pairs of sprite groups. Each pair ends up sharing one newly written
		/// lookup block.
		/// </summary>
		private void MergeGroups()
		{
			this.MergeGroupsAction(1, 17);
			this.MergeGroupsAction(4, 29);
			this.MergeGroupsAction(28, 41);
		}

		/// <summary>
		/// Rebuilds two sprite groups around one shared lookup block. It loads every distinct tile
		/// of both groups, counts 16-bit pairs across them and keeps the 128 most frequent as the
		/// new table. Each tile is re-encoded with that table, fresh user-space records are
		/// allocated for the table and each tile, and sprites and tile definitions are repointed to
		/// them. Tile bytes are read before ClearData and DisassociateBlock are called on the old
		/// data.
		/// </summary>
		private void MergeGroupsAction(int main, int child)
		{
			ObreLor.Sprites.SpriteGroup[] groups = new ObreLor.Sprites.SpriteGroup[2];
			groups[0] = this.spec.SpriteGroups[main];
			groups[1] = this.spec.SpriteGroups[child];

			uint[] lookupAddresses = new uint[2];
			Dictionary<ushort, byte> mergeIndexes = new Dictionary<ushort, byte>();
			Dictionary<uint, LorleRel.Sprites.TileDataBlock> tileLoadIndexed = new Dictionary<uint, LorleRel.Sprites.TileDataBlock>();
			Dictionary<uint, byte[]> rawTileCollection = new Dictionary<uint, byte[]>();
			Dictionary<uint, List<LorleRel.Sprites.TileDef>> tileReferences = new Dictionary<uint, List<LorleRel.Sprites.TileDef>>();
			int[] oldCompLength = new int[2];
			int[] newCompLength = new int[2];

			// Each group's current lookup address comes from its first sprite and is used to read
			// that group's tiles.
			lookupAddresses[0] = groups[0].GetSprite(0).RealLookupAddress;
			lookupAddresses[1] = groups[1].GetSprite(0).RealLookupAddress;
			List<LorleRel.Sprites.NormalSpriteDef> sprList = new List<LorleRel.Sprites.NormalSpriteDef>();

			for (int i = 0; i < 2; i++)
			{
				ObreLor.Sprites.SpriteGroup group = groups[i];

				oldCompLength[i] = 0;
				newCompLength[i] = 0;

				for (int j = 0; j < group.Count; j++)
				{
					LorleRel.Sprites.NormalSpriteDef spr = group.GetSprite(j);
					sprList.Add(spr);

					for (int k = 0; k < spr.TileList.Count; k++)
					{
						LorleRel.Sprites.TileDef tileDef = spr.TileList[k];
						uint tileKey = tileDef.RealSource;
						// A tile shared by sprites in either group is loaded once, keyed by source
						// address. Every TileDef that uses it is still added to tileReferences, so
						// all of them can be repointed later.
						if (!tileLoadIndexed.ContainsKey(tileKey))
						{
							byte[] tileData = new byte[tileDef.RealLength];
							// The tile is read through the lookup of the group in which it was
							// first met.
							LorleRel.Sprites.Sprite.DoCharDMA(this.spec.Data, lookupAddresses[i], (int)tileDef.RealLength, tileData, tileDef.RealSource, 0x00000000, tileDef.RealLength);
							tileLoadIndexed[tileKey] = LorleRel.Sprites.TileDataBlock.GetRecordable(this.spec, tileDef, 0x00000000);
							tileReferences[tileKey] = new List<LorleRel.Sprites.TileDef>();
							// Stores ProduceTile's output with no index table. Those bytes are
							// what gets counted below and encoded later.
							rawTileCollection[tileKey] = SpriteCreator.ImageConverter.ProduceTile(tileData, null, false);
						}
						tileReferences[tileKey].Add(tileDef);
					}
				}
			}

			Dictionary<ushort, int> byteCounter = new Dictionary<ushort, int>();
			uint[] uniqueTileAddresses = rawTileCollection.Keys.ToArray();
			for (int j = 0; j < uniqueTileAddresses.Length; j++)
			{
				for (int i = 0; i < rawTileCollection[uniqueTileAddresses[j]].Length - 1; i++)
				{
					ushort[] twoBytes = new ushort[1];
					Buffer.BlockCopy(rawTileCollection[uniqueTileAddresses[j]], i, twoBytes, 0, 2);
					// Each window passes through Rotate16 before it is counted. The table entries
					// written below apply Rotate16 again.
					twoBytes[0] = LorleRel.GameData.RomData.Rotate16(twoBytes[0]);

					if (!byteCounter.ContainsKey(twoBytes[0]))
						byteCounter[twoBytes[0]] = 0;

					byteCounter[twoBytes[0]]++;
				}
			}

			List<KeyValuePair<ushort, int>> orderedList = byteCounter.ToList().OrderByDescending(x => x.Value).ToList();

			byte[] lookupBlock = new byte[0x100];
			// Takes the top 128 pairs. mergeIndexes maps the counted value to its slot, while
			// lookupBlock stores that value after another Rotate16. Fewer than 128 distinct pairs
			// makes orderedList[i] throw.
			for (int i = 0; i < 0x80; i++)
			{
				ushort key = orderedList[i].Key;
				key = LorleRel.GameData.RomData.Rotate16(key);
				Buffer.BlockCopy(new uint[] { key }, 0, lookupBlock, i * 2, 2);
				mergeIndexes[orderedList[i].Key] = (byte)i;
			}

			for (int j = 0; j < uniqueTileAddresses.Length; j++)
			{
				uint curTileAddress = uniqueTileAddresses[j];
				List<byte> byteArray = rawTileCollection[curTileAddress].ToList();
				// CompleteData encodes the byte list in place with mergeIndexes, RoundBytes then
				// adjusts it, and the result replaces the stored tile bytes.
				SpriteCreator.ImageConverter.CompleteData(ref byteArray, mergeIndexes);
				SpriteCreator.ImageConverter.RoundBytes(ref byteArray);
				rawTileCollection[curTileAddress] = byteArray.ToArray();
				// Each TileDef that referenced this tile has its data cleared before the new
				// blocks are assigned further down.
				for (int k = 0; k < tileReferences[curTileAddress].Count; k++)
					tileReferences[curTileAddress][k].ClearData();
			}

			// Every observer of both old lookup records disassociates from its block before the
			// space is consolidated.
			Array.ForEach(lookupAddresses, x => this.spec.MasterList.GetRecordable(x).Observers.ForEach(y => y.DisassociateBlock(false)));
			this.spec.RecordMaster.UserSpace.ConsolidateEachSpace();
			this.spec.RecordMaster.UserSpace.ConsolidateGroup();
			// The 0x100-byte table is placed only after both consolidation calls, in a space
			// chosen by GetSpaceFromFreeSize for that size.
			LorleRel.Records.RecordSpace newSpace = this.spec.RecordMaster.UserSpace.GetSpaceFromFreeSize(0x100);
			
			uint newAddress = newSpace.GetNewRecordStart();
			// The record is created at the space's next record start and added to that space. The
			// 256 table bytes are then written there.
			LorleRel.Records.Record newRecord = this.spec.RecordMaster.CreateRecord(newAddress, 0x100);
			newSpace.AddRecord(newRecord);

			this.spec.Data.SetBlock(newAddress, lookupBlock);
			LorleRel.Sprites.LookupBlock lk = LorleRel.Sprites.LookupBlock.GetRecordable(this.spec, newAddress);
			// Every sprite of both groups is pointed at the new lookup, reloaded with it and
			// queued for update. Both groups are then switched to the same LookupBlock.
			sprList.ForEach(x => x.SetLookupFromReal(newAddress));
			sprList.ForEach(x => LorleRel.Sprites.SpriteDefHelper.LoadLookupBlock(this.spec, x, true));
			sprList.ForEach(x => LorleRel.Sprites.SpriteDefHelper.PendUpdate(this.spec, x));
			groups[0].ChangeLookupBlock(lk, true);
			groups[1].ChangeLookupBlock(lk, true);


			for (int j = 0; j < uniqueTileAddresses.Length; j++)
			{
				uint curTileAddress = uniqueTileAddresses[j];
				byte[] curTileData = rawTileCollection[curTileAddress];

				// Each re-encoded tile gets its own record sized to its new length. Every TileDef
				// that referenced the old source address is switched to the new block.
				LorleRel.Records.RecordSpace newSpace2 = this.spec.RecordMaster.UserSpace.GetSpaceFromFreeSize(curTileData.Length);
				uint newAddress2 = newSpace2.GetNewRecordStart();
				LorleRel.Records.Record newRecord2 = this.spec.RecordMaster.CreateRecord(newAddress2, curTileData.Length);
				newSpace2.AddRecord(newRecord2);
				
				this.spec.Data.SetBlock(newAddress2, curTileData);
				LorleRel.Sprites.TileDataBlock newTileDataBlock = LorleRel.Sprites.TileDataBlock.GetRecordable(this.spec, newAddress2, curTileData.Length);
				for (int k = 0; k < tileReferences[curTileAddress].Count; k++)
					tileReferences[curTileAddress][k].ChangeBlock(newTileDataBlock);
			}

			// Consolidates again once all new records exist, then signals OperationComplete for
			// the spec.
			this.spec.RecordMaster.UserSpace.ConsolidateEachSpace();
			this.spec.RecordMaster.UserSpace.ConsolidateGroup();
			LorleRel.Records.RecordSpaceGroup.OperationComplete(this.spec);
		}

		#region Export Offsets for Github Readme
		/// <summary>
		/// Writes a bracketed list to a text file, pairing each sprite group's address with a
		/// display name. Each line looks like [0x00123456, "Name"], and every line but the last
		/// ends with a comma.
		/// </summary>
		private void ExportGroupOffsets()
		{
			string returnData = "[\r\n";

			// Names are matched to groups by index, so the 66 entries must cover every sprite
			// group. A 67th group would throw IndexOutOfRangeException.
			string[] groupNames = new string[] {
				 "Jotaro", "Kakyoin", "Avdol", "Polnareff",
				 "Old Joseph", "Iggy", "Alessi", "Chaka",
				 "Devo", "N'Doul", "Midler", "DIO",
				 "Vanilla Ice", "Shadow Dio", "Young Joseph", "Hol Horse",
				 "Boss Ice", "New Kakyoin", "Anubis Polnareff", "Petshop",
				 "Gray Fly", "Mariah", "Hol Horse + Boingo", "Rubber Soul",
				 "Khan", "Star Platinum", "Hierophant Green", "Magicians Red",
				 "Silver Chariot", "Old Joseph 2", "The Fool", "Sethan",
				 "Chaka 2", "Ebony Devil", "Geb", "High Priestess",
				 "The World", "Cream", "Death 13", "The World (Shadow)",
				 "Cream 2", "Anubis Silver Chariot", "Lockup", "Health Room",
				 "Airplane", "Hotel Justice 1", "Hotel Justice 2", "Amusement Park",
				 "Small/Joseph Island", "Desert 1", "Ruins 1", "Sewer 1",
				 "Inside House 1", "Coffin Room 1", "Clock Tower 1", "Effects 1",
				 "Text/Super BGs", "Various Assets", "Story Assets 1", "Select Assets",
				 "Text/CSS Arrows", "Map Assets", "Story Assets 2", "Story Assets 3",
				 "Opening Cutscene", "VS Background"
			};

			// The conditional picks the line ending, so only the last group's line omits the
			// trailing comma.
			for (int i = 0; i < this.spec.SpriteGroups.Count; i++)
				returnData += string.Format("\t[0x{0:X8}, \"{1}\"]" + (i == this.spec.SpriteGroups.Count - 1 ? "\r\n" : ",\r\n"), this.spec.SpriteGroups[i].Address, groupNames[i]);

			returnData += "]";

			System.IO.File.WriteAllText(@"C:\SF3\output11.txt", returnData);
		}
		#endregion

		#endregion

		#region Region: Boilerplate C#

		/// <summary>
		/// InitializeComponent never assigns this field, so it stays null and Dispose skips
		/// disposing it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnExecute;
		/// <summary>
		/// InitializeComponent sets DropDownList style, so the user cannot type a value and the
		/// selection always names a methodList entry.
		/// </summary>
		private System.Windows.Forms.ComboBox cbDebugOption;

		/// <summary>Clean up any resources being used.</summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only a managed dispose releases components; base.Dispose runs in both cases.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnExecute = new System.Windows.Forms.Button();
			this.cbDebugOption = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnExecute);
			this.groupBox1.Controls.Add(this.cbDebugOption);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(244, 86);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Debug Option";
			// 
			// btnExecute
			// 
			this.btnExecute.Location = new System.Drawing.Point(155, 46);
			this.btnExecute.Name = "btnExecute";
			this.btnExecute.Size = new System.Drawing.Size(75, 23);
			this.btnExecute.TabIndex = 1;
			this.btnExecute.Text = "Execute";
			this.btnExecute.UseVisualStyleBackColor = true;
			this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
			// 
			// cbDebugOption
			// 
			this.cbDebugOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDebugOption.FormattingEnabled = true;
			this.cbDebugOption.Location = new System.Drawing.Point(6, 19);
			this.cbDebugOption.Name = "cbDebugOption";
			this.cbDebugOption.Size = new System.Drawing.Size(224, 21);
			this.cbDebugOption.TabIndex = 0;
			// 
			// FormDebugging
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(266, 106);
			this.Controls.Add(this.groupBox1);
			this.Name = "FormDebugging";
			this.Text = "Debugging";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}
}
