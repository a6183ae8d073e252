/*
 * Represents the whole table of sound effects. A 32-bit header value sits at the table's address,
 * followed by one SoundEffect per entry, with the count taken from
 * gameSpec.Sound.SoundEffectCount. The group is the master of its tree. GetData rebuilds the
 * header in big-endian order in front of the children's bytes, and SetSoundEffect swaps a single
 * effect into the group by index.
 */
using System;
using ObreLor.GameData;
using ObreLor.Data;

namespace ObreLor.Sound
{
    /// <summary>
    /// This represents all of the sound effects as a block.
    /// Manages adding sound effects into the set by each children container.
    /// </summary>
    public class SoundEffectGroup : CompositeData
    {
        private uint initialData;
                        
        /// <summary>
        /// The extra four is the 32-bit header in front of the effects.
        /// </summary>
        public override int Size { get { return dataGroup.Size + 4; } }
        protected override Type childType { get { return typeof(SoundEffect); } }
        public uint InitialData { get { return initialData; } }
        public SoundEffectGroup(GameSpec spec, uint start, uint end) :
            base(spec, start, end, null)
        {
            // The group has no parent, so it is flagged as the top of its data tree.
            isMaster = true;
        }

        protected override void Load()
        {
            initialData = gameSpec.Data.Get32(address);

            dataGroup = new CompositeDataGroup(gameSpec, address, 0x4, gameSpec.Sound.SoundEffectCount,
                end, CreateChild, 4, false);
        }

        /// <summary>
        /// Nothing is built here; the group only ever comes from existing data through Load.
        /// </summary>
        protected override void Create()
        {
        }

        private CompositeData CreateChild(uint start, uint end)
        {
            return new SoundEffect(gameSpec, start, end, this);
        }

        public SoundEffect GetEffectByIndex(int index)
        {
            return (SoundEffect)GetChildByIndex(index);
        }

        public SoundEffect GetEffectByOffset(uint offset)
        {
            return (SoundEffect)GetChildByOffset(offset);
        }

        public void SetSoundEffect(int index, SoundEffect newEffect)
        {
            dataGroup.SetBlockByIndex(index, newEffect);
        }

        public override byte[] GetData()
        {
            byte[] sourceData = dataGroup.GetData();
            byte[] targetData = new byte[sourceData.Length + 4];

            sourceData.CopyTo(targetData, 4);

            // The header is written big-endian, so an initialData of 0x01020304 becomes the bytes
            // 01 02 03 04.
            targetData[0] = (byte) ((initialData >> 24) & 0xFF);
            targetData[1] = (byte) ((initialData >> 16) & 0xFF);
            targetData[2] = (byte) ((initialData >> 8) & 0xFF);
            targetData[3] = (byte) (initialData & 0xFF);

            return targetData;
        }

        public override void WriteData()
        {
            base.WriteData();
            // As in SoundEffect, the base write runs before the header is written at address.
            gameSpec.Data.Set32(address, initialData);
        }

        public override void DataUpdateComplete()
        {
            base.DataUpdateComplete();
        }
    }
}
