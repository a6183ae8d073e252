/*
 * Models one sound effect as a single leading byte followed by a group of EffectNode children.
 * Load reads that byte at address and builds a CompositeDataGroup over the rest, with CreateChild
 * turning each address range into an EffectNode. Create builds an empty group instead. GetData
 * rebuilds the bytes as the leading byte plus the group's bytes. WriteData lets the base class
 * write first and then stores the leading byte at address.
 */
using System;
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.Data;

namespace LorleRel.Sound
{
    public class SoundEffect : CompositeData
    {
        private byte initialData;

        public override int Size
        {
            // One byte for initialData comes ahead of the group, so a 10-byte group gives 11.
            get { return dataGroup.Size + 1; }
        }

        protected override Type childType
        {
            get { return typeof(EffectNode); }
        }

        public byte InitialData
        { get { return initialData; } set { initialData = value; } }

        public SoundEffect(GameSpec spec, uint address, uint end, CompositeData parent)
            : base(spec, address, end, parent) { }

        public SoundEffect(GameSpec spec, bool create = false)
            : base(spec, create) { }

        protected override void Load()
        {
            initialData = gameSpec.Data.Get8(address, 0);
            // The settings 2, 16, 1 and true match those in Create, so loaded and newly created
            // effects use the same group layout.
            dataGroup = new CompositeDataGroup(gameSpec, address, 2, 16, end, 
                CreateChild, 1, true);
        }

        protected override void Create()
        {
            dataGroup = new CompositeDataGroup(gameSpec, 2, 16, 1, true);
        }

        protected CompositeData CreateChild(uint newAddress, uint newEnd)
        {
            return new EffectNode(gameSpec, newAddress, newEnd, this);
        }

        public EffectNode GetNodeByIndex(int index)
        {
            return (EffectNode)dataGroup.GetBlockByIndex(index);
        }

        public EffectNode GetNodeByOffset(uint offset)
        {
            return (EffectNode)dataGroup.GetBlockByOffset(offset);
        }

        public void SetEffectNode(int index, EffectNode newNode)
        {
            dataGroup.SetBlockByIndex(index, newNode);
        }

        public void AddNode(EffectNode node, int index = -1)
        {
            dataGroup.AddBlock(node, index);
        }

        public override byte[] GetData()
        {
            byte[] tmp = dataGroup.GetData();
            byte[] result = new byte[tmp.Length + 1];
            // The group's bytes start at index 1, which leaves index 0 for initialData.
            tmp.CopyTo(result, 1);
            result[0] = initialData;
            return result;
        }

        public override CompositeData GetCopy(GameSpec newGame)
        {
            // The copy takes the group's own GetCopy for newGame and the same leading byte.
            return new SoundEffect(newGame) { initialData = initialData, dataGroup = dataGroup.GetCopy(newGame) };
        }

        public override void WriteData()
        {
            base.WriteData();
            gameSpec.Data.Set8(address, initialData);
        }

        public override void DataUpdateComplete()
        {
            base.DataUpdateComplete();
        }
    }
}
