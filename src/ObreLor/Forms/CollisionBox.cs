using System.Drawing;
using ObreLor.GameRom;

namespace ObreLor.Forms
{
    /// <summary>
    /// One collision rectangle shown on a sprite panel. Box is in sprite units around the axis, with
    /// Y growing downward as on screen.
    /// </summary>
    public class CollisionBox
    {
        /// <summary>
        /// Collision key of the box, as in UnitSpec.AllCollisionIndexNames ("base", "hittable1"...).
        /// </summary>
        public string Key;
        /// <summary>
        /// Index of the collision node in its property group.
        /// </summary>
        public int Index;
        /// <summary>
        /// Position of the box inside its node, for nodes holding more than one box.
        /// </summary>
        public int SubIndex;
        public Rectangle Box;
        public Color Color;
        /// <summary>
        /// Node the box was read from; the box is written back into it.
        /// </summary>
        public DataNode Node;

        public CollisionBox(string key, int index, int subIndex, Rectangle box, Color color, DataNode node)
        {
            Key = key;
            Index = index;
            SubIndex = subIndex;
            Box = box;
            Color = color;
            Node = node;
        }
    }
}
