/*
 * Models one sound effect as a single leading byte followed by a group of EffectNode children.
 * Load reads that byte at the effect's address and builds the node group after it. GetData and
 * WriteData put the byte back in front of the group's bytes, and Size counts the group plus that
 * byte.
 */
using ObreLor.Data;
using ObreLor.GameData;
using System;

namespace ObreLor.Sound
{
    public class SoundEffect : CompositeData
    {
        private byte initialData;

        /// <summary>
        /// The extra one is the initialData byte that sits before the node data.
        /// </summary>
        public override int Size { get { return dataGroup.Size + 1; } }
        protected override Type childType { get { return typeof(EffectNode); } }

        public byte InitialData { get { return initialData; } set { initialData = value; } }
        public SoundEffect(GameSpec spec, uint address, uint end, CompositeData parent) :
            base(spec, address, end, parent)
        {
            
        }

        public SoundEffect(GameSpec spec, bool create = false) :
            base(spec, create)
        {

        }

        protected override void Load()
        {
            initialData = (byte) gameSpec.Data.Get8(address);

            dataGroup = new CompositeDataGroup(gameSpec, address, 2, 16, end, CreateChild,
                1, true);
        }

        protected override void Create()
        {
            dataGroup = new CompositeDataGroup(gameSpec, 2, 16,
                0x1, true);
        }

        protected CompositeData CreateChild(uint newAddress, uint newEnd)
        {
            return new EffectNode(gameSpec, newAddress, newEnd, this);
        }

        public EffectNode GetNodeByIndex(int index)
        {
            return (EffectNode) dataGroup.GetBlockByIndex(index);
        }

        public EffectNode GetNodeByOffset(uint offset)
        {
            return (EffectNode) dataGroup.GetBlockByOffset(offset);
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
            byte[] sourceData = dataGroup.GetData();
            // For example, a 10-byte group gives an 11-byte array: initialData at index 0 and the
            // group bytes at indexes 1 to 10.
            byte[] targetData = new byte[sourceData.Length + 1];

            sourceData.CopyTo(targetData, 1);

            targetData[0] = initialData;

            return targetData;
        }

        public override CompositeData GetCopy(GameSpec newGame)
        {
            // The object initializer sets initialData and a copy of dataGroup made for newGame
            // after the constructor has run, replacing whatever the constructor set.
            return new SoundEffect(newGame, false) { initialData = this.initialData, dataGroup = this.dataGroup.GetCopy(newGame) };
        }

        public override void WriteData()
        {
            // The base write runs first, then the leading byte is written at address itself.
            base.WriteData();
            gameSpec.Data.Set8(address, initialData);
        }

        public override void DataUpdateComplete()
        {
            base.DataUpdateComplete();
        }
    }
}
