using System;
using System.Collections.Generic;
using LorleRel.GameRom;

namespace ObreLor.GameRom
{
    /// <summary>
    /// The field layout of every node type: fields in byte order, each 1, 2 or 4 bytes, big-endian
    /// like the rest of the ROM. A field's offset is the sum of the sizes before it, and a node's
    /// size is the sum of all of them.
    /// JJ nodes begin with their code byte (the 0x20 motions with the 16-bit word 0x0020); the high
    /// bit of byte 2 of a motion ends its chain. SF nodes begin with nodeCode: the low bits give the
    /// length in 8-byte units (1 to 3), bit 7 marks a function call, and 0xFF is the action footer.
    /// </summary>
    public static class NodeSpec
    {
        private static Dictionary<NodeType, NodeValue[]> layouts = new Dictionary<NodeType, NodeValue[]>()
        {
            // SF actions
            { NodeType.ActionHeader, new NodeValue[] { V("headerFlags", 2), V("headerParam", 2) } },
            { NodeType.ActionFooter, new NodeValue[] { V("nodeCode", 1), V("param1", 1), V("param2", 2) } },
            { NodeType.Motion8, MotionSF(8) },
            { NodeType.Motion16, MotionSF(16) },
            { NodeType.Motion24, MotionSF(24) },
            { NodeType.FunctionCall8, FunctionCallSF(8) },
            { NodeType.FunctionCall16, FunctionCallSF(16) },
            { NodeType.FunctionCall24, FunctionCallSF(24) },

            // Collision boxes, named by their byte length
            { NodeType.Collision4, new NodeValue[] { V("x", 1), V("y", 1), V("width", 1), V("height", 1) } },
            { NodeType.Collision8, Box(8) },
            { NodeType.Collision12, Box(12) },
            { NodeType.Collision16, Box(16) },
            { NodeType.Collision20, Box(20) },

            // One index per collision group
            { NodeType.AllCollisionNG, AllCollisionSF() },
            { NodeType.AllCollision2I, AllCollisionSF() },
            { NodeType.AllCollision3S, AllCollisionSF() },
            { NodeType.AllCollisionJJBA, new NodeValue[] { V("base", 1), V("hittable1", 1), V("hittable2", 1), V("hittable3", 1), V("attack1", 1), V("attack2", 1), V("param6", 2) } },

            // Properties
            { NodeType.TweakMotion, Values(8) },
            { NodeType.Acceleration, Values(8) },
            { NodeType.AttackDetails, Values(16) },
            { NodeType.MissileConfig, Values(16) },
            { NodeType.TrickDef, Values(8) },
            { NodeType.TrickDefAlt, Values(8) },
            { NodeType.InputSpec, Values(4) },
            { NodeType.CommandHeader, Values(4) },
            { NodeType.CommandLever, Values(4) },
            { NodeType.CommandFooter, Values(4) },
            { NodeType.PaletteSpec, Values(8) },
            { NodeType.SupportGfxSpec, Values(8) },
            { NodeType.SupportGfxSpecExt, Values(16) },
            { NodeType.ThrownOpponentSpec, Values(8) },
            { NodeType.SASettings, new NodeValue[] { V("flags", 4), V("value4", 4) } },
            { NodeType.RawSampleHeader, Values(8) },
            { NodeType.RawSampleDataRef, Values(8) },
            { NodeType.EnemyCtrl, Values(8) },
            { NodeType.SAEffect, Values(8) },
            { NodeType.Test, Values(4) },
            { NodeType.ThrownOpponentSpecJJ, Values(8) },

            // JJ actions
            { NodeType.Motion12, new NodeValue[] { V("code", 1), V("param1", 1), V("flags", 1), V("param3", 1), V("spriteAddr", 4), V("param8", 4) } },
            { NodeType.Motion32, new NodeValue[] { V("code", 2), V("flags", 1), V("param3", 1), V("spriteAddr", 4), V("allCollision", 2), V("param10", 2),
                V("param12", 4), V("param16", 4), V("param20", 4), V("param24", 4), V("param28", 4) } },
            { NodeType.MotionJJ_NoSprite, new NodeValue[] { V("code", 2), V("flags", 1), V("param3", 1), V("param4", 4),
                V("param8", 4), V("param12", 4), V("param16", 4), V("param20", 4), V("param24", 4) } },
            { NodeType.Action_x01, Jump() },
            { NodeType.Action_x03, Code() },
            { NodeType.Action_x04, Jump() },
            { NodeType.Action_x05, Code() },
            { NodeType.Action_x06, Code() },
            { NodeType.Action_x07, Code() },
            { NodeType.Action_x08, Code() },
            { NodeType.Action_x0B, Jump() },
            { NodeType.Action_x0C, Code() },
            { NodeType.Action_x0D, Code() },
            // The pointers that follow an x0E belong to its nested action group, not to the node.
            { NodeType.Action_x0E, Code() },
            { NodeType.Action_x0F, Code() },
            { NodeType.Action_x10, Code() },
            { NodeType.Action_x12, Code() },
        };

