/*
 * Keeps a tagged group of sprite records, one per address, in a MappedRecordableList. Add turns
 * each address into a NormalSpriteDef recordable using GameLookupAddress, and the remove and clear
 * methods take maps back out by index. The lookup address can only change while the list is empty,
 * so maps added through Add share one lookup address.
 */
using System;
using System.Linq;

using ObreLor.GameData;
using ObreLor.Sprites;
using ObreLor.Data;

namespace ObreLor.User
{
    public class UserSpriteGroup
    {
        private LookupBlock lookupBlock;
        private string tag;
        private GameSpec spec;
        private MappedRecordableList recordableList;
        /// <summary>
        /// uint.MaxValue marks an unset lookup address; the constructor overwrites it with the
        /// given value.
        /// </summary>
        private uint realLookupAddress = uint.MaxValue;

        public uint[] Offsets
        {
            get { return recordableList.GetAddressList(); }
        }

        public string Tag { get { return tag; } }
        public MappedRecordableList RecordableList{ get { return recordableList; } }

        public uint RealLookupAddress { get { return realLookupAddress; } }
        /// <summary>
        /// A real address of 0x10 gives (0x10 + 0x400000) &gt;&gt; 1 = 0x200008.
        /// </summary>
        public uint GameLookupAddress { get { return (realLookupAddress + 0x400000u) >> 1; } }

        public UserSpriteGroup(GameSpec gameSpec, uint[] addresses, uint srcRealLookupAddress, string newTag = "")
        {
            spec = gameSpec;
            tag = newTag;

            // The list is given a callback that does nothing.
            recordableList = new MappedRecordableList(spec, (x) => { });
            realLookupAddress = srcRealLookupAddress;
            // A null array is skipped here, whereas calling Add with null later throws.
            if (addresses != null)
            {
                Add(addresses);
            }
        }

        private void ValidateAddressEntry(uint[] addresses)
        {
            if (addresses == null)
            {
                throw new ArgumentException("Addresses Validation Error");
            }
        }

        public void Clear()
        {
            // The count is read once at the start, and index 0 is removed that many times.
            for (int i = recordableList.MapCount; i > 0; i--)
            {
                recordableList.RemoveMap(0);
            }
        }

        public void ChangeRealLookupAddress(uint newRealLookupAddress)
        {
            if (recordableList.MapCount > 0)
            {
                throw new InvalidOperationException("Recordable cannot contain any sprites while changing lookup address");
            }
            realLookupAddress = newRealLookupAddress;
        }

        public void SetTag(string newTag)
        {
            if (newTag == "")
            {
                throw new ArgumentException("New Tag cannot be empty");
            }
            tag = newTag;
        }

        public void Remove(int index)
        {
            recordableList.RemoveMap(index);
        }

        public void Remove(int[] indexes)
        {
            // Works from the last entry of the array back to the first, so for indexes given in
            // ascending order the highest index is removed first.
            for (int i = indexes.Length - 1; i >= 0; i--)
            {
                recordableList.RemoveMap(indexes[i]);
            }
        }

        public void Add(uint address)
        {
            // uint.MaxValue is rejected as an address, the same value the group uses for an unset
            // lookup address.
            if (address == uint.MaxValue)
            {
                throw new ArgumentException("Address and/or Lookup Block cannot be 0");
            }
            recordableList.AddMap(NormalSpriteDef.GetRecordable(spec, address, GameLookupAddress, false, true));
        }

        public void Add(uint[] addresses)
        {
            ValidateAddressEntry(addresses);
            for (int i = 0; i < addresses.Length; i++)
            {
                Add(addresses[i]);
            }
        }

        public uint GetAddress(int index)
        {
            return recordableList.GetMap(index).Address;
        }

        public int Count
        {
            get
            {
                return recordableList.MapCount;
            }
        }
    }
}
