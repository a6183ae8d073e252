using System;
using System.Collections.Generic;
using ObreLor.GameData;
using LorleRel.Records;

namespace LorleRel.Data
{
    /// <summary>
    /// Holds a fixed count of 1-, 2- or 4-byte values starting at address, cached as uint whatever
    /// their size. Each entry in pointers is a location that receives the array's address whenever
    /// the address moves.
    /// </summary>
    public class RecordableArray : Recordable
    {
        // Few things to note
        // Always set up pointers after a creation or rebuild command
        // The reason the the pointers are kept as a list of locations and not one top address is that sometimes
        //     the data will not have a direct structure such as variable arrays

        /// <summary>
        /// The pointers to this struct. Try and set these up once they exist
        /// </summary>
        private uint[] pointers;
        /// <summary>
        /// The values that this struct contains
        /// </summary>
        private List<uint> values;
        /// <summary>
        /// How big is a value within this struct
        /// </summary>
        private int valueSize;
        /// <summary>
        /// How many values are in this struct
        /// </summary>
        private int count;
        /// <summary>
        /// The C# type matching the value size
        /// </summary>
        private Type type;
        /// <summary>
        /// A function for getting this specific value
        /// </summary>
        private Func<int, uint> getter;
        /// <summary>
        /// A function for setting this specific value
        /// </summary>
        private Action<int, uint> setter;

        /// <summary>
        /// We don't want actual structs in memory since they can't be changed by us
        /// </summary>
        public override bool MaintainData
        {
            get { return false; }
        }
        /// <summary>
        /// We can calculate the byte length of a struct easily enough
        /// </summary>
        public override int SizeInBytes
        {
            get
            {
                // For example, 10 values of 2 bytes give 20 bytes.
                return count * valueSize;
            }
        }
        /// <summary>
        /// All overlay entires must use program space
        /// </summary>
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
            // Validate the field size
            if (valueSize != 1 && valueSize != 2 && valueSize != 4)
            {
                // Thrown before any field is set, so no partly built object exists.
                throw new Exception("ValueSize is incorrect. Expecting 1, 2 or 4");
            }

            this.valueSize = valueSize;
            this.count = count;
            this.pointers = pointers;

            // Setup the functions so we can use the same methods for each struct type                                           
            switch (valueSize)
            {
                case 1:
                    type = typeof(byte);
                    // Index x reads at byte offset x * valueSize, so with 4-byte values index 3
                    // reads 12 bytes past address.
                    getter = (x) => gameSpec.Data.Get8(address, x * valueSize);
                    setter = (x, y) => gameSpec.Data.Set8(address + (uint)(x * valueSize), (byte)y);
                    break;
                case 2:
                    type = typeof(ushort);
                    getter = (x) => gameSpec.Data.Get16(address, x * valueSize);
                    setter = (x, y) => gameSpec.Data.Set16(address + (uint)(x * valueSize), (ushort)y);
                    break;
                case 4:
                    type = typeof(uint);
                    getter = (x) => gameSpec.Data.Get32(address, x * valueSize);
                    setter = (x, y) => gameSpec.Data.Set32(address + (uint)(x * valueSize), y);
                    break;
            }

            // Finally load values
            Load();
        }

        /// <summary>
        /// Needs getter assigned first, so it runs last in the constructor. Replaces the cached
        /// list, and a count of 0 gives an empty list.
        /// </summary>
        private void Load()
        {
            values = new List<uint>();
            // Get the values using the getter
            for (int i = 0; i < count; i++)
            {
                values.Add(getter(i));
            }
        }

        protected void UpdatePointers()
        {
            // Set the pointers using the address
            for (int i = 0; i < pointers.Length; i++)
            {
                // Each pointer location always receives the full 32-bit address, even when the
                // values are 1 or 2 bytes wide.
                gameSpec.Data.Set32(pointers[i], address);
            }
        }

        protected override void AfterSetAddress()
        {
            base.AfterSetAddress();
            // Runs after the base call so the pointers receive the address as it stands once the
            // base has handled the move.
            UpdatePointers();
        }

        public uint GetValue(int index)
        {
            // Returns the cached value read by Load. An index outside 0 to count - 1 throws.
            return values[index];
        }

        public void SetValue(int index, object value)
        {
            // The type must match exactly, so an int passed to a 1-byte array throws even when the
            // number would fit in a byte.
            if (value.GetType() != type)
            {
                throw new ArgumentException("Object is not the correct type");
            }
            values[index] = Convert.ToUInt32(value);
        }
    }
}