        /// <summary>
        /// Byte offset of a field from the start of the node. Throws ArgumentException when the
        /// type has no such field.
        /// </summary>
        public static uint GetValueOffset(NodeType type, string field)
        {
            NodeValue[] layout = GetLayout(type);
            uint offset = 0;

            for (int i = 0; i < layout.Length; i++)
            {
                if (layout[i].Name == field)
                {
                    return offset;
                }

                offset += (uint)layout[i].Size;
            }

            throw new ArgumentException(String.Format("NodeSpec: {0} has no field {1}", type, field));
        }

        public static int GetValueSize(NodeType type, string field)
        {
            NodeValue[] layout = GetLayout(type);

            for (int i = 0; i < layout.Length; i++)
            {
                if (layout[i].Name == field)
                {
                    return layout[i].Size;
                }
            }

            throw new ArgumentException(String.Format("NodeSpec: {0} has no field {1}", type, field));
        }

        public static string[] GetFieldNames(NodeType type)
        {
            return Array.ConvertAll(GetLayout(type), x => x.Name);
        }

        public static int GetByteCount(NodeType type)
        {
            int count = 0;
            Array.ForEach(GetLayout(type), x => count += x.Size);
            return count;
        }

        private static NodeValue[] GetLayout(NodeType type)
        {
            if (!layouts.ContainsKey(type))
            {
                throw new ArgumentException(String.Format("NodeSpec: no layout for {0}", type));
            }

            return layouts[type];
        }

        #region Layout parts
        private static NodeValue V(string name, int size)
        {
            return new NodeValue(name, size);
        }

        /// <summary>
        /// 8 bytes: code, flags (bit 0 flip X, bit 1 flip Y), sprite index, gfx1. 16 bytes add gfx2
        /// (all-collision index) and tweakMotion (attack index); 24 bytes add gfx3 and param20.
        /// </summary>
        private static NodeValue[] MotionSF(int length)
        {
            List<NodeValue> result = new List<NodeValue>() { V("nodeCode", 1), V("flags", 1), V("spriteIndex", 2), V("gfx1", 4) };

            if (length > 8)
            {
                result.Add(V("gfx2", 4));
                result.Add(V("tweakMotion", 4));
            }

            if (length > 16)
            {
                result.Add(V("gfx3", 4));
                result.Add(V("param20", 4));
            }

            return result.ToArray();
        }

        private static NodeValue[] FunctionCallSF(int length)
        {
            List<NodeValue> result = new List<NodeValue>() { V("nodeCode", 1), V("functionCode", 1), V("param2", 2) };

            for (int i = 4; i < length; i += 4)
            {
                result.Add(V("param" + i, 4));
            }

            return result.ToArray();
        }

        private static NodeValue[] Box(int length)
        {
            List<NodeValue> result = new List<NodeValue>() { V("x", 2), V("y", 2), V("width", 2), V("height", 2) };

            for (int i = 8; i < length; i += 4)
            {
                result.Add(V("param" + i, 4));
            }

            return result.ToArray();
        }

        private static NodeValue[] AllCollisionSF()
        {
            return new NodeValue[] { V("hittable", 1), V("extended", 1), V("throw", 1), V("throwable", 1), V("attack", 1), V("base", 1), V("param6", 2) };
        }

        private static NodeValue[] Values(int length)
        {
            List<NodeValue> result = new List<NodeValue>();

            for (int i = 0; i < length; i += 4)
            {
                result.Add(V("value" + i, 4));
            }

            return result.ToArray();
        }

        private static NodeValue[] Code()
        {
            return new NodeValue[] { V("code", 1), V("param1", 1), V("param2", 2) };
        }

        private static NodeValue[] Jump()
        {
            return new NodeValue[] { V("code", 1), V("param1", 1), V("param2", 2), V("jumpAddress", 4) };
        }
        #endregion
    }
}
