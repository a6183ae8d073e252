using System;
using System.Collections.Generic;
using ObreLor.GameData;

namespace ObreLor.GameRom
{
    /// <summary>
    /// One record of game data at a fixed address. Values are read and written by field name,
    /// through the layout NodeSpec holds for the node type. A buffered node keeps its values
    /// apart from the ROM until ApplyBuffer writes them back; clipboard copies are buffered.
    /// </summary>
    public class DataNode
    {
        protected GameSpec gameSpec;
        protected uint address;
        protected NodeType type;
        protected bool buffered;

        private Dictionary<string, uint> bufferValues = new Dictionary<string, uint>();

        public uint Address { get { return address; } }

        public GameSpec Spec { get { return gameSpec; } }

        /// <summary>
        /// The byte length comes from the node type's layout, so every node of a type has the same
        /// size.
        /// </summary>
        public int SizeInBytes { get { return NodeUtil.GetByteCountFromNode(type); } }

        public DataNode(GameSpec spec, uint address, NodeType type)
        {
            this.gameSpec = spec;
            this.address = address;
            this.type = type;
        }

        /// <summary>
        /// Places the node at another address, when the action holding it moves or re-lays its
        /// nodes.
        /// </summary>
        internal void SetAddress(uint newAddress)
        {
            address = newAddress;
        }

        public NodeType GetNodeType()
        {
            return type;
        }

        /// <summary>
        /// A buffered node answers from its buffer; a field not held there is read from the ROM.
        /// </summary>
        public uint GetValue(string field)
        {
            uint? supple = GetSuppleValue(field);

            if (supple.HasValue)
            {
                return supple.Value;
            }

            return ReadValue(field);
        }

        /// <summary>
        /// Unbuffered, the value goes straight into the ROM data; buffered, it waits for
        /// ApplyBuffer. The value is cut to the field's size.
        /// </summary>
        public virtual void SetValue(string field, uint value)
        {
            if (buffered)
            {
                // Checks the field name against the layout, as a direct write would.
                NodeSpec.GetValueOffset(type, field);
                bufferValues[field] = value;
            }
            else
            {
                WriteValue(field, value);
            }
        }

        /// <summary>
        /// Writes every buffered value to the node's address. The node reads and writes the ROM
        /// directly afterwards.
        /// </summary>
        public virtual void ApplyBuffer()
        {
            foreach (KeyValuePair<string, uint> pair in bufferValues)
            {
                WriteValue(pair.Key, pair.Value);
            }

            bufferValues.Clear();
            buffered = false;
        }

        /// <summary>
        /// The pending buffered value of a field, or null when the field holds none.
        /// </summary>
        protected uint? GetSuppleValue(string field)
        {
            if (buffered && bufferValues.ContainsKey(field))
            {
                return bufferValues[field];
            }

            return null;
        }

        /// <summary>
        /// A new node of the same class over the same address. Subclasses with their own
        /// constructors override this; the default is a member-wise copy with an empty buffer.
        /// </summary>
        protected virtual DataNode GetCopy()
        {
            DataNode copy = (DataNode)this.MemberwiseClone();
            copy.bufferValues = new Dictionary<string, uint>();
            copy.buffered = false;
            return copy;
        }

        /// <summary>
        /// With buffer set, the copy holds every field of the layout as it reads now, so later
        /// changes to the ROM do not reach it (clipboard items).
        /// </summary>
        public DataNode GetCopy(bool buffer)
        {
            DataNode copy = GetCopy();

            if (buffer)
            {
                string[] fields = NodeSpec.GetFieldNames(type);

                for (int i = 0; i < fields.Length; i++)
                {
                    copy.bufferValues[fields[i]] = this.GetValue(fields[i]);
                }

                copy.buffered = true;
            }

            return copy;
        }

        private uint ReadValue(string field)
        {
            int offset = (int)NodeSpec.GetValueOffset(type, field);

            switch (NodeSpec.GetValueSize(type, field))
            {
                case 1:
                    return gameSpec.Data.Get8(address, offset);
                case 2:
                    return gameSpec.Data.Get16(address, offset);
                default:
                    return gameSpec.Data.Get32(address, offset);
            }
        }

        private void WriteValue(string field, uint value)
        {
            uint fieldAddress = address + NodeSpec.GetValueOffset(type, field);

            switch (NodeSpec.GetValueSize(type, field))
            {
                case 1:
                    gameSpec.Data.Set8(fieldAddress, (byte)value);
                    break;
                case 2:
                    gameSpec.Data.Set16(fieldAddress, (ushort)value);
                    break;
                default:
                    gameSpec.Data.Set32(fieldAddress, value);
                    break;
            }
        }
    }
}
