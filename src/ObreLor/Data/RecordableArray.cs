/*
 * Holds a fixed-count array of 1-, 2- or 4-byte unsigned values read from the game data at a given
 * address, kept in memory as a list of uint. The constructor picks getter and setter delegates for
 * the value size and then loads every element through the getter. Whenever the array's address is
 * set, every 32-bit word listed in pointers is rewritten to that address. SetValue changes only
 * the in-memory list and accepts a value only when its runtime type matches the element type.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.GameRom;
using ObreLor.Records;

namespace ObreLor.Data
{
    public class RecordableArray : Recordable
    {
        /// <summary>
        /// Addresses of 32-bit words in the game data that hold this array's address;
        /// UpdatePointers rewrites them.
        /// </summary>
        uint[] pointers;
        private List<uint> values;
        private int valueSize;
        private int count;
        private Type type;
        
        private Func<int, uint> getter;
        private Action<int, uint> setter;

        public override bool MaintainData
        {
            get
            {
                return false;
            }
        }

        public override int SizeInBytes
        {
            get
            {
                // For example, 10 values of 2 bytes each take 20 bytes.
                return count * valueSize;
            }
        }

        protected override RecordSpaceGroup spaceGroup
        {
            get
            {
                return gameSpec.RecordMaster.ProgramSpace;
            }
        }

        public RecordableArray(GameSpec spec, uint address, int valueSize, int count, uint[] pointers)
            : base(spec, address, true)
        {
            if (valueSize != 1 && valueSize != 2 && valueSize != 4)
            {
                throw new Exception("ValueSize is incorrect. Expecting 1, 2 or 4");
            }

            this.valueSize = valueSize;
            this.count = count;
            this.pointers = pointers;

            // getter passes the element's byte offset x*valueSize alongside the base address,
            // while setter adds it to the address itself. For valueSize 4, element 3 sits 12 bytes
            // past the start.
            switch (valueSize)
            {
                case 1:
                    this.type = typeof(byte);
                    getter = (x) => (gameSpec.Data.Get8(address, x*valueSize));
                    setter = (x, y) => gameSpec.Data.Set8(address + (uint)(x * valueSize), (byte)y);
                    break;
                case 2:
                    this.type = typeof(ushort);
                    getter = (x) => (gameSpec.Data.Get16(address, x * valueSize));
                    setter = (x, y) => gameSpec.Data.Set16(address + (uint)(x * valueSize), (ushort)y);
                    break;
                case 4:
                    this.type = typeof(uint);
                    getter = (x) => (gameSpec.Data.Get32(address, x * valueSize));
                    setter = (x, y) => gameSpec.Data.Set32(address + (uint)(x * valueSize), y);
                    break;
            }

            // Load must run after the switch, since it reads every element through getter.
            this.Load();
        }

        private void Load()
        {
            this.values = new List<uint>();

            for (int i = 0; i < this.count; i++)
            {
                values.Add(getter(i));
            }
        }

        protected void UpdatePointers()
        {
            for (int i = 0; i < this.pointers.Length; i++)
            {
                gameSpec.Data.Set32(pointers[i], this.address);
            }
        }

        /// <summary>
        /// Runs the base behaviour first, then points every listed word at the new address.
        /// </summary>
        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();
            UpdatePointers();
        }

        public uint GetValue(int index)
        {
            return values[index];
        }

        /// <summary>
        /// value must be exactly a byte, ushort or uint to match valueSize. A boxed int such as 5
        /// is rejected even for a 4-byte array, and a null value throws on GetType.
        /// </summary>
        public void SetValue(int index, object value)
        {
            if (value.GetType() != this.type)
            {
                throw new ArgumentException("Object is not the correct type");
            }

            values[index] = Convert.ToUInt32(value);
        }
    }
}
