using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ObreLor.User
{
	/// <summary>
	/// Holds named program mods, each a set of assembled objects, and persists them with their
	/// variable positions, reference keys, pointers and overwritten bytes.
	/// </summary>
	public class GuideProgramMod : UserMap
	{
		List<ProgramMod> programMods;
		public List<ProgramMod> ProgramMods { get { return programMods; } }
		Dictionary<string, ProgramMod> programModMap;
		
		public override int GuideIndex { get { return 10; } }
		public override string GuideKey { get { return "GuideProgramMod"; } }
	
		public override string PathName { get { return "data"; } }
		
		public override string Filename { get { return "program.dat"; } }
		
		public GuideProgramMod(GameData.GameSpec spec)
			:base(spec)
		{
			Clear();
		}
		
		public string[] GetModNames()
		{
			List<string> output = new List<string>();
			for (int i = 0; i < programMods.Count; ++i)
			{
				output.Add(programMods[i].Name);
			}
			return output.ToArray();
		}
		
		/// <summary>
		/// The duplicate-name check runs before the mod is appended, so a rejected duplicate
		/// is not added to the list.
		/// </summary>
		public void AddMod(ProgramMod newMod)
		{
			if (programModMap.ContainsKey(newMod.Name))
			{
				throw new InvalidOperationException("Mod already exists: " + newMod.Name);
			}
			programMods.Add(newMod);
			programModMap[newMod.Name] = newMod;
		}
		
		public void RemoveMod(string name)
		{
			throw new InvalidOperationException("Not yet implemented");
		}
		
		public override void Clear()
		{
			programMods = new List<ProgramMod>();
			programModMap = new Dictionary<string, ProgramMod>();
		}
		
		public override void	LoadBaseData()
		{
		}
		
		/// <summary>
		/// Per object, the order read is name, address, size, injected flag, variable positions,
		/// reference pairs, pointers, then the previous bytes only when injected. SaveData must
		/// write them in this same order.
		/// </summary>
		public override void LoadData(BinaryReader r)
		{
			uint programModCount = r.ReadUInt32();
			for (int i = 0; i < programModCount; ++i)
			{
				var programMod = new ProgramMod(r.ReadString());
				
				uint programObjectCount = r.ReadUInt32();
				for (int j = 0; j < programObjectCount; ++j)
				{
					string objectName = r.ReadString();
					uint objectAddress = r.ReadUInt32();
					int objectSize = r.ReadInt32();
					bool injected = r.ReadBoolean();
					Dictionary<string, int> positionMap = new Dictionary<string, int>();
					uint numPositions = r.ReadUInt32();
					for (int k = 0; k < numPositions; ++k)
					{
						string variableName = r.ReadString();
						int position = r.ReadInt32();
						positionMap[variableName] = position;
					}
					List<Tuple<string, string>> variableReferenceKeys = new List<Tuple<string, string>>();
					uint numReferences = r.ReadUInt32();
					for (int k = 0; k < numReferences; ++k)
					{
						string variableName = r.ReadString();
						string referenceKey = r.ReadString();
						variableReferenceKeys.Add(Tuple.Create(variableName, referenceKey));
					}
					List<uint> pointers = new List<uint>();
					uint numPointers = r.ReadUInt32();
					for (int k = 0; k < numPointers; ++k)
					{
						pointers.Add(r.ReadUInt32());
					}
					ProgramData data = ProgramData.GetRecordable(gameSpec, objectAddress, objectSize, pointers.ToArray(), injected);
					data.AssignData(positionMap);
					ProgramObject newObject = new ProgramObject(gameSpec, objectName, data);
					// Previous data is read only for injected objects, and its length must equal
					// objectSize or SetPreviousData throws.
					if (injected)
					{
						newObject.SetPreviousData(r.ReadBytes(objectSize));
					}
					// References are attached without pending an update, because the image already
					// holds the values written before saving.
					variableReferenceKeys.ForEach( (x) => {
						newObject.AddReference(x.Item1, x.Item2, false);
					} );
					programMod.AddObject(newObject);
				}
				AddMod(programMod);
			}
		}
		
		public override void SaveData(BinaryWriter w)
		{
			w.Write((uint)programMods.Count);
			for (int i = 0; i < programMods.Count; ++i)
			{
				ProgramMod programMod = programMods[i];
				w.Write(programMod.Name);
				w.Write((uint)programMod.ObjectCount);
				string[] objectNames = programMod.GetObjectNames();
				for (int j = 0; j < programMod.ObjectCount; ++j)
				{
					ProgramObject programObject = programMod.GetObject(objectNames[j]);
					ProgramData programData = programObject.ProgramData;
					w.Write(programObject.Name);
					w.Write(programData.Address);
					w.Write(programData.BlockSize);
					w.Write(programData.Injected);
					w.Write((uint)programData.NumVariables);
					string[] variableNames = programData.GetVariableNames();
					for (int k = 0; k < programData.NumVariables; ++k)
					{
						w.Write(variableNames[k]);
						w.Write(programData.GetPosition(variableNames[k]));
					}
					w.Write((uint)programData.NumAppiledReferences);
					string[] variableAppliedNames = programData.GetReferencedNames();
					for (int k = 0; k < programData.NumAppiledReferences; ++k)
					{
						w.Write(variableAppliedNames[k]);
						w.Write(programData.GetReferenceString(variableAppliedNames[k]));
					}
					w.Write((uint)programData.NumPointers);
					for (int k = 0; k < programData.NumPointers; ++k)
					{
						w.Write(programData.Pointers[k]);
					}
					// BinaryWriter.Write(byte[]) writes raw bytes with no length prefix. LoadData
					// reads them back using the stored block size.
					if (programData.Injected)
					{
						w.Write(programObject.PreviousData);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// One assembled source unit. It keeps the block it produced and, when it was injected, the
	/// image bytes it replaced.
	/// </summary>
	public class ProgramObject
	{
		string name;
		public string Name { get { return name; } }
		GameData.GameSpec spec;
		byte[] previousData;
		public byte[] PreviousData { get { return previousData; } }
		bool injected;
		public bool Injected { get { return injected; } }
		ProgramData programData;
		public ProgramData ProgramData { get { return programData; } }
		
		/// <summary>
		/// injectPosition is not used. The inject address comes from a ";@" line in the source.
		/// </summary>
		public ProgramObject(GameData.GameSpec spec, string srcName, string path, uint injectPosition = uint.MaxValue)
			:this(spec, srcName, File.ReadAllLines(path))
		{
		}
		
		public ProgramObject(GameData.GameSpec gameSpec, string srcName, string[] lines)
		{
			Tuple<ProgramData, byte[]> output = ProgramFile.Process(gameSpec, lines);
			this.spec = gameSpec;
			this.name = srcName;
			this.programData = output.Item1;
			this.previousData = output.Item2;
		}
		
		public ProgramObject(GameData.GameSpec gameSpec, string srcName, ProgramData data)
		{
			this.spec = gameSpec;
			this.name = srcName;
			this.programData = data;
		}
		
		public void AddReference(string variableKey, string supplementKey, bool pendUpdate = true)
		{
			// Registers PendUpdate as a move action, so the embedded addresses are rewritten
			// whenever the referenced supplement moves.
			var refGroup = (User.Supplement.ReferenceGroup)spec.MasterList.GetSupplement("ReferenceGroup");
			this.ProgramData.SetReferenceVariable(variableKey, supplementKey);
			refGroup.AddMoveAction(supplementKey, this.ProgramData.PendUpdate);
			if (pendUpdate)
			{
				programData.PendUpdate();
			}
		}
		
		/// <summary>
		/// Can be set only once, and only with exactly BlockSize bytes.
		/// </summary>
		public void SetPreviousData(byte[] srcPreviousData)
		{
			if (this.previousData != null)
			{
				throw new InvalidOperationException("ProgramObject: Previous data already set");
			}
			if (srcPreviousData.Length != programData.BlockSize)
			{
				throw new InvalidOperationException("ProgramObject: Previous and current data size different");
			}
			this.previousData = srcPreviousData;
		}
		
	}
	
	/// <summary>
	/// A program block in the data image. It tracks variable offsets inside the block, the
	/// reference key bound to each variable, and the pointers to be aimed at the block.
	/// </summary>
	public class ProgramData : Data.RomDataBlock
	{
		public string Name { get { return this.name; } }
		
		string name = "";
		
		bool dataAssigned = false;
		
		uint[] pointers;
		public uint[] Pointers { get { return pointers; } }
		
		bool injected;
		public bool Injected { get { return injected; } }
		
		Dictionary<string, int> positionMap;
		
		Dictionary<string, string> referenceMap = new Dictionary<string, string>();
		
		public int NumVariables { get { return positionMap.Count; } }
		public int NumAppiledReferences { get { return referenceMap.Count; } }
		public int NumPointers { get { return pointers.Length; } }
		
		protected override Records.RecordSpaceGroup spaceGroup
		{
			get
			{
				return gameSpec.RecordMaster.ProgramSpace;
			}
		}
		
		public ProgramData(GameData.GameSpec spec, byte[] data, uint[] srcPointers)
			:base(spec, data)
		{
			injected = false;
			pointers = srcPointers;
		}
		
		public ProgramData(GameData.GameSpec spec, uint address, int length, uint[] srcPointers, bool isInjected)
			:base(spec, address, length)
		{
			injected = isInjected;
			pointers = srcPointers;
		}
		
		/// <summary>
		/// Creates and registers a new block only when the address is not yet in the master list.
		/// In either case it returns the registered instance, cast to ProgramData.
		/// </summary>
		public static ProgramData GetRecordable(GameData.GameSpec spec, uint address, int length, uint[] srcPointers, bool isInjected)
		{
			if (!spec.MasterList.Contains(address))
			{
				var output = new ProgramData(spec, address, length, srcPointers, isInjected);
				if (spec.CreatingBaseRecords)
				{
					output.InitializeRecord();
				}
			}
			return (ProgramData)(spec.MasterList.GetRecordable(address));
		}
		
		public void AssignData(Dictionary<string, int> newPositionMap)
		{
			// dataAssigned is never set to true, so this guard never fires.
			if (dataAssigned)
			{
				throw new InvalidOperationException("ProgramData: Data already assigned");
			}
			positionMap = newPositionMap;
		}
		
		public string[] GetVariableNames()
		{
			return positionMap.Keys.ToList().ToArray();
		}
		
		public string[] GetReferencedNames()
		{
			return referenceMap.Keys.ToList().ToArray();
		}
		
		public int GetPosition(string variable)
		{
			return positionMap[variable];
		}
		
		public override void UpdateOnPending()
		{
			UpdateVariableData();
		}
		
		protected override void AfterSetAddress()
		{
			UpdatePointers();
		}
		
		public bool HasReference(string variable)
		{
			return referenceMap.ContainsKey(variable);
		}
		
		public string GetReferenceString(string variable)
		{
			if (!referenceMap.ContainsKey(variable))
			{
				throw new Exception("ProgramData: Variable does not exist: " + variable);
			}
			return referenceMap[variable];
		}
		
		/// <summary>
		/// Writes each variable's referenced address, as 32 bits, at block address plus the
		/// variable's offset. Every variable in positionMap needs an entry in referenceMap, or the
		/// lookup throws KeyNotFoundException.
		/// </summary>
		void UpdateVariableData()
		{
			if (this.buffer != null)
			{
				throw new Exception("Not expecting buffer to not be null");
			}
			var refGroup = (User.Supplement.ReferenceGroup)gameSpec.MasterList.GetSupplement("ReferenceGroup");
			foreach (var posPair in positionMap)
			{
				gameSpec.Data.Set32(address + (uint)positionMap[posPair.Key], refGroup.GetAddress(referenceMap[posPair.Key]));
			}
		}
		
		public void SetReferenceVariable(string variable, string referenceKey)
		{
			if (referenceMap.ContainsKey(variable))
			{
				throw new InvalidOperationException("ProgramData: Reference Variable already set");
			}
			referenceMap[variable] = referenceKey;
		}
		
		public void ClearReferenceVariable(string variable)
		{
			throw new InvalidOperationException("Not yet implemented");
		}
		
		/// <summary>
		/// Redirects every listed pointer to the block's current address. It is called after each
		/// address change.
		/// </summary>
		public void UpdatePointers()
		{
			gameSpec.Data.ChangePointers(address, 0, pointers);
		}
	}
	
	/// <summary>
	/// Turns annotated assembly source into a ProgramData. It uses static working state, so it must
	/// not run concurrently.
	/// </summary>
	public static class ProgramFile
	{
		static string tokenBegin = "{{";
		static string tokenEnd = "}}";
		static List<string> lines;
		
		static HashSet<string> variableHash = new HashSet<string>();
		static HashSet<uint> tokenHash = new HashSet<uint>();
		
		static Dictionary<uint, string> variableTokenMap;
		static Dictionary<string, int> tokenPositionMap;
		static List<uint> finalPointerList;
		static uint injectAddress;
		
		static byte[] data;
		
		/// <summary>
		/// Order matters. Lines are parsed first, replacing variables with random 32-bit
		/// placeholders. The source is then assembled, and the placeholders are located in the
		/// output to learn each variable's byte offset.
		/// </summary>
		public static Tuple<ProgramData, byte[]> Process(GameData.GameSpec spec, string[] sourceLines)
		{
			variableHash = new HashSet<string>();
			tokenHash = new HashSet<uint>();
			lines = new List<string>();
			variableTokenMap = new Dictionary<uint, string>();
			tokenPositionMap = new Dictionary<string, int>();
			finalPointerList = new List<uint>();
			injectAddress = uint.MaxValue;

			lines.AddRange(sourceLines);
			ParseAllLines(spec);
			AssignData(ProgramModHandler.GetCompiledData(lines.ToArray()));
			ProgramData output = null;
			byte[] previousData = null;
			bool inject = false;
			// Without a ";@" line the block is stored as new data. With one, the original bytes
			// are captured before being overwritten, then the record is locked.
			if (injectAddress == uint.MaxValue)
			{
				output = new ProgramData(spec, data, finalPointerList.ToArray());
				output.StoreDataRecordable();
			}
			else
			{
				inject = true;
				previousData = spec.Data.GetBlock(injectAddress, data.Length);
				spec.Data.SetBlock(injectAddress, data);
				output = ProgramData.GetRecordable(spec, injectAddress, data.Length, finalPointerList.ToArray(), inject);
				output.InitializeRecord();
				output.Record.Parent.Lock();
			}
			output.UpdatePointers();
			output.AssignData(tokenPositionMap);
			variableHash = null;
			tokenHash = null;
			lines = null;
			data = null;
			variableTokenMap = null;
			finalPointerList = null;
			var ret = Tuple.Create(output, previousData);
			tokenPositionMap = null;
			return ret;
		}
		
		/// <summary>
		/// Lines with fewer than two characters are passed through. ";:" lists pointers, ";@" sets
		/// the inject address, and every other line is scanned for {{name}} tokens.
		/// </summary>
		static void ParseAllLines(GameData.GameSpec spec)
		{
			for (int i = 0; i < lines.Count; ++i)
			{
				if (lines[i].Length > 1)
				{
					switch (lines[i].Substring(0, 2))
					{
					case ";:":
						lines[i] = ParsePointers(spec, i, lines[i]);
						break;
					case ";@":
						lines[i] = ParseInject(spec, i, lines[i]);
						break;
					default:
						lines[i] = ParseVariables(i, lines[i]);
						break;
					}
				}
			}
		}
		
		static string ParseInject(GameData.GameSpec spec, int lineNumber, string line)
		{
			if (injectAddress != uint.MaxValue)
			{
				throw new ProgramModException("Error parsing line #" + lineNumber.ToString() + ": address already set");
			}
			string addressText = (line.Substring(2)).Trim();
			string couldNotParseMsg = "Could not parse inject address on line #" + lineNumber.ToString();
			// A parse attempt happens before the hex-only check. A text such as "0x10" fails
			// uint.Parse and is reported with the parse message.
			uint address = ParseAddress(addressText, couldNotParseMsg);
			if (!ValidateAddressText(addressText))
			{
				throw new ProgramModException("Could not parse pointer on line #" + lineNumber.ToString() + ": " + addressText);
			}
			if (!spec.Data.ValidateProgramAddress(address))
			{
				throw new ProgramModException("Pointer address " + address.ToString("X8") + " is out of range");
			}
			injectAddress = address;
			return line;
		}
		
		static bool ValidateAddressText(string pointer)
		{
			if (pointer == "")
			{
				return false;
			}
			var m = System.Text.RegularExpressions.Regex.Match(pointer, @"^[A-Fa-f0-9]+$");
			return m.Success;	
		}
		
		static uint ParseAddress(string addressText, string couldNotParseMsg)
		{
			try
			{
				return uint.Parse(addressText, System.Globalization.NumberStyles.HexNumber);
			}
			catch
			{
				throw new ProgramModException(couldNotParseMsg);
			}
		}
		
		/// <summary>
		/// Takes comma-separated hex addresses. Duplicates across all lines are rejected, and a
		/// line that yields no address throws.
		/// </summary>
		static string ParsePointers(GameData.GameSpec spec, int lineNumber, string line)
		{
			string log = line;
			int startPointerCount = finalPointerList.Count;
			line = line.Trim().Substring(2);
			string[] pointerStrings = line.Split(new char[] { ',' });
			for (int i = 0; i < pointerStrings.Length; ++i)
			{
				string addressText = pointerStrings[i].Trim();
				string couldNotParseMsg = "Could not parse pointer on line #" + lineNumber.ToString() + ": " + addressText;
				uint address = ParseAddress(addressText, couldNotParseMsg);
				if (!ValidateAddressText(addressText))
				{
					throw new ProgramModException(couldNotParseMsg);
				}
				if (!spec.Data.ValidateProgramAddress(address))
				{
					throw new ProgramModException("Pointer #"+ i.ToString() + " (" + address.ToString("X8") + ") on line #" + lineNumber.ToString() + " is out of range");
				}
				if (finalPointerList.Contains(address))
				{
					throw new ProgramModException("Pointer " + addressText + " on line #" + lineNumber.ToString() + " already exists");
				}
				finalPointerList.Add(address);
			}
			if (finalPointerList.Count == startPointerCount)
			{
				throw new ProgramModException("No pointers found on line #" + lineNumber.ToString());
			}
			return log;
		}
		
		static string ParseVariables(int lineNumber, string line)
		{
			int start = -1;
			int end;
			int varStart = -1;
			start = line.IndexOf(tokenBegin);
			List<Tuple<int, int, uint>> varInfo = new List<Tuple<int, int, uint>>();

			while (start != -1)
			{
				varStart = start;
				start += tokenBegin.Length;
				end = line.IndexOf(tokenEnd, start);
				if (end == -1)
				{
					throw new ProgramModException("Cannot Parse Token", lineNumber);
				}
				string token = line.Substring(start, end - start).Trim();
				if (System.Text.RegularExpressions.Regex.IsMatch(
						token,
						"[^a-zA-Z0-9_]+"
				))
				{
					throw new ProgramModException("Invalid Character Found in Variable " + token , lineNumber);
				}
				if (variableHash.Contains(token))
				{
					throw new ProgramModException("Variable Already Defined: " + token, lineNumber);
				}
				variableHash.Add(token);
				// The value is random, so an identical byte pattern appearing elsewhere in the
				// assembled code would be taken as the variable. AssignData then reports a
				// duplicate or a miscount.
				var rn = new System.Random();
				uint value = (uint)rn.Next();
				while (tokenHash.Contains(value))
				{
					value = (uint)rn.Next();
				}
				tokenHash.Add(value);
				variableTokenMap.Add(value, token);
				varInfo.Add(Tuple.Create(varStart, end + tokenEnd.Length, value));
				start = line.IndexOf(tokenBegin, end + tokenEnd.Length);
			}
			// Replacement runs from last to first so that earlier start indices stay valid. For
			// example, "{{a}}" at index 4 becomes "$" followed by eight hex digits.
			for (int i = varInfo.Count-1; i >= 0; --i)
			{
				Tuple<int, int, uint> curTuple = varInfo[i];
				line = line.Remove(curTuple.Item1, (curTuple.Item2 - curTuple.Item1));
				line = line.Insert(curTuple.Item1, "$" + curTuple.Item3.ToString("X8"));
			}
			return line;
		}
		
		static void AssignData(byte[] newData)
		{
			byte[] buffer = new byte[4];
			var varTokens = variableTokenMap.Keys.ToArray<uint>();
			byte[][] tokens = new byte[varTokens.Length][];
			tokenPositionMap.Clear();
			for (int i = 0; i < varTokens.Length; ++i)
			{
			    tokens[i] = new byte[4];
				// Bytes are laid out big-endian. For 0x12345678 the pattern is 12 34 56 78, which
				// must match how the assembler emits the operand.
				tokens[i][0] = (byte)(varTokens[i] >> 24);
				tokens[i][1] = (byte)((varTokens[i] >> 16) & 255);
				tokens[i][2] = (byte)((varTokens[i] >> 8) & 255);
				tokens[i][3] = (byte)(varTokens[i] & 255);
			}
			for (int i = 0; i <= newData.Length - buffer.Length; ++i)
			{
				buffer[0] = newData[i];
				buffer[1] = newData[i+1];
				buffer[2] = newData[i+2];
				buffer[3] = newData[i+3];
				for (int j = 0; j < varTokens.Length; ++j)
				{
				    if  (buffer.SequenceEqual(tokens[j]))
					{
						// BitConverter reads these bytes little-endian, and Rotate32 is expected
						// to restore the original key.
						string token = variableTokenMap[GameData.RomData.Rotate32(System.BitConverter.ToUInt32(tokens[j], 0))];
						if (tokenPositionMap.ContainsKey(token))
						{
							throw new ProgramModException("Unexpected Duplicate Key in Data Occurred");
						}
						tokenPositionMap[token] = i;
					}
				}
			}
			// Every placeholder must occur exactly once in the assembled output, or processing
			// fails.
			if (tokenPositionMap.Count != varTokens.Length)
			{
				throw new ProgramModException("Did not obtain all keys");
			}
			data = newData;
		}
		
		static void AddVariable(string name)
		{
		}
	}
	
	public class ProgramMod
	{
		string name;
		public string Name { get { return name; } }
		
		public int ObjectCount { get { return programObjects.Count; } }
		List<ProgramObject> programObjects = new List<ProgramObject>();
		Dictionary<string, ProgramObject> programObjectMap = new Dictionary<string, ProgramObject>();
		
		public ProgramMod(string name)
		{
			this.name = name;
		}
		
		public void AddObject(ProgramObject sourceObject)
		{
			if (programObjectMap.ContainsKey(sourceObject.Name))
			{
				throw new Exception("Program Object of name \"" + sourceObject.Name + "\" already exists");
			}
			programObjectMap[sourceObject.Name] = sourceObject;
			programObjects.Add(sourceObject);
		}
		
		public void RemoveObject(string name)
		{
			throw new Exception("Not yet implemented");
		}
		
		public ProgramObject GetObject(string name)
		{
			if (!programObjectMap.ContainsKey(name))
			{
				throw new ArgumentException("Name does not exist in program object map");
			}
			return programObjectMap[name];
		}
		
		public string[] GetObjectNames()
		{
			List<string> objectNames = new List<string>();
			programObjects.ForEach( (x) => {
				objectNames.Add(x.Name);
			} );
			return objectNames.ToArray();
		}
	}
	
	public class ProgramModException : Exception
	{
		int lineNumber;
		public int LineNumber { get { return this.lineNumber; } }
		public ProgramModException() : base()
		{
		}
		
		public ProgramModException(string message) : base(message)
		{
		}
		
		public ProgramModException(string message, int lineNumber) : base(message)
		{
			this.lineNumber = lineNumber;
		}
	}
	
	/// <summary>
	/// Runs the external assembler in the working directory, using fixed file names for source,
	/// output and log.
	/// </summary>
	internal static class ProgramModHandler
	{
		const string compilerFilename = "superas";
		const string dummyFileName = "dummy.asm";
		const string dataFileName = "dummy.bin";
		const string logFileName = "dummy.log";
		
		static bool GenerateProc(string arguments)
		{
			var compiler = new System.Diagnostics.Process();
			compiler.StartInfo.UseShellExecute = false;
			compiler.StartInfo.RedirectStandardInput = true;
			compiler.StartInfo.RedirectStandardOutput = true;
			compiler.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
			compiler.StartInfo.CreateNoWindow = true;
			compiler.StartInfo.FileName = compilerFilename;
			compiler.StartInfo.Arguments = "\"" + arguments + "\"";
			compiler.Start();
			string compilerOutput;
			try
			{
				compiler.StandardInput.Flush();
				compiler.StandardInput.Close();
				compilerOutput = compiler.StandardOutput.ReadToEnd();
				compiler.WaitForExit();
			}
			catch
			{
				return false;
			}
			// Any console output from the assembler is treated as failure, and the working files
			// are removed.
			if (compilerOutput.Length > 0)
			{
				RemoveWorkingFiles();
				throw new ProgramModException("Compiler Returned Unexpected Result");
			}
			if (!File.Exists(dummyFileName))
			{
				throw new ProgramModException("Code File does not exist");
			}
			File.Delete(dummyFileName);
			if (!File.Exists(logFileName))
			{
				throw new ProgramModException("Log File does not exist");
			}
			File.Delete(logFileName);
			return true;
		}
		
		static void RemoveWorkingFiles()
		{
			string[] workingFiles = new string[] { logFileName, dataFileName, logFileName };
			foreach (string workingFile in workingFiles)
			{
				if (File.Exists(workingFile))
				{
					File.Delete(workingFile);
				}
			}
		}
		
		public static byte[] GetCompiledData(string[] lines)
		{
			RemoveWorkingFiles();
			File.WriteAllLines(dummyFileName, lines);
			if (GenerateProc(dummyFileName))
			{
				if (!File.Exists(dataFileName))
				{
					throw new ProgramModException("Data File does not exist");
				}
				byte[] compiledData = File.ReadAllBytes(dataFileName);
				File.Delete(dataFileName);
				return compiledData;
			}
			// Returns null when the wait fails. AssignData would then throw on newData.Length.
			return null;
		}
	}

}
