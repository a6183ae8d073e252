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
        public Rectangle Box;
        public Color Color;
        /// <summary>
        /// Node the box was read from; the box is written back into it.
        /// </summary>
        public DataNode Node;

        public CollisionBox(string key, int index, Rectangle box, Color color, DataNode node)
        {
            Key = key;
            Index = index;
            Box = box;
            Color = color;
            Node = node;
        }
    }
}
