/*
 * Holds one sound effect node as a flat list of bytes. Load copies the bytes between address and
 * end out of the game data, SetData replaces them all at once, and GetData and WriteData hand them
 * back or store them at address. Size is the byte count, so it changes with SetData. Index-based
 * offsets and adding single items throw instead of working.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObreLor.GameData;
using ObreLor.Data;

namespace LorleRel.Sound
{
    public class EffectNode : CompositeData
    {
        private List<byte> values = new List<byte>();

        public override int Size
        {
            get { return values.Count; }
        }

        protected override Type childType
        {
            get { return typeof(byte[]); }
        }

        public EffectNode(GameSpec spec, uint start, uint end, CompositeData parent)
            : base(spec, start, end, parent) { }

        public EffectNode(GameSpec spec)
            : base(spec, true) { }

        public override uint GetOffset(int index)
        {
            throw new InvalidOperationException("This function is not allowed for EffectNode");
        }

        protected override void Create()
        {
            //Return empty node
        }

        protected override void Load()
        {
            // The span is end minus address; for example, address 0x100 and end 0x108 read 8
            // bytes, which are appended to the list.
            values.AddRange(gameSpec.Data.GetBlock(address, (int)(end - address)));
        }

        public void SetData(Object data)
        {
            Confirm(data);
            values.Clear();
            // The cast to byte[] throws for any other object type.
            values.AddRange((byte[])data);
        }

        public override byte[] GetData()
        {
            return values.ToArray();
        }

        public int AddData(Object data)
        {
            throw new InvalidOperationException("Add data not supported in EffectNode");
        }

        public override CompositeData GetCopy(GameSpec newGame)
        {
            EffectNode newNode = new EffectNode(newGame);
            // The copy gets its own lists; indexes and bytes are appended to them rather than
            // shared with this node.
            newNode.Indexes.AddRange(Indexes);
            newNode.values.AddRange(values);
            return newNode;
        }

        public override void WriteData()
        {
            gameSpec.Data.SetBlock(address, values.ToArray());
        }
    }
}
