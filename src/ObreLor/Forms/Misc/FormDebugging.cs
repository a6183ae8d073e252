/*
 * Hosts a developer form whose constructor registers named parameterless routines, mirrors their
 * names into a drop-down, and runs the selected routine when Execute is clicked. The routines read
 * and rewrite the game data held in the GameSpec passed to the constructor. They report
 * record-space sizes, merge sprite groups onto one shared lookup block, clear free space or
 * sprites, export group addresses, shuffle sprite pointers between buckets of matching shape, scan
 * for overlapping records and rewrite sound effects. Several write text or binary output files.
 * Many cast the spec to a concrete game class, so they throw InvalidCastException when given
 * another game type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ObreLor.Sound;
using ObreLor.Sprites;
using ObreLor.UnitData;
using ObreLor.User;
using ObreLor.Records;
using ObreLor.GameData;
using ObreLor.GameRom;
using SpriteCreator;
using System.Security.Cryptography;
using System.IO;
using TileDef = ObreLor.Sprites.TileDef;
using TileDataBlock = ObreLor.Sprites.TileDataBlock;

namespace ObreLor.Forms.Misc
{
	public partial class FormDebugging : Form
	{
		/// <summary>
		/// Each entry pairs the label shown in cbDebugOption with the routine Execute runs. An
		/// entry's list index must equal its combo-box item index, which holds because the
		/// constructor adds the items in list order.
		/// </summary>
		List<Tuple<string,Action>> methodList = null;
		/// <summary>
		/// Collects one line per UpdateAssertionMessage call. The guide-data tests reset it to
		/// empty before adding their checks, and ShowResult displays whatever it holds.
		/// </summary>
		string resultMessage = "";
		/// <summary>
		/// Game data that every routine reads and writes. The sprite and action routines cast it to
		/// GameJJBA or a unit class, and NoMusic casts it to Game3S.
		/// </summary>
		GameSpec spec = null;

		public FormDebugging(GameSpec spec)
		{
			// InitializeComponent must run first, because the loop below fills cbDebugOption and
			// the empty-list branch toggles btnExecute, and both controls are created there.
			InitializeComponent();

			// Index selected at startup. It is only applied when the list has at least one entry,
			// so it never indexes an empty drop-down.
			int defaultOption = 0;

			this.spec = spec;

			this.methodList = new List<Tuple<string, Action>>();

			// Only routines registered here can be picked from the drop-down. A new routine is
			// added as one more tuple, and its position sets its place in the list.
			this.methodList.Add(new Tuple<string, Action>("GetSizes", this.GetSizes));
			this.methodList.Add(new Tuple<string, Action>("MergeGroups", this.MergeGroups));
			this.methodList.Add(new Tuple<string, Action>("ClearFreeSpace", this.ClearFreeSpace));
			this.methodList.Add(new Tuple<string, Action>("ClearAllSprites", this.ClearAllSprites));
			this.methodList.Add(new Tuple<string, Action>("ExportGroupOffsets", this.ExportGroupOffsets));
			this.methodList.Add(new Tuple<string, Action>("CRamTest",this.CRamTest));

			for (int i = 0; i < this.methodList.Count; i++)
			{
				this.cbDebugOption.Items.Add(this.methodList[i].Item1);
			}

			// With nothing registered, both controls are disabled, so btnExecute_Click can never
			// index the list with SelectedIndex -1.
			if (this.methodList.Count == 0)
			{
				this.cbDebugOption.Enabled = false;
				this.btnExecute.Enabled = false;
			}
			else
			{
				// Setting SelectedIndex here means btnExecute_Click always sees a valid index. The
				// drop-down uses DropDownList style, so the user can only pick an existing item.
				this.cbDebugOption.SelectedIndex = defaultOption;
			}
		}

		private void ShowResult()
		{
			MessageBox.Show(this.resultMessage);
		}

		private void UpdateAssertionMessage(string message, bool condition)
		{
			// Appends one line of the form "message: SUCCESS" or "message: FAIL" plus
			// Environment.NewLine. For example, ("Force motions loaded?", true) adds "Force
			// motions loaded?: SUCCESS".
			resultMessage += "" + message + ": " + (condition ? "SUCCESS" : "FAIL") + Environment.NewLine;
		}

		private void RunSoundUnitTest()
		{
			SoundUnitTest sut = new SoundUnitTest(null, null);
			sut.Run();
		}

		/// <summary>
		/// Collects the Count of every distinct action address across all units and nested actions.
		/// It then writes a C# source file that hard-codes those pairs in BaseActionLengthsJJBA, a
		/// subclass of BaseActionLengths whose constructor fills ActionLengths. Every unit must be
		/// a UnitJJ, or the cast throws.
		/// </summary>
		private void GetJJBABaseActionLengths()
		{
			StringBuilder source = new StringBuilder();
			Dictionary<uint, int> actionLengths = new Dictionary<uint, int>();

			for (int i = 0; i < this.spec.UnitSet.Count; i++)
			{
				UnitJJ uJJ = (UnitJJ)this.spec.UnitSet[i];
				ActionType[] aTypes = uJJ.ActionGroups.Keys.ToArray();
				for (int j = 0; j < aTypes.Length; j++)
				{
					ActionGroup ag = uJJ.ActionGroups[aTypes[j]];
					for (int k = 0; k < ag.Count; k++)
					{
						UnitAction a = ag.GetAction(k);
						if (a == null)
						{
							continue;
						}
						// Several units or groups may reach the same action address. That is
						// accepted only when every visit reports the same Count; a mismatch aborts
						// the whole export with an exception before any file is written.
						if (actionLengths.ContainsKey(a.Address) && actionLengths[a.Address] != a.Count)
						{
							throw new Exception("Unspecified Error");
						}
						actionLengths[a.Address] = a.Count;
					}
					// Nested actions are gathered inside the action-type loop, so they are visited
					// once per action type. Storing the same address and count again leaves the
					// dictionary unchanged.
					for (int k = 0; k < uJJ.NestedActionPtrs.Length; k++)
					{
						UnitAction a = (UnitAction)uJJ.NestedActions.GetMap(k);
						if (a == null)
						{
							continue;
						}
						if (actionLengths.ContainsKey(a.Address) && actionLengths[a.Address] != a.Count)
						{
							throw new Exception("Unspecified Error");
						}
						actionLengths[a.Address] = a.Count;
					}
				}
			}

			// Keys come out in dictionary enumeration order, not sorted by address, and the
			// generated array follows that order.
			uint[] aAddresses = actionLengths.Keys.ToArray();

			source.AppendLine("using System.Collections.Generic;");
			source.AppendLine("using System.Linq;");
			source.AppendLine("using System.Text;");
			source.AppendLine("");
			source.AppendLine("using ObreLor.User;");
			source.AppendLine("using ObreLor.UnitData;");
			source.AppendLine("");
			source.AppendLine("namespace ObreLor.User");
			source.AppendLine("{");
			source.AppendLine("\tpublic class BaseActionLengthsJJBA : BaseActionLengths");
			source.AppendLine("\t{");
			source.AppendLine("\t\tpublic BaseActionLengthsJJBA()");
			source.AppendLine("\t\t{");
			source.AppendLine("\t\t\tActionLengths = new ActionLengthRef []");
			source.AppendLine("\t\t\t{");
			for (int i = 0; i < aAddresses.Length; i++)
			{
				// The address is printed as eight hex digits and the count as four. Address
				// 0x00012340 with count 5 becomes "new ActionLengthRef(0x00012340, 0x0005),". C#
				// array initializers accept the trailing comma after the last entry.
				source.AppendLine(String.Format("\t\t\t\tnew ActionLengthRef(0x{0:X8}, 0x{1:X4}),", aAddresses[i], actionLengths[aAddresses[i]]));
			}
			source.AppendLine("\t\t\t};");
			source.AppendLine("\t\t}");
			source.AppendLine("\t}");
			source.AppendLine("}");

			// The file is created in the process working directory and overwrites any existing
			// file with that name.
			var sr = File.CreateText("BaseActionLengthsJJBA.cs");
			sr.Write(source);
			sr.Close();
		}

		/// <summary>
		/// Overwrites the data bytes of every action node of every unit with the fill value 174. It
		/// covers each action type index up to the length of that unit's ActionAddresses row, and
		/// then the unit's nested actions.
		/// </summary>
		private void TestClearAllActions()
		{
			for (int i = 0; i < this.spec.UnitSpec.TotalUnitCount; i++)
			{
				for (int j = 0; j < ((UnitSpecJJBA)this.spec.UnitSpec).ActionAddresses[i].Length; j++)
				{
					// The action type is cast from the loop index j. This only reaches the
					// intended groups if ActionType values 0 to Length-1 line up with the entries
					// of ActionAddresses.
					ActionGroupJJ ag = (ActionGroupJJ) (this.spec.UnitSet[i].ActionGroups[(ActionType)j]);
					for (int k = 0; k < ag.Count; k++)
					{
						this.ClearAction((UnitActionJJ) ag.GetAction(k));
					}
				}
				// Units without nested action pointers skip the nested pass entirely.
				if (((UnitJJ)this.spec.UnitSet[i]).NestedActionPtrs != null)
				{
					for (int j = 0; j < ((UnitJJ)this.spec.UnitSet[i]).NestedActions.MapCount; j++)
					{
						this.ClearAction((UnitActionJJ)this.spec.UnitSet[i].GetNestedAction(j));
					}
				}
			}
		}

		private void ClearAction(UnitActionJJ actionJJ)
		{
			// Null actions return at once, so callers can pass empty action slots straight
			// through.
			if(actionJJ ==null)
			{
				return;
			}
			for (int k = 0; k < actionJJ.Count; k++)
			{
				// Each data node's full range, from Address for SizeInBytes bytes, is filled. The
				// node objects stay in place, but the bytes they describe are overwritten.
				this.spec.Data.FillBlock(actionJJ.DataNodes[k].Address, actionJJ.DataNodes[k].SizeInBytes, 174);
			}
		}

		/// <summary>
		/// Adds four force-motion entries (keys 1 to 4) and four action-length entries (keys 5 to
		/// 8) directly into the spec's ActionGuide dictionaries. Dictionary.Add throws if a key
		/// already exists, so a second run on the same guide fails on its first duplicate key.
		/// </summary>
		private void AddTestGuideData()
		{
			Dictionary<uint, List<int>> forceMotionIndexes = this.spec.ActionGuide.ForceMotionIndexes;
			Dictionary<uint, int> actionLengths = this.spec.ActionGuide.ActionLengths;

			forceMotionIndexes.Add(1, new List<int>(new int[] { 1, 2, 3 } ));
			forceMotionIndexes.Add(2, new List<int>(new int[] { 1, 2, 3 }));
			forceMotionIndexes.Add(3, new List<int>(new int[] { 1, 2, 3 }));
			forceMotionIndexes.Add(4, new List<int>(new int[] { 1, 2, 3 }));

			actionLengths.Add(5, 1);
			actionLengths.Add(6, 2);
			actionLengths.Add(7, 3);
			actionLengths.Add(8, 4);

		}

		/// <summary>
		/// Expects the counts left by AddTestGuideData: the baseline checked in TestGuideData plus
		/// the four entries added to each dictionary. For force motions that is 4 + 4 = 8; for
		/// action lengths it is 9194 + 4 = 9198.
		/// </summary>
		private void ConfirmTestAdd()
		{
			Dictionary<uint, List<int>> forceMotionIndexes = this.spec.ActionGuide.ForceMotionIndexes;
			Dictionary<uint, int> actionLengths = this.spec.ActionGuide.ActionLengths;

			
			resultMessage = "";
			// The assertions and the message box only run for GameType.Game3S. For any other type,
			// resultMessage is cleared and nothing is shown.
			if (this.spec.Type == GameType.Game3S)
			{
				UpdateAssertionMessage("Force motions loaded?", forceMotionIndexes.Count == 8);
				UpdateAssertionMessage("Action Lengths loaded?", actionLengths.Count == 9198);
				this.ShowResult();
			}
		}

		/// <summary>
		/// Checks that the guide dictionaries hold exactly the loaded baseline counts before any
		/// test data is added.
		/// </summary>
		private void TestGuideData()
		{
			Dictionary<uint, List<int>> forceMotionIndexes = this.spec.ActionGuide.ForceMotionIndexes;
			Dictionary<uint, int> actionLengths = this.spec.ActionGuide.ActionLengths;

			resultMessage = "";
			if (this.spec.Type == GameType.Game3S)
			{
				UpdateAssertionMessage("Force motions loaded?", forceMotionIndexes.Count == 4);
				UpdateAssertionMessage("Action Lengths loaded?", actionLengths.Count == 9194);
				this.ShowResult();
			}

		}

		/// <summary>
		/// Gathers the address and length of every palette reachable from character units' first
		/// two palette groups. It then compares every pair and shows Fail if one palette starts
		/// inside another, or if two palettes share a start address but differ in length.
		/// </summary>
		private void TestPaletteLoadingCollisions()
		{
			List<Tuple<uint, uint>> addresses = new List<Tuple<uint, uint>>();
			for (int i = 0; i < this.spec.UnitSet.Count; i++)
			{
				UnitCharacter uc = null;
				// Units that are not UnitCharacter leave uc null and are skipped.
				if(this.spec.UnitSet[i] is UnitCharacter)
				{
					uc = (UnitCharacter)this.spec.UnitSet[i];
				}
				if (uc != null)
				{
					CharPaletteGroup cpg = null;
					for (int k = 0; k < 2; k++)
					{
						cpg = uc.PaletteEngine.GetPaletteGroup(k);
						// A missing palette group at index 0 or 1 is skipped rather than treated
						// as an error.
						if (cpg == null)
						{
							continue;
						}
						for (int j = 0; j < cpg.ColorCount; j++)
						{
							CharColorEntity cce = null;
							for (int h = 0; h < 2; h++)
							{
								cce = h == 0 ? cpg.ColorEntityPrimary[j] : cpg.ColorEntitySecondary[j];
							}
							if (cce == null)
							{
								continue;
							}
							for (int l = 0; l < cce.Count; l++)
							{
								GamePalette gp = cce.GetGamePalette(l);
								addresses.Add(Tuple.Create(gp.Address, gp.Length));
							}
						}
					}
				}
			}

			// Every ordered pair (i, j) with i not equal to j is tested, so the scan is quadratic
			// in the number of palettes. A partial overlap is caught when the later-starting
			// palette is the one in thisCheck.
			bool isCorrupt = false;
			for (int i = 0; i < addresses.Count; i++)
			{
				var thisCheck = addresses[i];
				for (int j = 0; j < addresses.Count; j++)
				{
					if (i == j)
					{
						continue;
					}
					var secondCheck = addresses[j];
					// First case: the starts differ, and this palette begins strictly after the
					// other's start but before its end. For example, a palette at 0x100 with
					// length 0x20 ends at 0x120. A palette starting at 0x110 then sets isCorrupt,
					// but one starting at 0x120 does not.
					if (thisCheck.Item1 != secondCheck.Item1 && 
						(secondCheck.Item1 + secondCheck.Item2 > thisCheck.Item1 && thisCheck.Item1 > secondCheck.Item1))
					{
						isCorrupt = true;
					}
					else if(thisCheck.Item1 == secondCheck.Item1 && thisCheck.Item2 != secondCheck.Item2)
					{
						// Two palettes with equal starts are accepted only when their lengths also
						// match. Equal starts with lengths 0x20 and 0x40 are reported.
						isCorrupt = true;
					}
				}
			}

			string message = "";

			if (!isCorrupt)
			{
				message = "Pass";
			}
			else
			{
				message = "Fail";
			}
			// Only the single Pass or Fail verdict is shown; the colliding addresses are not
			// listed.
			MessageBox.Show(message);
		}

		private void GetUnitPropertyMax()
		{
		}

		private void TestProgramFile()
		{
			// The file is read before the try block. An IO exception from ReadAllLines therefore
			// escapes this handler, which only turns a ProgramModException from Process into a
			// message.
			var lines = File.ReadAllLines(@"C:\SF3\Assembly\button_select_final - Copy\inject.asm");
			try
			{
				var fileData = ProgramFile.Process(spec, lines);
				MessageBox.Show("Processed File Successfully!", "Processing Status", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch(ProgramModException ex)
			{
				// A LineNumber of -1 is shown as "Not Available" instead of the number.
				MessageBox.Show("An error has occorred parsing the file: " + Environment.NewLine + 
					"Line: " + (ex.LineNumber == -1 ? "Not Available" : ex.LineNumber.ToString()) + Environment.NewLine +
					ex.Message, "Processing Status", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#region Event Handlers

		private void btnExecute_Click(object sender, EventArgs e)
		{
			// Runs the routine at the drop-down's selected index, which relies on methodList and
			// the combo items sharing one order. Any exception the routine throws propagates out
			// of the click handler.
			this.methodList[this.cbDebugOption.SelectedIndex].Item2.Invoke();
		}

		#endregion

		/// <summary>
		/// For every nested action flagged BlindLoad, points each sprite-using node at one fixed
		/// sprite address. Nested entries are cast and used without a null check, so every slot up
		/// to NestedActionPtrs.Length must hold an action.
		/// </summary>
		private void BlindLoadUpdate()
		{
			for (int i = 0; i < this.spec.UnitSet.Count; i++)
			{
				UnitJJ unit = (UnitJJ)this.spec.UnitSet[i];
				for (int j = 0; j < unit.NestedActionPtrs.Length; j++)
				{
					UnitActionJJ unitAction = (UnitActionJJ)unit.NestedActions.GetMap(j);
					if (unitAction.BlindLoad)
					{
						for (int k = 0; k < unitAction.Count; k++)
						{
							DataNode node = unitAction.GetNode(k);
							if (node is IUsesSpriteJJ)
							{
								((IUsesSpriteJJ)node).SpriteAddress = 0x06F9E990;
							}
						}
					}
				}
			}
		}

		private void ValidateActionAndReferences()
		{
			// Walks every node of every action of every unit and reads it. The casts to UnitJJ,
			// GameJJBA and UnitActionJJ are the only checks applied, and a failing cast throws
			// InvalidCastException.
			var units = this.spec.UnitSpec.TotalUnitCount;
			for (int i = 0; i < units; i++)
			{
				UnitJJ unit = (UnitJJ)spec.UnitSet[i];

				var referenceHost = ((GameJJBA)this.spec).ReferenceHost;

				var actionsIds = unit.ActionGroups.Keys.ToArray();
				for (int j = 0; j < actionsIds.Length; j++)
				{
					ActionGroup group = unit.ActionGroups[actionsIds[j]];
					for (int k = 0; k < group.Count; k++)
					{
						UnitActionJJ action = (UnitActionJJ)group.GetAction(k);
						for (int l = 0; l < action.Count; l++)
						{
							var node = action.GetNode(l);
						}
					}
				}
			}
		}

		/// <summary>
		/// Shuffles unit 11's sprites in two passes. First, every non-empty sprite pointer outside
		/// groups 11 and 36 is bucketed by its sprite's tile group count. Then each sprite-using
		/// node of unit 11 is pointed at a random pointer from the bucket matching its current
		/// sprite's group count. A pointer is removed once handed out, so no two nodes receive the
		/// same replacement.
		/// </summary>
		public void SpriteTest1()
		{
			Random rand = new Random();
			Dictionary<int, List<uint>> groupCountHash = new Dictionary<int, List<uint>>();

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
				{
					// Groups 11 and 36 are excluded as donors. SpriteTest4 and SpriteTest8 treat
					// the same two groups as the ones they alter.
					if (groupNum == 11 || groupNum == 36)
					{
						return;
					}

					// Check if the sprite address is empty
					if (ptr == 0)
					{
						return;
					}

					// The bucket key is the number of tile groups in the donor sprite, so all
					// donors with, say, 3 groups share one list.
					int tileGroupCount = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum).Groups.Count;
					if (!groupCountHash.ContainsKey(tileGroupCount))
					{
						groupCountHash[tileGroupCount] = new List<uint>();
					}
					groupCountHash[tileGroupCount].Add(ptr);
				});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
				{
					// unitNum 11 is the only unit whose nodes are rewritten; every other unit
					// returns at once.
					if (unitNum != 11)
					{
						return;
					}

					if (node is IUsesSpriteJJ)
					{
						// A zero sprite address has no definition to measure, so the node keeps
						// it.
						if (((IUsesSpriteJJ)node).SpriteAddress == 0)
						{
							return;
						}

						uint curSpriteAddress = ((IUsesSpriteJJ)node).SpriteAddress;
						// The current sprite is parsed from its address to get its group count,
						// which selects the bucket.
						NormalSpriteDef def = NormalSpriteDef.GetRecordable(this.spec, curSpriteAddress, 0, false, false);

						// If no donor has the same shape, or all such donors are already used, the
						// node keeps its sprite.
						if (!groupCountHash.ContainsKey(def.Groups.Count) || groupCountHash[def.Groups.Count].Count == 0)
						{
							return;
						}

						// With a single candidate, Next(0, 0) returns 0, so that one pointer is
						// taken.
						int loadedIndex = rand.Next(0, groupCountHash[def.Groups.Count].Count - 1);
						((IUsesSpriteJJ)node).SpriteAddress = groupCountHash[def.Groups.Count][loadedIndex];
						// Removing the chosen pointer keeps each donor from being assigned twice.
						// Once a bucket empties, later nodes of that shape are skipped.
						groupCountHash[def.Groups.Count].RemoveAt(loadedIndex);
					}
				});

		}

		/// <summary>
		/// Same two-pass shuffle as SpriteTest1, but the bucket key is the 16-bit value read by
		/// Get16 at offset 6 from the sprite definition's address.
		/// </summary>
		public void SpriteTest2()
		{
			Random rand = new Random();
			Dictionary<int, List<uint>> tileCountHash = new Dictionary<int, List<uint>>();

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
				{
					if (groupNum == 11 || groupNum == 36)
					{
						return;
					}

					// Check if the sprite address is empty
					if (ptr == 0)
					{
						return;
					}

					NormalSpriteDef def = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
					// Donors read the key from their definition's address, and targets read the
					// same offset from their current sprite address, so the two keys can be
					// compared.
					int dataSum = this.spec.Data.Get16(def.Address, 6);

					if (!tileCountHash.ContainsKey(dataSum))
					{
						tileCountHash[dataSum] = new List<uint>();
					}
					tileCountHash[dataSum].Add(ptr);
				});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
				{
					if (unitNum != 11)
					{
						return;
					}

					if (node is IUsesSpriteJJ)
					{
						if (((IUsesSpriteJJ)node).SpriteAddress == 0)
						{
							return;
						}

						uint curSpriteAddress = ((IUsesSpriteJJ)node).SpriteAddress;
						// The key is read straight from the node's sprite address, so no
						// definition is parsed for targets here.
						int curLookup = this.spec.Data.Get16(curSpriteAddress, 6);

						if(!tileCountHash.ContainsKey(curLookup) || tileCountHash[curLookup].Count == 0)
						{
							return;
						}

						int loadedIndex = rand.Next(0, tileCountHash[curLookup].Count - 1);
						((IUsesSpriteJJ)node).SpriteAddress = tileCountHash[curLookup][loadedIndex];
						tileCountHash[curLookup].RemoveAt(loadedIndex);
					}
				});

		}

		/// <summary>
		/// Buckets donors by two keys, the offset-6 value first and the tile group count second. A
		/// target only receives a sprite that matches on both.
		/// </summary>
		public void SpriteTest3()
		{
			
			Random rand = new Random();
			Dictionary<int, Dictionary<int, List<uint>>> masterHash = new Dictionary<int,Dictionary<int,List<uint>>>();

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 11 || groupNum == 36)
				{
					return;
				}

				// Check if the sprite address is empty
				if (ptr == 0)
				{
					return;
				}

				NormalSpriteDef def = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				int dataSum = this.spec.Data.Get16(def.Address, 6);
				int tileGroupCount = def.Groups.Count;

				// Inner dictionaries and lists are created the first time a key pair appears, so
				// no bucket is ever empty at creation.
				if (!masterHash.ContainsKey(dataSum))
				{
					masterHash[dataSum] = new Dictionary<int, List<uint>>();
				}

				if(!masterHash[dataSum].ContainsKey(tileGroupCount))
				{
					masterHash[dataSum][tileGroupCount] = new List<uint>();
				}
				masterHash[dataSum][tileGroupCount].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
			{
				if (unitNum != 11)
				{
					return;
				}

				if (node is IUsesSpriteJJ)
				{
					if (((IUsesSpriteJJ)node).SpriteAddress == 0)
					{
						return;
					}

					uint curSpriteAddress = ((IUsesSpriteJJ)node).SpriteAddress;
					NormalSpriteDef def = NormalSpriteDef.GetRecordable(this.spec, curSpriteAddress, 0, false, false);
					int dataSum = this.spec.Data.Get16(curSpriteAddress, 6);
					int tileGroupCount = def.Groups.Count;

					// The checks are ordered so that each indexer only runs after the key before
					// it is known to exist. Reordering them would throw KeyNotFoundException.
					if (!masterHash.ContainsKey(dataSum) || !masterHash[dataSum].ContainsKey(tileGroupCount) || masterHash[dataSum][tileGroupCount].Count == 0)
					{
						return;
					}

					int loadedIndex = rand.Next(0, masterHash[dataSum][tileGroupCount].Count - 1);
					((IUsesSpriteJJ)node).SpriteAddress = masterHash[dataSum][tileGroupCount][loadedIndex];
					masterHash[dataSum][tileGroupCount].RemoveAt(loadedIndex);
				}
			});
		}

		/// <summary>
		/// Overwrites tile data of the non-empty sprites in groups 11 and 36 with random bytes,
		/// touching every fourth byte of each tile data block. Blocks are tracked by RealSource, so
		/// a block shared by several sprites is only randomized once.
		/// </summary>
		public void SpriteTest4()
		{
			HashSet<uint> tileDataProcessed = new HashSet<uint>();
			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				switch (groupNum)
				{
					case 11:
					case 36:
						{
							// Check if the sprite address is empty
							if (ptr == 0)
							{
								return;
							}

							NormalSpriteDef def = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
							var max = def.TileData.Count;
							for (int i = 0; i < max; i++)
							{
								var realSource = def.TileData[i].RealSource;
								// Meeting an already-randomized source returns from the whole
								// callback, leaving the remaining tile data of this sprite as it
								// is.
								if (tileDataProcessed.Contains(realSource))
								{
									return;
								}
								System.Random n = new Random();
								// The block size comes from the TileDataBlock recordable
								// registered at that source. The cast throws if another recordable
								// type sits there.
								var tilePoint = ((TileDataBlock)((GameJJBA)this.spec).MasterList.GetRecordable(realSource)).SizeInBytes;
								// A stride of 4 writes offsets 0, 4, 8 and so on, so a 16-byte
								// block gets four random bytes and keeps the other twelve.
								for (int j = 0; j < tilePoint; j+=4)
								{
									this.spec.Data.Set8(realSource + (uint)j, (byte)n.Next(0, 255));
								}
								tileDataProcessed.Add(realSource);
							}
						}
						break;
				}
			});
		}

		/// <summary>
		/// Buckets donors by total tile area, then by group count. Total tile area is the sum of
		/// Width times Height over all tile groups. For example, groups of 2x3 and 4x1 give area 10
		/// and count 2, so only other two-group sprites with area 10 can replace it.
		/// </summary>
		public void SpriteTest5()
		{
			Random rand = new Random();
			Dictionary<int, Dictionary<int, List<uint>>> masterHash = new Dictionary<int, Dictionary<int, List<uint>>>();

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 11 || groupNum == 36)
				{
					return;
				}

				// Check if the sprite address is empty
				if (ptr == 0)
				{
					return;
				}

				NormalSpriteDef def = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				int tileSumSize = 0;
				int tileGroupCount = def.Groups.Count;

				for (int i = 0; i < def.Groups.Count; i++)
				{
					TileGroupDef group = def.Groups[i];
					tileSumSize += group.Width * group.Height;
				}

				if (!masterHash.ContainsKey(tileSumSize))
				{
					masterHash[tileSumSize] = new Dictionary<int, List<uint>>();
				}

				if (!masterHash[tileSumSize].ContainsKey(tileGroupCount))
				{
					masterHash[tileSumSize][tileGroupCount] = new List<uint>();
				}
				masterHash[tileSumSize][tileGroupCount].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
			{
				// As in the earlier tests, only unit 11's sprite-using nodes with a non-zero
				// address are retargeted.
				if (unitNum != 11)
				{
					return;
				}

				if (node is IUsesSpriteJJ)
				{
					if (((IUsesSpriteJJ)node).SpriteAddress == 0)
					{
						return;
					}

					uint curSpriteAddress = ((IUsesSpriteJJ)node).SpriteAddress;
					NormalSpriteDef def = NormalSpriteDef.GetRecordable(this.spec, curSpriteAddress, 0, false, false);
					int tileSumSize = 0;
					int tileGroupCount = def.Groups.Count;

					for (int i = 0; i < def.Groups.Count; i++)
					{
						TileGroupDef tileGroup = def.Groups[i];
						tileSumSize += tileGroup.Width * tileGroup.Height;
					}

					if (!masterHash.ContainsKey(tileSumSize) || !masterHash[tileSumSize].ContainsKey(tileGroupCount) || masterHash[tileSumSize][tileGroupCount].Count == 0)
					{
						return;
					}

					int loadedIndex = rand.Next(0, masterHash[tileSumSize][tileGroupCount].Count - 1);
					((IUsesSpriteJJ)node).SpriteAddress = masterHash[tileSumSize][tileGroupCount][loadedIndex];
					masterHash[tileSumSize][tileGroupCount].RemoveAt(loadedIndex);
				}
			});
		}

		/// <summary>
		/// Uses a three-level key: total tile area, then group count, then the offset-6 value. A
		/// swap happens only when all three levels match.
		/// </summary>
		public void SpriteTest6()
		{
			Random rand = new Random();
			Dictionary<int, Dictionary<int, Dictionary<int, List<uint>>>> masterHash = new Dictionary<int, Dictionary<int, Dictionary<int, List<uint>>>>();

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 11 || groupNum == 36)
				{
					return;
				}

				// Check if the sprite address is empty
				if (ptr == 0)
				{
					return;
				}

				NormalSpriteDef def = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				int tileSumSize = 0;
				int tileGroupCount = def.Groups.Count;
				int dataSum = this.spec.Data.Get16(def.Address, 6);

				for (int i = 0; i < def.Groups.Count; i++)
				{
					TileGroupDef group = def.Groups[i];
					tileSumSize += group.Width * group.Height;
				}

				if (!masterHash.ContainsKey(tileSumSize))
				{
					masterHash[tileSumSize] = new Dictionary<int, Dictionary<int, List<uint>>>();
				}

				if (!masterHash[tileSumSize].ContainsKey(tileGroupCount))
				{
					masterHash[tileSumSize][tileGroupCount] = new Dictionary<int, List<uint>>();
				}

				if (!masterHash[tileSumSize][tileGroupCount].ContainsKey(dataSum))
				{
					masterHash[tileSumSize][tileGroupCount][dataSum] = new List<uint>();
				}
				masterHash[tileSumSize][tileGroupCount][dataSum].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
			{
				if (unitNum != 11)
				{
					return;
				}

				if (node is IUsesSpriteJJ)
				{
					if (((IUsesSpriteJJ)node).SpriteAddress == 0)
					{
						return;
					}

					uint curSpriteAddress = ((IUsesSpriteJJ)node).SpriteAddress;
					NormalSpriteDef def = NormalSpriteDef.GetRecordable(this.spec, curSpriteAddress, 0, false, false);
					int tileSumSize = 0;
					int tileGroupCount = def.Groups.Count;
					int dataSum = this.spec.Data.Get16(def.Address, 6);

					for (int i = 0; i < def.Groups.Count; i++)
					{
						TileGroupDef tileGroup = def.Groups[i];
						tileSumSize += tileGroup.Width * tileGroup.Height;
					}

					// Each level is tested before the next is indexed, and an emptied list counts
					// as having no candidate.
					if (!masterHash.ContainsKey(tileSumSize) ||
						!masterHash[tileSumSize].ContainsKey(tileGroupCount) ||
						!masterHash[tileSumSize][tileGroupCount].ContainsKey(dataSum) ||
						masterHash[tileSumSize][tileGroupCount][dataSum].Count == 0)
					{
						return;
					}

					int loadedIndex = rand.Next(0, masterHash[tileSumSize][tileGroupCount][dataSum].Count - 1);
					((IUsesSpriteJJ)node).SpriteAddress = masterHash[tileSumSize][tileGroupCount][dataSum][loadedIndex];
					masterHash[tileSumSize][tileGroupCount][dataSum].RemoveAt(loadedIndex);
				}
			});
		}

		/// <summary>
		/// Performs the same three-level shuffle as SpriteTest6. It then randomizes the tile data
		/// of each sprite handed to unit 11, writing every second byte of each block and touching
		/// each block only once.
		/// </summary>
		public void SpriteTest7()
		{
			Random rand = new Random();
			Dictionary<int, Dictionary<int, Dictionary<int, List<uint>>>> masterHash = new Dictionary<int, Dictionary<int, Dictionary<int, List<uint>>>>();
			HashSet<uint> tileDataProcessed = new HashSet<uint>();

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 11 || groupNum == 36)
				{
					return;
				}

				// Check if the sprite address is empty
				if (ptr == 0)
				{
					return;
				}

				NormalSpriteDef def = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				// Donors whose group count differs from their tile data count are left out. A
				// chosen donor always has the target's group count, so this keeps
				// loadedDef.TileData indexable from 0 to tileGroupCount - 1 in the second pass.
				if (def.Groups.Count != def.TileData.Count)
				{
					return;
				}

				int tileSumSize = 0;
				int tileGroupCount = def.Groups.Count;
				int dataSum = this.spec.Data.Get16(def.Address, 6);

				for (int i = 0; i < def.Groups.Count; i++)
				{
					TileGroupDef group = def.Groups[i];
					tileSumSize += group.Width * group.Height;
				}

				if (!masterHash.ContainsKey(tileSumSize))
				{
					masterHash[tileSumSize] = new Dictionary<int, Dictionary<int, List<uint>>>();
				}

				if (!masterHash[tileSumSize].ContainsKey(tileGroupCount))
				{
					masterHash[tileSumSize][tileGroupCount] = new Dictionary<int, List<uint>>();
				}

				if (!masterHash[tileSumSize][tileGroupCount].ContainsKey(dataSum))
				{
					masterHash[tileSumSize][tileGroupCount][dataSum] = new List<uint>();
				}
				masterHash[tileSumSize][tileGroupCount][dataSum].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
			{
				if (unitNum != 11)
				{
					return;
				}

				if (node is IUsesSpriteJJ)
				{
					if (((IUsesSpriteJJ)node).SpriteAddress == 0)
					{
						return;
					}

					uint curSpriteAddress = ((IUsesSpriteJJ)node).SpriteAddress;
					NormalSpriteDef def = NormalSpriteDef.GetRecordable(this.spec, curSpriteAddress, 0, false, false);
					int tileSumSize = 0;
					int tileGroupCount = def.Groups.Count;
					int dataSum = this.spec.Data.Get16(def.Address, 6);

					for (int i = 0; i < def.Groups.Count; i++)
					{
						TileGroupDef tileGroup = def.Groups[i];
						tileSumSize += tileGroup.Width * tileGroup.Height;
					}

					if (!masterHash.ContainsKey(tileSumSize) ||
						!masterHash[tileSumSize].ContainsKey(tileGroupCount) ||
						!masterHash[tileSumSize][tileGroupCount].ContainsKey(dataSum) ||
						masterHash[tileSumSize][tileGroupCount][dataSum].Count == 0)
					{
						return;
					}

					int loadedIndex = rand.Next(0, masterHash[tileSumSize][tileGroupCount][dataSum].Count - 1);
					uint loadedData = masterHash[tileSumSize][tileGroupCount][dataSum][loadedIndex];
					((IUsesSpriteJJ)node).SpriteAddress = loadedData;
					masterHash[tileSumSize][tileGroupCount][dataSum].RemoveAt(loadedIndex);

					// The donor definition is parsed again from its address to reach its tile data
					// entries.
					NormalSpriteDef loadedDef = NormalSpriteDef.GetRecordable(this.spec, loadedData, 0, false, false);

					var max = tileGroupCount;
					for (int i = 0; i < max; i++)
					{
						var realSource = loadedDef.TileData[i].RealSource;
						// A source already randomized returns from the node callback, leaving the
						// donor's later tile blocks unchanged.
						if (tileDataProcessed.Contains(realSource))
						{
							return;
						}
						System.Random n = new Random();
						var tilePoint = ((TileDataBlock)((GameJJBA)this.spec).MasterList.GetRecordable(realSource)).SizeInBytes;
						// A stride of 2 randomizes offsets 0, 2, 4 and so on, so a 16-byte block
						// gets eight random bytes.
						for (int j = 0; j < tilePoint; j += 2)
						{
							this.spec.Data.Set8(realSource + (uint)j, (byte)n.Next(0, 255));
						}
						tileDataProcessed.Add(realSource);
					}
				}
			});
		}

		/// <summary>
		/// Builds the same three-level donor buckets as SpriteTest7. The second pass then rewrites
		/// the sprite pointer entries of groups 11 and 36 themselves, instead of unit 11's nodes,
		/// and randomizes the donated tile data.
		/// </summary>
		public void SpriteTest8()
		{
			Random rand = new Random();
			Dictionary<int, Dictionary<int, Dictionary<int, List<uint>>>> masterHash = new Dictionary<int, Dictionary<int, Dictionary<int, List<uint>>>>();
			HashSet<uint> tileDataProcessed = new HashSet<uint>();

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 11 || groupNum == 36)
				{
					return;
				}

				// Check if the sprite address is empty
				if (ptr == 0)
				{
					return;
				}

				NormalSpriteDef def = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				if (def.Groups.Count != def.TileData.Count)
				{
					return;
				}

				int tileSumSize = 0;
				int tileGroupCount = def.Groups.Count;
				int dataSum = this.spec.Data.Get16(def.Address, 6);

				for (int i = 0; i < def.Groups.Count; i++)
				{
					TileGroupDef group = def.Groups[i];
					tileSumSize += group.Width * group.Height;
				}

				if (!masterHash.ContainsKey(tileSumSize))
				{
					masterHash[tileSumSize] = new Dictionary<int, Dictionary<int, List<uint>>>();
				}

				if (!masterHash[tileSumSize].ContainsKey(tileGroupCount))
				{
					masterHash[tileSumSize][tileGroupCount] = new Dictionary<int, List<uint>>();
				}

				if (!masterHash[tileSumSize][tileGroupCount].ContainsKey(dataSum))
				{
					masterHash[tileSumSize][tileGroupCount][dataSum] = new List<uint>();
				}
				masterHash[tileSumSize][tileGroupCount][dataSum].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				switch (groupNum)
				{
					case 11:
					case 36:
						{
							// Check if the sprite address is empty
							if (ptr == 0)
							{
								return;
							}

							// Here the target is the sprite at ptr in group 11 or 36, so its own
							// definition supplies the three keys.
							uint curSpriteAddress = ptr;
							NormalSpriteDef def = NormalSpriteDef.GetRecordable(this.spec, curSpriteAddress, 0, false, false);
							int tileSumSize = 0;
							int tileGroupCount = def.Groups.Count;
							int dataSum = this.spec.Data.Get16(def.Address, 6);

							for (int i = 0; i < def.Groups.Count; i++)
							{
								TileGroupDef tileGroup = def.Groups[i];
								tileSumSize += tileGroup.Width * tileGroup.Height;
							}

							if (!masterHash.ContainsKey(tileSumSize) ||
								!masterHash[tileSumSize].ContainsKey(tileGroupCount) ||
								!masterHash[tileSumSize][tileGroupCount].ContainsKey(dataSum) ||
								masterHash[tileSumSize][tileGroupCount][dataSum].Count == 0)
							{
								return;
							}

							int loadedIndex = rand.Next(0, masterHash[tileSumSize][tileGroupCount][dataSum].Count - 1);
							uint loadedData = masterHash[tileSumSize][tileGroupCount][dataSum][loadedIndex];
							// The donor address is written as a 32-bit value at basePtr. The
							// change therefore lands in the data itself, not on a node object as
							// in the node-based tests.
							this.spec.Data.Set32(basePtr, loadedData);
							masterHash[tileSumSize][tileGroupCount][dataSum].RemoveAt(loadedIndex);

							NormalSpriteDef loadedDef = NormalSpriteDef.GetRecordable(this.spec, loadedData, 0, false, false);

							var max = tileGroupCount;
							for (int i = 0; i < max; i++)
							{
								var realSource = loadedDef.TileData[i].RealSource;
								if (tileDataProcessed.Contains(realSource))
								{
									return;
								}
								System.Random n = new Random();
								var tilePoint = ((TileDataBlock)((GameJJBA)this.spec).MasterList.GetRecordable(realSource)).SizeInBytes;
								for (int j = 0; j < tilePoint; j += 2)
								{
									this.spec.Data.Set8(realSource + (uint)j, (byte)n.Next(0, 255));
								}
								tileDataProcessed.Add(realSource);
							}
						}
						break;
				}
			});
		}

		/// <summary>
		/// Buckets donors by tile group count and tile data count together, then swaps unit 11's
		/// node sprites within matching buckets.
		/// </summary>
		public void SpriteTestA()
		{
			Random rand = new Random();
			Dictionary<int, Dictionary<int, List<uint>>> groupCountHash = new Dictionary<int, Dictionary<int, List<uint>>>();

			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 11 || groupNum == 36)
				{
					return;
				}

				// Check if the sprite address is empty
				if (ptr == 0)
				{
					return;
				}

				NormalSpriteDef def = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				int tileGroupCount = def.Groups.Count;
				int tileDataCount = def.TileData.Count;

				if (!groupCountHash.ContainsKey(tileGroupCount))
				{
					groupCountHash[tileGroupCount] = new Dictionary<int, List<uint>>();
				}

				if (!groupCountHash[tileGroupCount].ContainsKey(tileDataCount))
				{
					groupCountHash[tileGroupCount][tileDataCount] = new List<uint>();
				}
				groupCountHash[tileGroupCount][tileDataCount].Add(ptr);
			});

			((GameJJBA)this.spec).TraverseAllNodes((unit, unitNum, group, groupNum, action, actionNum, node, nodeNum) =>
			{
				if (unitNum != 11)
				{
					return;
				}

				if (node is IUsesSpriteJJ)
				{
					if (((IUsesSpriteJJ)node).SpriteAddress == 0)
					{
						return;
					}

					uint curSpriteAddress = ((IUsesSpriteJJ)node).SpriteAddress;
					// The target's two counts come from its current definition, and both select
					// the bucket.
					NormalSpriteDef def = NormalSpriteDef.GetRecordable(this.spec, curSpriteAddress, 0, false, false);

					if (!groupCountHash.ContainsKey(def.Groups.Count) ||
						!groupCountHash[def.Groups.Count].ContainsKey(def.TileData.Count) ||
						groupCountHash[def.Groups.Count][def.TileData.Count].Count == 0)
					{
						return;
					}

					int loadedIndex = rand.Next(0, groupCountHash[def.Groups.Count][def.TileData.Count].Count - 1);
					((IUsesSpriteJJ)node).SpriteAddress = groupCountHash[def.Groups.Count][def.TileData.Count][loadedIndex];
					groupCountHash[def.Groups.Count][def.TileData.Count].RemoveAt(loadedIndex);
				}
			});
		}
		public void NoMusic()
		{
			// Casting to Game3S makes this throw for any other spec. On success, 384 bytes from
			// the fixed address are set to zero.
			Game3S g = (Game3S)this.spec;
			g.Data.FillBlock(0x0678F004, 384, 0);
		}
		private void SpriteAnalysis()
		{

		}
		/// <summary>
		/// Estimates how much space two groups' tiles would take if re-encoded against one shared
		/// table of their 128 most frequent 16-bit values. Item1 is the summed SizeInBytes of the
		/// unique tile blocks of both groups. Item2 is the summed length of the re-encoded unique
		/// tiles.
		/// </summary>
		public Tuple<int, int> SpriteAnalysisMain(int main, int child)
		{
			MD5 md5hash = MD5.Create();
			SpriteGroup[] group = new SpriteGroup[2];
			group[0] = this.spec.SpriteGroups[main];
			group[1] = this.spec.SpriteGroups[child];
			
			uint[] lookupSource = new uint[2];
			Dictionary<ushort, byte>[] lookupHash = new Dictionary<ushort, byte>[2];
			Dictionary<ushort, byte> commonHash = new Dictionary<ushort, byte>();
			List<TileDataBlock>[] realData = new List<TileDataBlock>[2];
			List<byte[]>[] rawData = new List<byte[]>[2];
			List<TileDef>[] realTileDef = new List<TileDef>[2];
			HashSet<uint>[] hashAddress = new HashSet<uint>[2];
			int[] sizeBefore = new int[2];
			int[] oldCompressedSize = new int[2];

			int StartTileSize = 0;
			int EndTileSize = 0;
			for (int i = 0; i < 2; i++)
			{
				SpriteGroup g = group[i];

				// Get the lookup block
				lookupSource[i] = g.GetSprite(0).RealLookupAddress;
				realData[i] = new List<TileDataBlock>();
				realTileDef[i] = new List<TileDef>();
				rawData[i] = new List<byte[]>();
				hashAddress[i] = new HashSet<uint>();
				sizeBefore[i] = 0;
				oldCompressedSize[i] = 0;

				// Get all of the unique real blocks and the raw byte data
				for(int j = 0; j < g.Count; j++)
				{
					NormalSpriteDef curdef = g.GetSprite(j);
					// Collect all the unique tiles
					for(int l = 0; l < curdef.TileData.Count; l++)
					{
						TileDef def = curdef.TileData[l];
						// Tiles are deduplicated per group by RealSource, so a block used by many
						// sprites is read and counted once per group.
						if(!hashAddress[i].Contains(def.RealSource))
						{
							hashAddress[i].Add(def.RealSource);

							byte[] data = new byte[def.RealLength];
							// The tile's RealLength bytes are pulled through the group's own
							// lookup block into data.
							Sprite.DoCharDMA(this.spec.Data, lookupSource[i], data.Length, data, def.RealSource, 0, def.RealLength);

							realData[i].Add(TileDataBlock.GetRecordable(this.spec, def, 0));
							rawData[i].Add(data);
						}
					}
				}
				for (int j = 0; j < realData[i].Count; j++)
				{
					// sizeBefore adds up the recordable block sizes of each group's unique tiles,
					// and its total across both groups becomes Item1.
					sizeBefore[i] += realData[i][j].SizeInBytes;
					oldCompressedSize[i] += rawData[i][j].Length;
				}
				lookupHash[i] = new Dictionary<ushort, byte>();
				// Get the max indexes for all of thte lookup blocks
				ImageConverter.GetLookupIndexes(LookupBlock.GetRecordable(this.spec, lookupSource[i]).GetBytes(),ref lookupHash[i]);
				StartTileSize += sizeBefore[i];
			}

			// Collect all the raw data in one dictionary
			Dictionary<uint,int> rawDataHash = new Dictionary<uint,int>();
			Dictionary<uint, byte[]> rawDataReverseHash = new Dictionary<uint, byte[]>();
			int numUnique = 0;
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < rawData[i].Count; j++)
				{
					byte[] eData = rawData[i][j];
					byte[] result = md5hash.ComputeHash(eData);
					uint[] result2 = new uint[1];
					// Only the first 4 bytes of the MD5 digest are kept as a uint key.
					// rawDataReverseHash keeps the first byte array seen for each key, so later
					// tiles with the same key are not encoded again.
					Buffer.BlockCopy(result, 0, result2, 0, 4);
					if (!rawDataHash.ContainsKey(result2[0]))
					{
						rawDataHash[result2[0]] = 0;
						rawDataReverseHash[result2[0]] = eData;
					}
					rawDataHash[result2[0]]++;
					numUnique++;
				}
			}

			// Create a dictionary all of the unique numbers in the raw data
			Dictionary<ushort, int> uniqueValues = new Dictionary<ushort, int>();
			var ptArray = rawDataReverseHash.Values.ToList();
			for(int i = 0; i < ptArray.Count; i++)
			{
				ushort[] worker = new ushort[1];
				// Every byte offset starts a 16-bit value, so the values overlap: a 4-byte tile
				// yields values at offsets 0, 1 and 2. Buffer.BlockCopy reads them in machine byte
				// order.
				for(int j=0;j<ptArray[i].Length - 1;j++)
				{
					Buffer.BlockCopy(ptArray[i], j, worker, 0, 2);
					if (!uniqueValues.ContainsKey(worker[0]))
					{
						uniqueValues[worker[0]] = 0;
					}
					uniqueValues[worker[0]]++;
				}
			}

			// Values are sorted by descending frequency. Entry i in commonHash maps the i-th most
			// frequent value to code i, and outHash holds the matching 2-byte entries: 128 entries
			// times 2 bytes is 256.
			var dtArray = uniqueValues.ToList().OrderByDescending(x => x.Value).ToList();
			byte[] outHash = new byte[256];

			for (int i = 0; i < 128; i++)
			{
				uint[] work = new uint[1];
				work[0] = dtArray[i].Key;
				Buffer.BlockCopy(work, 0, outHash, i * 2, 2);
				commonHash[dtArray[i].Key] = (byte)i;
			}

			// Go from CodedValues to Uncoded Values on all the unique candidates.
			int jksdsds = 0;
			List<byte[]> of = new List<byte[]>();
			for (int i = 0; i < ptArray.Count; i++)
			{
				// Each unique tile is encoded against commonHash, and the lengths of the results
				// add up to Item2.
				byte[] result = ImageConverter.ProduceTile(ptArray[i], commonHash, true);
				of.Add(result);
				jksdsds += result.Length;
			}
			return new Tuple<int,int>(StartTileSize,jksdsds);
		}
		/// <summary>
		/// Hashes every distinct tile data block across all sprite groups and groups blocks by the
		/// first 4 bytes of their MD5. For each group whose blocks really match byte for byte, it
		/// adds up the bytes that keeping one copy would save.
		/// </summary>
		public void SpriteAnalysis2()
		{
			MD5 md5hash = MD5.Create();
			int maxGroups = this.spec.ParamSprite.NumSpriteGroups;

			var groupHash = new Dictionary<uint, List<Tuple<int, int, int>>>();

			List<TileDataBlock> realData = new List<TileDataBlock>();
			List<TileDef>[] realTileDef = new List<TileDef>[maxGroups];
			HashSet<uint> hashAddress = new HashSet<uint>();

			for (int i = 0; i < maxGroups; i++)
			{
				SpriteGroup g = this.spec.SpriteGroups[i];

				// Get all of the unique real blocks and the raw byte data
				for (int j = 0; j < g.Count; j++)
				{
					NormalSpriteDef curdef = g.GetSprite(j);
					// Collect all the unique tiles
					for (int l = 0; l < curdef.TileData.Count; l++)
					{
						TileDef def = curdef.TileData[l];
						var fdsf = TileDataBlock.GetRecordable(this.spec, def, 0);
						// Blocks are deduplicated by address, so only separate copies at different
						// addresses are compared.
						if (!hashAddress.Contains(fdsf.Address))
						{
							hashAddress.Add(fdsf.Address);

							byte[] result = md5hash.ComputeHash(fdsf.GetBytes());
							uint[] result2 = new uint[1];
							Buffer.BlockCopy(result, 0, result2, 0, 4);
							uint refer = result2[0];
							if (!groupHash.ContainsKey(refer))
							{
								groupHash[refer] = new List<Tuple<int,int,int>>();
							}
							// Each hash maps to the (group, sprite, tile) index triples of its
							// blocks, so the blocks can be fetched again for the byte comparison.
							groupHash[refer].Add(Tuple.Create(i,j,l));
						}
					}
				}
			}

			// Sorting by descending list length puts the most widely repeated hashes first, though
			// every entry is still visited.
			var srtdHash = groupHash.ToList().OrderByDescending(x => x.Value.Count).ToList();

			List<int> procTiles = new List<int>();

			int savings = 0;
			for (int i=0;i<srtdHash.Count;i++)
			{
				if (srtdHash[i].Value.Count > 1)
				{
					// First confirm that the sizes are the same
					var val1 = srtdHash[i].Value[0];
					var tileDef1 = this.spec.SpriteGroups[val1.Item1].GetSprite(val1.Item2).TileData[val1.Item3];
					var tilePoint1 = TileDataBlock.GetRecordable(this.spec, tileDef1, 0).GetBytes();
					// err stays true while every later block has the first block's length and
					// bytes, and the loop stops at the first mismatch. This keeps two different
					// blocks that share a 4-byte hash prefix from being counted.
					bool err = true;
					for (int l = 1; l < srtdHash[i].Value.Count && err; l++)
					{
						var val2 = srtdHash[i].Value[l];
						var tileDef2 = this.spec.SpriteGroups[val2.Item1].GetSprite(val2.Item2).TileData[val2.Item3];
						var tilePoint2 = TileDataBlock.GetRecordable(this.spec, tileDef2, 0).GetBytes();
						if (tilePoint1.Length != tilePoint2.Length)
						{
							err = false;
						}
						else
						{
							for (int j = 0; j < tilePoint1.Length && err; j++)
							{
								if (tilePoint1[j] != tilePoint2[j])
								{
									err = false;
								}
							}
						}
					}

					if (err)
					{
						procTiles.Add(i);
						int count = tilePoint1.Length;
						// Keeping one copy saves the block length once for each extra copy. Three
						// identical 0x40-byte blocks save 0x40 times 2, which is 0x80.
						savings += count * (srtdHash[i].Value.Count - 1);
					}
				}
			}
			// The total is shown as eight hex digits.
			MessageBox.Show(String.Format("Potential Savings: {0:X8}", savings));
		}
		/// <summary>
		/// Removes every sprite from all groups except 0x01 and 0x11, passing each group's full
		/// address list to SpriteHandler.RemoveSprite.
		/// </summary>
		public void ClearAllSprites()
		{
			for (int zz = 0; zz < this.spec.SpriteGroups.Count; zz++)
			{
				if (zz == 0x01)
				{
					continue;
				}
				else if (zz == 0x11)
				{
					continue;
				}
				uint[] dd = this.spec.SpriteGroups[zz].RecordableList.GetAddressList();
				SpriteHandler.RemoveSprite(this.spec, dd);
			}
		}
		/// <summary>
		/// Lists each user record space with its start, end, free space and the gap since the
		/// previous space's end, and writes the table to a text file. It then writes a fixed byte
		/// block into the data at a fixed address.
		/// </summary>
		public void GetSizes()
		{
			var byters = this.spec.RecordMaster.UserSpace;
			List<Tuple<int, uint, uint, uint, uint>> tup = new List<Tuple<int, uint, uint, uint, uint>>();
			uint rStart = 0x0;
			for (int i = 0; i < byters.SpaceList.Count; i++)
			{
				RecordSpace rSpa = byters.SpaceList[i];
				uint s = rSpa.Start;
				uint e = rSpa.End;
				uint gap = 0;
				// The first space has no predecessor because rStart is still 0, so its gap is 0.
				// Later gaps are counted only when a space starts after the previous end: a space
				// ending at 0x2000 followed by one starting at 0x2400 records a gap of 0x400.
				if (rStart != 0x0 && rStart < s)
				{
					gap = s - rStart;
				}
				tup.Add(new Tuple<int, uint, uint, uint, uint>(1, s, e, (uint)rSpa.FreeSpace, gap));
				// rStart carries this space's end into the next iteration.
				rStart = e;
			}

			string outString = "";
			for (int i = 0; i < tup.Count; i++)
			{
				if (tup[i].Item1 == 0x00)
				{
					outString += String.Format("Unknown Start: \t{0:X8}\tUnknown End: {1:X8}\n", tup[i].Item2, tup[i].Item3);
				}
				else
				{
					outString += String.Format("Start: \t{0:X8}\tEnd: {1:X8}\tFreeSpace: {2:X8}\tGap: {3:X8}\n", tup[i].Item2, tup[i].Item3, tup[i].Item4, tup[i].Item5);
				}
			}

			List<Tuple<uint, int>> gaps = new List<Tuple<uint, int>>();
			for (int i = 0; i < tup.Count; i++)
			{
				if (tup[i].Item1 == 0x01)
				{
					Tuple<int, uint, uint, uint, uint> tuple = tup[i];
					if (tuple.Item5 != 0)
					{
						// Index i - 1 always exists here, because the first entry's gap is 0. Each
						// gap is paired with the end of the preceding space, where that gap
						// begins.
						gaps.Add(new Tuple<uint, int>(tup[i - 1].Item3, (int)tuple.Item5));
					}
				}
			}

			File.WriteAllText(@"C:\SF3\output.txt",outString);

			byte[] tDat = new byte[] { 0x4A, 0x41, 0x43, 0x4B, 0x45, 0x54, 0x20, 0x44, 0x49, 0x4F, 0x20, 0x54, 0x45, 0x53, 0x54, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x33 };
			// The block is written one byte at a time with Set8 at consecutive addresses.
			for (int i = 0; i < tDat.Length; i++)
			{
				this.spec.Data.Set8(0x061C9C00 + (uint)i, tDat[i]);
			}
		}
		/// <summary>
		/// Sorts every recordable by address and lists the pairs whose byte ranges overlap, writing
		/// them to a text file.
		/// </summary>
		private void CheckIntercepts()
		{
			Recordable[] recs = this.spec.MasterList.GetAll();
			recs = recs.ToList().OrderBy(x => x.Address).ToArray();

			List<Tuple<uint, uint>> matches = new List<Tuple<uint, uint>>();
			for(int i = 0; i < recs.Length; i++)
			{
				Recordable cA = recs[i];
				for(int j = i; j < recs.Length; j++)
				{
					if(i == j)
					{
						continue;
					}
					Recordable cB = recs[j];
					var intersect = cA.Address;
					// After sorting, cB starts at or after cA. If cA's last byte lies before cB's
					// start, every later record starts later still, so the inner loop stops. For
					// example, cA at 0x100 with size 0x10 ends at 0x10F, so a cB at 0x110 ends the
					// scan.
					if (intersect <= cB.Address + cB.SizeInBytes - 1)
					{
						if (intersect + cA.SizeInBytes - 1 < cB.Address)
						{
							break;
						}
						matches.Add(new Tuple<uint, uint>(cA.Address, cB.Address));
					}
				}
			}

			string outString = "";
			for(int i=0;i<matches.Count;i++)
			{
				outString += String.Format("First Record: \t{0:X8}\tSecond Record: {1:X8}\n", matches[i].Item1, matches[i].Item2);
			}
			System.IO.File.WriteAllText(@"C:\SF3\output2.txt", outString);
			GC.Collect();
		}
		/// <summary>
		/// Fetches the recordables registered at three fixed addresses into a list.
		/// </summary>
		private void DoStuff()
		{
			uint[] addresses = new uint[]
			{
				0xFFF500,
				0xFFF538,
				0xFFF5F4,
			};

			List<Recordable> recs = new List<Recordable>();
			for (int i = 0; i < addresses.Length; i++)
			{
				recs.Add(this.spec.MasterList.GetRecordable(addresses[i]));
			}
		}

		/// <summary>
		/// Finds lookup slots that the redirect table does not reference. It marks each index named
		/// by the first 0x42 bytes of LookupBlockPtrRedir. Then, for each unmarked index below
		/// 0x42, it follows the LookupAddresses entry and the pointer stored there, and writes the
		/// results to a file.
		/// </summary>
		private void GetUnknownLookups()
		{
			int updateCount = 0x42;
			int maximumSpriteCount = 0x55;
			List<bool> workData = new List<bool>();
			for(int i=0;i<maximumSpriteCount;i++)
			{
				workData.Add(false);
			}
			for(int i=updateCount - 1; i >= 0; i--)
			{
				var data = this.spec.Data.Get8(this.spec.ParamSprite.LookupBlockPtrRedir, i);
				workData[data] = true;
			}

			List<uint> outputdata = new List<uint>();
			for (int i = 0; i < updateCount; i++)
			{
				if (!workData[i])
				{
					// Get32 is applied twice: the table entry at offset 4 * i is itself an
					// address, and the value stored at that address is what gets reported.
					outputdata.Add(this.spec.Data.Get32(this.spec.Data.Get32(this.spec.ParamSprite.LookupAddresses, 4 * i)));
				}
			}

			string outString = "";
			for(int i=0;i<outputdata.Count;i++)
			{
				outString += String.Format("Lookup:{0:X8}\tGame:{1:X8}\n", (outputdata[i] << 1) - 0x400000, outputdata[i]);
			}
			System.IO.File.WriteAllText(@"C:\SF3\output3.txt", outString);
		}

		private void CheckTileIntercept()
		{
			var fff = this.spec.SpriteGroups[0x00];
		}

		/// <summary>
		/// Removes every sprite in groups 0 to 0x41 through SpriteHandler.RemoveSprite.
		/// </summary>
		private void CheckRomPointers()
		{
			for (int zz = 0; zz < 0x42; zz++)
			{
				uint[] dd = this.spec.SpriteGroups[zz].RecordableList.GetAddressList();
				SpriteHandler.RemoveSprite(this.spec, dd);
			}
		}

		/// <summary>
		/// For groups 0x42 onward, checks each tile's RealSource against the master list as a
		/// one-byte range and records any recordable it falls inside. The first output column holds
		/// the sprite index j, not the group number.
		/// </summary>
		private void CheckIntercepts2()
		{
			List<Tuple<int, uint, uint>> matches = new List<Tuple<int, uint, uint>>();
			for (int i = 0x42; i < this.spec.SpriteGroups.Count; i++)
			{
				var curTile = this.spec.SpriteGroups[i];
				for (int j = 0; j < curTile.Count; j++)
				{
					var curSprite = curTile.GetSprite(j);
					for (int k = 0; k < curSprite.TileData.Count; k++)
					{
						var cTile = curSprite.TileData[k];
						var result = this.spec.MasterList.InsersectsWith(cTile.RealSource, 1, cTile.RealSource);
						if (result != null)
						{
							matches.Add(new Tuple<int, uint, uint>(j, cTile.RealSource, result.Address));
						}
					}
				}
			}

			string outString = "";
			for (int i = 0; i < matches.Count; i++)
			{
				outString += String.Format("GroupNum:{0:X8}\tRealSource:{1:X8}\tRecordable:{2:X8}\n", matches[i].Item1, matches[i].Item2, matches[i].Item3);
			}
			System.IO.File.WriteAllText(@"C:\SF3\output5.txt", outString);
		}

		/// <summary>
		/// Fills 0x680000 bytes from 0x800000 (0x80 shifted left 16) with random 32-bit words,
		/// ending before 0xE80000. That is 0x1A0000 writes, and each word's top bit is 0 because
		/// Random.Next returns non-negative ints.
		/// </summary>
		private void ScrambleRange()
		{
			Random rand = new Random();

			uint begin = (0x80 << 16);
			uint len = 0x680000;
			for (uint i = begin; i < begin + len; i += 4)
			{
				this.spec.Data.Set32(i, (uint)(rand.Next()));
			}
		}

		/// <summary>
		/// Runs SpriteAnalysisMain once on every unordered pair of groups, with j before i; 4
		/// groups give 6 pairs. The results are shown in a message box and also written to a file.
		/// </summary>
		public void CalculateAllGroups()
		{
			string output = "";
			for (int j = 0; j < this.spec.SpriteGroups.Count; j++)
			{
				for (int i = j+1; i < this.spec.SpriteGroups.Count; i++)
				{
					var result = this.SpriteAnalysisMain(j, i);
					output += String.Format("{2} and {3}: OldCompressedSize: {0}\tNewCompressedSize: {1}\r\nGet", result.Item1, result.Item2,j,i);
				}
			}

			MessageBox.Show(output);
			File.WriteAllText(@"C:\SF3\output10.txt", output);
		}

		/// <summary>
		/// Builds the same space and gap table as GetSizes, but emits AddUnusedUser lines only for
		/// the last few spaces. With 24 spaces, lim is 24 / 12 = 2, so only i = 23 passes i &gt;
		/// 22. That gives one line spanning from tup[22]'s end to that end plus tup[23]'s gap.
		/// </summary>
		public void GetFreeSpaces()
		{
			var byters = this.spec.RecordMaster.UserSpace;
			List<Tuple<int, uint, uint, uint, uint>> tup = new List<Tuple<int, uint, uint, uint, uint>>();
			uint rStart = 0x0;
			for (int i = 0; i < byters.SpaceList.Count; i++)
			{
				RecordSpace rSpa = byters.SpaceList[i];
				uint s = rSpa.Start;
				uint e = rSpa.End;
				uint gap = 0;
				if (rStart != 0x0 && rStart < s)
				{
					gap = s - rStart;
				}
				tup.Add(new Tuple<int, uint, uint, uint, uint>(1, s, e, (uint)rSpa.FreeSpace, gap));
				rStart = e;
			}
			int lim = tup.Count / 12;
			string outString = "";
			for (int i = 1; i < tup.Count; i++)
			{
				if (i > tup.Count - lim)
				{
					outString += String.Format("paramRecord.AddUnusedUser(0x{0:X8},0x{1:X8});\r\n", tup[i - 1].Item3, tup[i - 1].Item3 + tup[i].Item5);
				}
			}

			File.WriteAllText(@"C:\SF3\output6.txt", outString);
		}

		/// <summary>
		/// For each user record space, fills the bytes from where the next record would start up to
		/// the space's End with 0xAE, leaving existing records untouched. The length is End minus
		/// that start, cast to int.
		/// </summary>
		private void ClearFreeSpace()
		{
			var byters = this.spec.RecordMaster.UserSpace;
			for (int i = 0; i < byters.SpaceList.Count; i++)
			{
				RecordSpace rSpa = byters.SpaceList[i];
				uint s = rSpa.GetNewRecordStart();

				int sizeToClear = (int)(rSpa.End - s);
				this.spec.Data.FillBlock(s, sizeToClear, 0xAE);
			}
		}

		/// <summary>
		/// Merges three fixed pairs of sprite groups, main then child, each through
		/// MergeGroupsAction.
		/// </summary>
		private void MergeGroups()
		{
			this.MergeGroupsAction(0x01, 0x11);
			this.MergeGroupsAction(0x04, 0x1D);
			this.MergeGroupsAction(0x1C, 0x29);
		}

		/// <summary>
		/// Re-encodes the tiles of two sprite groups against one new shared lookup block built from
		/// their 128 most frequent 16-bit values. It stores the new tile blocks in fresh user-space
		/// records and repoints every sprite, and both groups, at them. The steps must run in
		/// order, because decoding uses the old lookups that are detached later.
		/// </summary>
		private void MergeGroupsAction(int main, int child)
		{
			MD5 md5hash = MD5.Create();
			SpriteGroup[] group = new SpriteGroup[2];
			group[0] = this.spec.SpriteGroups[main];
			group[1] = this.spec.SpriteGroups[child];
			
			uint[] lookupSource = new uint[2];
			Dictionary<ushort, byte>[] lookupHash = new Dictionary<ushort, byte>[2];
			Dictionary<ushort, byte> commonHash = new Dictionary<ushort, byte>();
			List<TileDataBlock>[] realTTileDataBlock = new List<TileDataBlock>[2];
			Dictionary<uint, TileDataBlock> realData = new Dictionary<uint, TileDataBlock>();
			Dictionary<uint, byte[]> rawData = new Dictionary<uint,byte[]>();
			Dictionary<uint,List<TileDef>> realTileDef = new Dictionary<uint, List<TileDef>>();
			int[] sizeBefore = new int[2];
			int[] oldCompressedSize = new int[2];

			// Each group's lookup comes from its first sprite, so each group needs at least one
			// sprite, and all of a group's tiles are decoded with that one lookup.
			lookupSource[0] = group[0].GetSprite(0).RealLookupAddress;
			lookupSource[1] = group[1].GetSprite(0).RealLookupAddress;

			List<NormalSpriteDef> FullList = new List<NormalSpriteDef>();

			for (int i = 0; i < 2; i++)
			{
				SpriteGroup g = group[i];
				sizeBefore[i] = 0;
				oldCompressedSize[i] = 0;

				// Get all of the unique real blocks and the raw byte data
				for (int j = 0; j < g.Count; j++)
				{
					NormalSpriteDef curdef = g.GetSprite(j);
					FullList.Add(curdef);

					// Collect all the unique tiles
					for (int l = 0; l < curdef.TileData.Count; l++)
					{
						TileDef def = curdef.TileData[l];
						uint realSource = def.RealSource;
						// Tiles are deduplicated by RealSource across both groups. The first
						// sighting decodes the tile, and every TileDef using that source is
						// collected so all of them can be rebound to the new block.
						if (!realData.ContainsKey(realSource))
						{
							byte[] data = new byte[(int)def.RealLength];
							Sprite.DoCharDMA(this.spec.Data, lookupSource[i], data.Length, data, realSource, 0, def.RealLength);

							realData[realSource] = TileDataBlock.GetRecordable(this.spec, def, 0);
							realTileDef[realSource] = new List<TileDef>();
							// The tile is decoded through its group's old lookup and then turned
							// into uncoded form by ProduceTile with no table. This has to happen
							// before the old lookup blocks are disassociated below.
							rawData[realSource] = ImageConverter.ProduceTile(data,null,false);
						}
						realTileDef[realSource].Add(def);
					}
				}
			}


			// Collect all the raw data in one dictionary
			Dictionary<ushort,int> rawDataHash = new Dictionary<ushort,int>();
			var cKeys = rawData.Keys.ToArray();
			for (int i = 0; i < cKeys.Length; i++)
			{
				ushort[] worker = new ushort[1];
				for (int j = 0; j < rawData[cKeys[i]].Length - 1; j++)
				{
					Buffer.BlockCopy(rawData[cKeys[i]], j, worker, 0, 2);
					// Overlapping 16-bit values at every byte offset are counted after Rotate16,
					// so the frequencies, and the keys later stored in commonHash, are the rotated
					// values.
					worker[0] = RomData.Rotate16(worker[0]);
					if (!rawDataHash.ContainsKey(worker[0]))
					{
						rawDataHash[worker[0]] = 0;
					}
					rawDataHash[worker[0]]++;
				}
			}

			// Create a dictionary all of the unique numbers in the raw data
			var dtArray = rawDataHash.ToList().OrderByDescending(x => x.Value).ToList();
			byte[] outHash = new byte[256];

			// Fewer than 128 distinct 16-bit values leave the remaining entries zero. Entry i takes
			// the i-th most frequent value, so the commonest value gets code 0.
			for (int i = 0; i < Math.Min(128, dtArray.Count); i++)
			{
				uint[] work = new uint[1];

				ushort valShort = dtArray[i].Key;
				// The outHash entry gets Rotate16 applied once more, while commonHash keeps the
				// key as it was counted.
				valShort = RomData.Rotate16(valShort);
				work[0] = valShort;
				// Entry i fills bytes 2i and 2i+1 of the 256-byte table with the low two bytes of
				// the uint, in machine byte order.
				Buffer.BlockCopy(work, 0, outHash, i * 2, 2);
				commonHash[dtArray[i].Key] = (byte)i;
			}

			// Go from CodedValues to Uncoded Values on all the unique candidates.
			Dictionary<uint, byte[]> uniqueByteToTileImage = new Dictionary<uint, byte[]>();
			// Complete the raw data with all of the candidates we want to use
			for (int i = 0; i < cKeys.Length; i++)
			{
				uint curKey = cKeys[i];

				List<byte> newData = rawData[curKey].ToList();
				// CompleteData and RoundBytes both rewrite newData in place through ref, and the
				// result replaces the decoded bytes stored for this source.
				ImageConverter.CompleteData(ref newData, commonHash);
				ImageConverter.RoundBytes(ref newData);

				rawData[curKey] = newData.ToArray();

				// Clear the candidate since we no longer need it.
				for (int j = 0; j < realTileDef[curKey].Count; j++)
				{
					realTileDef[curKey][j].ClearData();
				}
			}

			// Disassociate all from their previous owners
			Array.ForEach(lookupSource, x =>
			{
				// Every observer of both old lookup blocks is detached before any new space is
				// taken.
				this.spec.MasterList.GetRecordable(x).Observers.ForEach(y => y.DisassociateBlock(false));
			});

			// Compactify out there
			this.spec.RecordMaster.UserSpace.ConsolidateEachSpace();
			// Consolidation runs before the new lookup and tile records are requested, and again
			// after all of them are written.
			this.spec.RecordMaster.UserSpace.ConsolidateGroup();

			// Get a new place to put the lookup block
			var temporarySpace = this.spec.RecordMaster.UserSpace.GetSpaceFromFreeSize(0x100);
			uint newAddress = temporarySpace.GetNewRecordStart();


			Record temporaryRecord = this.spec.RecordMaster.CreateRecord(newAddress, 0x100);
			// The record is added to its space before the next allocation is requested, so later
			// GetSpaceFromFreeSize calls start from the updated space list.
			temporarySpace.AddRecord(temporaryRecord);

			// Assign the lookup
			this.spec.Data.SetBlock(newAddress, outHash);
			LookupBlock foundLookup = LookupBlock.GetRecordable(this.spec, newAddress);
			
			// Set the sprite groups to point at this lookup
			FullList.ForEach(x => x.SetLookupFromReal(newAddress));
			// Each sprite is pointed at the new lookup, has its lookup block loaded, and is queued
			// for update, in that order. Only then do both groups switch to the shared lookup.
			FullList.ForEach(x => SpriteDefHelper.LoadLookupBlock(this.spec, x, true));
			FullList.ForEach(x => SpriteDefHelper.PendUpdate(this.spec, x));
			group[0].ChangeLookupBlock(foundLookup, true);
			group[1].ChangeLookupBlock(foundLookup, true);

			for (int i = 0; i < cKeys.Length; i++)
			{
				uint curKey = cKeys[i];
				byte[] curData = rawData[curKey];
				// Each re-encoded tile gets its own record sized exactly to its bytes, and every
				// TileDef that used the old source is moved onto the new block.
				var tempSpace = this.spec.RecordMaster.UserSpace.GetSpaceFromFreeSize(curData.Length);
				uint fff = tempSpace.GetNewRecordStart();
				Record tempRecord = this.spec.RecordMaster.CreateRecord(fff, curData.Length);
				tempSpace.AddRecord(tempRecord);

				this.spec.Data.SetBlock(fff, curData);
				TileDataBlock trc = TileDataBlock.GetRecordable(this.spec, fff, curData.Length);
				for (int j = 0; j < realTileDef[curKey].Count; j++)
				{
					realTileDef[curKey][j].ChangeBlock(trc);
				}
			}

			this.spec.RecordMaster.UserSpace.ConsolidateEachSpace();
			this.spec.RecordMaster.UserSpace.ConsolidateGroup();

			// OperationComplete runs last, after the second consolidation.
			RecordSpaceGroup.OperationComplete(this.spec);
		}

		/// <summary>
		/// Writes a bracketed list of [address, name] pairs, one per sprite group, to a text file.
		/// Names come from referNames by group index, so there must be at least as many names as
		/// groups.
		/// </summary>
		private void ExportGroupOffsets()
		{
			string source = "[\r\n";
			
			string[] referNames = { "Jotaro", "Kakyoin", "Avdol", "Polnareff", "Old Joseph", "Iggy", "Alessi", "Chaka", "Devo", "N'Doul", "Midler", "DIO", "Vanilla Ice", "Shadow Dio", "Young Joseph", "Hol Horse", "Boss Ice", "New Kakyoin", "Anubis Polnareff", "Petshop", "Gray Fly", "Mariah", "Hol Horse + Boingo", "Rubber Soul", "Khan", "Star Platinum", "Hierophant Green", "Magicians Red", "Silver Chariot", "Old Joseph 2", "The Fool", "Sethan", "Chaka 2", "Ebony Devil", "Geb", "High Priestess", "The World", "Cream", "Death 13", "The World (Shadow)", "Cream 2", "Anubis Silver Chariot", "Lockup", "Health Room", "Airplane", "Hotel Justice 1", "Hotel Justice 2", "Amusement Park", "Small/Joseph Island", "Desert 1", "Ruins 1", "Sewer 1", "Inside House 1", "Coffin Room 1", "Clock Tower 1", "Effects 1", "Text/Super BGs", "Various Assets", "Story Assets 1", "Select Assets", "Text/CSS Arrows", "Map Assets", "Story Assets 2", "Story Assets 3", "Opening Cutscene", "VS Background" };
			for (int i = 0; i < this.spec.SpriteGroups.Count; i++)
			{
				// Only the last pair ends without a comma. A group at 0x00001000 with the first
				// name becomes a tab, then [0x00001000, "name"], then a comma and CRLF.
				source = source + String.Format("\t[0x{0:X8}, \"{1}\"]" + (i== this.spec.SpriteGroups.Count-1 ? "\r\n" : ",\r\n"), this.spec.SpriteGroups[i].Address,referNames[i]);
			}
			source = source + "]";
			File.WriteAllText(@"C:\SF3\output11.txt", source);
		}

		/// <summary>
		/// For each eligible sprite, adds up the RealLength of its tile data, divides by 0x100 with
		/// integer division, and reads the header's CRamSize. For example, 0x250 bytes of tile data
		/// give 2.
		/// </summary>
		private void CRamTest()
		{
			((GameJJBA)this.spec).TraverseSpriteGroups((groupNum, spriteNum, basePtr, ptr) =>
			{
				if (groupNum == 11 || groupNum == 36)
				{
					return;
				}
				if (ptr == 0)
				{
					return;
				}
				NormalSpriteDef def = ((GameJJBA)this.spec).SpriteGroups[groupNum].GetSprite(spriteNum);
				uint sufficeValueToLoad = 0;
				for(int i=0;i<def.TileData.Count;i++)
				{
					sufficeValueToLoad += def.TileData[i].RealLength;
				}
				sufficeValueToLoad /= 0x100;
				int crange = def.SpriteHeader.CRamSize;
			});

		}

		#region Sound

		/// <summary>
		/// Consolidates user space, scrambles every program space, completes the operation and
		/// saves the combined ROM, then reads the first entry of five stage pointer tables.
		/// Consolidation and scrambling come before OperationComplete and the save, so the saved
		/// image includes both.
		/// </summary>
		private void btnScrambleSave_Click(object sender, EventArgs e)
		{
			GameSpec[] specs = { Globals.GameSpec3S };
			string[] outputFile = { @"C:\Emulator\Arcade\cps3emulator\roms\sfiii3\" };
			
			for(int i=0;i < specs.Length; i++)
			{
				GameSpec ps = specs[i];
				RecordSpaceGroup prog = ps.RecordMaster.ProgramSpace;
				RecordSpaceGroup user = ps.RecordMaster.UserSpace;

				user.ConsolidateEachSpace();
				user.ConsolidateGroup();
				
				foreach (var proxy in prog.SpaceList)
				{
					proxy.Scramble();
				}
				RecordSpaceGroup.OperationComplete(ps);
				ps.Data.SaveRomData(outputFile[i], RomType.COMBINED, true);

				var first = ps.Data.Get32(ps.ParamStageSprite.StageTileDetailPoniters[0]);
				var second = ps.Data.Get32(ps.ParamStageSprite.StageDetailPointers[0]);
				var third = ps.Data.Get32(ps.ParamStageSprite.SurfacePerPlatformPointers[0]);
				var fourth = ps.Data.Get32(ps.ParamStageSprite.PaletteRedirectPrimaryPointers[0]);	
				var fifth = ps.Data.Get32(ps.ParamStageSprite.PaletteRedirectSecondaryPointers[0]);
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			this.Transfer();
		}

		/// <summary>
		/// Copies the effect at index 28 of the second spec ten times into the first spec's group,
		/// one copy in each of slots 0 to 9. It then writes the group, dumps the source effect's
		/// bytes to data1.dat and saves the ROM.
		/// </summary>
		private void Transfer()
		{
			GameSpec ps = Globals.GameSpec3S;
			GameSpec pps = Globals.GameSpecNG;

			int baseIndex = 28;

			SoundEffectGroup grp = ps.Sound.EffectMaster.EffectGroup;
			SoundEffect dx = pps.Sound.EffectMaster.EffectGroup.GetEffectByIndex(baseIndex);
			List<SoundEffect> singleReferences = new List<SoundEffect>();

			for (int i = 0; i < 10; i++)
			{
				// GetCopy is called once per slot, so each slot receives its own copy object.
				singleReferences.Add((SoundEffect)dx.GetCopy(Globals.GameSpec3S));
			}

			// All SetSoundEffect calls sit between BeginModifyData and ModifyDataComplete, and
			// WriteData only runs after the group is complete.
			grp.BeginModifyData();
			grp.SetSoundEffect(0, singleReferences[0]);
			grp.SetSoundEffect(1, singleReferences[1]);
			grp.SetSoundEffect(2, singleReferences[2]);
			grp.SetSoundEffect(3, singleReferences[3]);
			grp.SetSoundEffect(4, singleReferences[4]);
			grp.SetSoundEffect(5, singleReferences[5]);
			grp.SetSoundEffect(6, singleReferences[6]);
			grp.SetSoundEffect(7, singleReferences[7]);
			grp.SetSoundEffect(8, singleReferences[8]);
			grp.SetSoundEffect(9, singleReferences[9]);
			grp.ModifyDataComplete();
			grp.WriteData();

			BinaryWriter bw = new BinaryWriter(File.Open("data1.dat", FileMode.Create));
			bw.Write(dx.GetData());
			bw.Close();

			ps.Data.SaveRomData(@"C:\Emulator\Arcade\cps3emulator\roms\sfiii3\", RomType.COMBINED, true);
		}

		/// <summary>
		/// Works like Transfer, but the source is effect 0 of the same group, and the dump holds
		/// the whole group's data.
		/// </summary>
		private void CopySoundEffect()
		{
			GameSpec ps = Globals.GameSpec3S;
			GameSpec pps = Globals.GameSpec2I;

			SoundEffectGroup grp = ps.Sound.EffectMaster.EffectGroup;
			SoundEffect dx = grp.GetEffectByIndex(0);
			List<SoundEffect> singleReferences = new List<SoundEffect>();

			for (int i = 0; i < 10; i++)
			{
				singleReferences.Add((SoundEffect)dx.GetCopy(Globals.GameSpec3S));
			}

			var f = dx.GetData();
			grp.BeginModifyData();
			grp.SetSoundEffect(0, singleReferences[0]);
			grp.SetSoundEffect(1, singleReferences[1]);
			grp.SetSoundEffect(2, singleReferences[2]);
			grp.SetSoundEffect(3, singleReferences[3]);
			grp.SetSoundEffect(4, singleReferences[4]);
			grp.SetSoundEffect(5, singleReferences[5]);
			grp.SetSoundEffect(6, singleReferences[6]);
			grp.SetSoundEffect(7, singleReferences[7]);
			grp.SetSoundEffect(8, singleReferences[8]);
			grp.SetSoundEffect(9, singleReferences[9]);
			grp.ModifyDataComplete();
			grp.WriteData();

			BinaryWriter bw = new BinaryWriter(File.Open("data1.dat", FileMode.Create));
			bw.Write(grp.GetData());
			bw.Close();

			ps.Data.SaveRomData(@"C:\Emulator\Arcade\cps3emulator\roms\sfiii3\", RomType.COMBINED, true);
		}

		/// <summary>
		/// Builds a new effect from three 256-byte nodes filled with 0x12, 0x34 and 0x56. It
		/// removes child 0 inside a modify bracket, installs the effect in slot 0 and dumps its
		/// data to data1.dat.
		/// </summary>
		private void AddSoundEffect()
		{
			GameSpec ps = Globals.GameSpec3S;

			SoundEffectGroup grp = ps.Sound.EffectMaster.EffectGroup;
			var f = new SoundEffect(ps, false);

			byte[] m1 = new byte[256];
			var ogNode = new EffectNode(ps);
			for (int i = 0; i < 256; i++)
			{
				m1[i] = 0x12;
			}
			ogNode.SetData(m1);

			var ogNode2 = new EffectNode(ps);
			for (int i = 0; i < 256; i++)
			{
				m1[i] = 0x34;
			}
			ogNode2.SetData(m1);

			var ogNode3 = new EffectNode(ps);
			for (int i = 0; i < 256; i++)
			{
				m1[i] = 0x56;
			}
			ogNode3.SetData(m1);

			f.AddNode(ogNode);
			f.AddNode(ogNode2);
			f.AddNode(ogNode3);

			f.BeginModifyData();
			f.RemoveChild(0);
			f.ModifyDataComplete();

			grp.BeginModifyData();
			grp.SetSoundEffect(0, f);
			grp.ModifyDataComplete();

			BinaryWriter bw = new BinaryWriter(File.Open("data1.dat", FileMode.Create));
			bw.Write(f.GetData());
			bw.Close();
		}

		private bool Replace()
		{
			// Always returns false.
			return false;
		}

		/// <summary>
		/// Fills 0x42F6B bytes at a fixed address with 0xAE, then removes effects at every fourth
		/// index below ChildCount minus 100 inside a modify bracket and writes the group. It dumps
		/// the group's data to data1.dat and the filled region to data2.dat, and always returns
		/// true.
		/// </summary>
		private bool DeleteAndConfirm()
		{
			GameSpec ps = Globals.GameSpec3S;
			ps.Data.FillBlock(0x0678F000, 0x42F6B, 0xAE);
			SoundEffectGroup grp = ps.Sound.EffectMaster.EffectGroup;
			SoundEffect[] f = new SoundEffect[grp.ChildCount];

			grp.BeginModifyData();
			for (int i = 0; i < grp.ChildCount - 100; i += 4)
			{
				f[i] = grp.GetEffectByIndex(i);
				grp.RemoveChild(i);
			}
			grp.ModifyDataComplete();
			grp.WriteData();
			// The region is read back after WriteData, so data2.dat holds whatever that write
			// placed over the 0xAE fill.
			byte[] fs = ps.Data.GetBlock(0x0678F000, 0x42F6B);
			
			BinaryWriter bw = new BinaryWriter(File.Open("data1.dat", FileMode.Create));
			bw.Write(grp.GetData());
			bw.Close();
			
			BinaryWriter bv = new BinaryWriter(File.Open("data2.dat", FileMode.Create));
			bv.Write(fs);
			bv.Close();

			return true;
		}

		private void button2_Click(object sender, EventArgs e)
		{

		}
		#endregion
	}
}
