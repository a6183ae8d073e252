/*
 * Keeps named variables of five types (int, short, byte, string, bool) in a VariableHost with one
 * dictionary per type, and stores them in a binary file. The type tags 0 to 4 used by GetAll are
 * the same tags SaveData writes before each key and LoadData switches on to choose a reader, so
 * the three must change together. LoadBaseData clears the host and then calls
 * gameSpec.InitVariables. LoadData adds to whatever the host already holds, because it does not
 * clear it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ObreLor.GameData;


namespace ObreLor.User {
    public class GuideVariable : UserMap {
        /// <summary>
        /// Created once in the constructor and never replaced, so a VarHost reference stays valid
        /// across loads.
        /// </summary>
        private VariableHost varHost;
        public VariableHost VarHost {
            get {
                return varHost;
            }
        }

        public override int GuideIndex {
            get {
                return 18;
            }
        }

        public override string GuideKey {
            get {
                return "GuideVariable";
            }
        }

        public override string PathName {
            get {
                return "data";
            }
        }

        public override string Filename {
            get {
                return "variables.dat";
            }
        }

        public GuideVariable(GameSpec spec)
            : base(spec) {
            varHost = new VariableHost();
        }

        public override void LoadBaseData() {
            varHost.Clear();

            gameSpec.InitVariables();
        }

        public override void Clear() {
            varHost.Clear();
        }

        public override void LoadData(BinaryReader r) {
            uint count = r.ReadUInt32();

            // Each record is a tag byte, a BinaryReader length-prefixed key, then a value whose
            // width depends on the tag. A tag outside 0 to 4 reads no value and sets nothing. A
            // repeated key of the same type keeps the last value.
            for(int i = 0;i < count; i++) {
                byte type = r.ReadByte();
                string key = r.ReadString();

                switch(type) {
                    case 0:
                        varHost.Set(key, r.ReadInt32());
                        break;

                    case 1:
                        varHost.Set(key, r.ReadInt16());
                        break;

                    case 2:
                        varHost.Set(key, r.ReadByte());
                        break;

                    case 3:
                        varHost.Set(key, r.ReadString());
                        break;

                    case 4:
                        varHost.Set(key, r.ReadBoolean());
                        break;
                }

            }
        }

        public override void SaveData(BinaryWriter w) {
            // This sum equals the number of tuples GetAll returns, so the count matches the
            // records written. A key held under two types counts twice and is written twice.
            int counter = varHost.GetTotalCount();
            w.Write((uint)counter);

            Tuple<byte, string, object>[] vars = varHost.GetAll();
            foreach(Tuple<byte, string, object> k in vars) {
                byte type = k.Item1;
                w.Write(type);
                w.Write(k.Item2);

                // Each Item3 was boxed from the dictionary matching its tag, so each unboxing cast
                // here matches its type exactly.
                switch(type) {
                    case 0:
                        w.Write((int)k.Item3);
                        break;

                    case 1:
                        w.Write((short)k.Item3);
                        break;

                    case 2:
                        w.Write((byte)k.Item3);
                        break;

                    case 3:
                        w.Write((string)k.Item3);
                        break;

                    case 4:
                        w.Write((bool)k.Item3);
                        break;
                }
            }

        }
    }

    /// <summary>
    /// Each Set touches only its own type's dictionary, so one key can hold an int and a string at
    /// the same time.
    /// </summary>
    public class VariableHost {
        private Dictionary<string, int> varInt = new Dictionary<string, int>();
        private Dictionary<string, short> varShort = new Dictionary<string, short>();
        private Dictionary<string, byte> varByte = new Dictionary<string, byte>();
        private Dictionary<string, string> varString = new Dictionary<string, string>();

        private Dictionary<string, bool> varFlag = new Dictionary<string, bool>();

        public VariableHost() {
        }

        public bool Contains(string key) {
            return varInt.ContainsKey(key) || varShort.ContainsKey(key) ||
                varByte.ContainsKey(key) || varString.ContainsKey(key) ||
                varFlag.ContainsKey(key);
        }

        /// <summary>
        /// The overload is picked by the argument's static type: Set(k, 5) goes to varInt, and only
        /// Set(k, (byte)5) reaches varByte.
        /// </summary>
        public void Set(string key, int source) {
            varInt[key] = source;
        }

        public void Set(string key, short source) {
            varShort[key] = source;
        }

        public void Set(string key, byte source) {
            varByte[key] = source;
        }

        public void Set(string key, string source) {
            varString[key] = source;
        }

        public void Set(string key, bool source) {
            varFlag[key] = source;
        }

        /// <summary>
        /// Each getter reads only its own dictionary and throws KeyNotFoundException when the key
        /// is absent there, even if Contains is true because of another type.
        /// </summary>
        public int GetInt(string key) {
            return varInt[key];
        }

        public short GetShort(string key) {
            return varShort[key];
        }

        public byte GetByte(string key) {
            return varByte[key];
        }

        public string GetString(string key) {
            return varString[key];
        }

        public bool GetFlag(string key) {
            return varFlag[key];
        }

        public void Clear() {
            varInt.Clear();
            varShort.Clear();
            varByte.Clear();
            varString.Clear();
            varFlag.Clear();
        }

        public int GetTotalCount() {
            return varInt.Count + varShort.Count +
                varByte.Count + varString.Count + varFlag.Count;
        }

        /// <summary>
        /// The result lists all ints, then shorts, bytes, strings and flags, each tagged with its
        /// position in that order. Within a type the order is the dictionary's enumeration order.
        /// </summary>
        public Tuple<byte, string, object>[] GetAll() {
            List<Tuple<byte, string, object>> src = new List<Tuple<byte, string, object>>();

            string[] keys = varInt.Keys.ToArray();
            for(int i = 0;i < keys.Length; i++) {
                src.Add(new Tuple<byte, string, object>(0, keys[i], varInt[keys[i]]));
            }

            keys = varShort.Keys.ToArray();
            for(int i = 0;i < keys.Length; i++) {
                src.Add(new Tuple<byte, string, object>(1, keys[i], varShort[keys[i]]));
            }

            keys = varByte.Keys.ToArray();
            for(int i = 0;i < keys.Length; i++) {
                src.Add(new Tuple<byte, string, object>(2, keys[i], varByte[keys[i]]));
            }

            keys = varString.Keys.ToArray();
            for(int i = 0;i < keys.Length; i++) {
                src.Add(new Tuple<byte, string, object>(3, keys[i], varString[keys[i]]));
            }

            keys = varFlag.Keys.ToArray();
            for(int i = 0;i < keys.Length; i++) {
                src.Add(new Tuple<byte, string, object>(4, keys[i], varFlag[keys[i]]));
            }

            return src.ToArray();
        }

    }
}
