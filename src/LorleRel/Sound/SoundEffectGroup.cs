/*
 * Top-level container for all sound effects. It reads a 32-bit value at address, then a
 * CompositeDataGroup of SoundEffect children whose count comes from
 * gameSpec.Sound.SoundEffectCount, each one built by CreateChild. It has no parent, is marked
 * master, and cannot be created empty. GetData puts the 32-bit value in the first four bytes, most
 * significant first, followed by the group's bytes. WriteData lets the base class write first,
 * then stores the value at address.
 */
using System;
using System.Collections.Generic;
using ObreLor.Data;
using ObreLor.GameData;
using LorleRel.Records;

namespace LorleRel.Sound
{
    public class SoundEffectGroup : CompositeData
    {
        private uint initialData;
        public override int Size
        {
            // Four header bytes for the 32-bit initialData plus the group size.
            get { return dataGroup.Size + 4; }            
        }

        protected override Type childType
        {
            get { return typeof(SoundEffect); }
        }

        public uint InitialData { get { return initialData; } }

        public SoundEffectGroup(GameSpec spec, uint start, uint end)
            : base(spec, start, end, null)
        {
            isMaster = true;
        }

        protected override void Load()
        {
            initialData = gameSpec.Data.Get32(address, 0);
            dataGroup = new CompositeDataGroup(gameSpec, address, 4,
                gameSpec.Sound.SoundEffectCount, end, CreateChild, 4, false);
        }

        protected override void Create()
        {
            throw new InvalidOperationException("Create not supported in SoundEffectGroup");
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
            byte[] tmp = dataGroup.GetData();
            byte[] result = new byte[tmp.Length + 4];
            tmp.CopyTo(result, 4);
            // Most significant byte first, so 0x12345678 becomes 12 34 56 78.
            result[0] = (byte)((initialData >> 24) & 0xFF);
            result[1] = (byte)((initialData >> 16) & 0xFF);
            result[2] = (byte)((initialData >> 8) & 0xFF);
            result[3] = (byte)(initialData & 0xFF);
            return result; 
        }

        public override void WriteData()
        {
            base.WriteData();
            gameSpec.Data.Set32(address, initialData);
        }

        public override void DataUpdateComplete()
        {
            base.DataUpdateComplete();
        }
    }
}
