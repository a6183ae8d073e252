/*
 * Holds one node of a sound effect as a flat list of bytes. Load copies the bytes between the
 * node's address and end out of the game data. SetData and GetData replace or read the list as a
 * whole, and WriteData writes it back starting at the same address. Offsets and appending are
 * rejected, so owners such as SoundEffect handle the node only as one run of bytes.
 */
using ObreLor.Data;
using ObreLor.GameData;
using System;
using System.Collections.Generic;

namespace ObreLor.Sound
{    
    public class EffectNode : CompositeData
    {        
        /// <summary>
        /// Backing store for the node. Size reports its count, so the node's size follows whatever
        /// was last loaded or set.
        /// </summary>
        private List<byte> values = new List<byte>();

        public override int Size { get { return values.Count; } }

        protected override Type childType { get { return typeof(byte[]); } }

        public EffectNode(GameSpec spec, uint start, uint end, CompositeData parent) :
            base(spec, start, end, parent)
        {
            
        }

        public EffectNode(GameSpec spec) : 
            base(spec, true) { }

        public override uint GetOffset(int index)
        {
            throw new InvalidOperationException("This function is not allowed for EffectNode");
        }

        protected override void Create()
        {
            
        }

        protected override void Load()
        {
            // The length is end minus address, so a node spanning 0x100 to 0x10C loads 12 bytes.
            values.AddRange(gameSpec.Data.GetBlock(address, (int) (end - address)));
        }

        public void SetData(object data)
        {
            // Confirm runs before the cast, and the cast needs the argument to be a byte[].
            Confirm(data);

            values.Clear();
            values.AddRange((byte[]) data);
        }

        public override byte[] GetData()
        {
            return values.ToArray();
        }

        public int AddData(object data)
        {
            throw new InvalidOperationException("Add data not supported in EffectNode");
        }

        public override CompositeData GetCopy(GameSpec newGame)
        {
            // The copy is made with the creating constructor for the new game, then gets this
            // node's indexes and bytes.
            EffectNode node = new EffectNode(newGame);
            node.Indexes.AddRange(Indexes);
            node.values.AddRange(values);
            return node;
        }

        public override void WriteData()
        {
            // The whole list is written from address onward, and its length is not compared with
            // end here.
            gameSpec.Data.SetBlock(address, values.ToArray());
        }
    }
}
