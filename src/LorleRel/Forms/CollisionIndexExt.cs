/*
 * Holds an integer index paired with a type string, and can make a copy of itself.
 */
namespace LorleRel.Forms
{
    public struct CollisionIndexExt
    {
        public int index;
        public string type;

        public CollisionIndexExt(int newIndex, string newType)
        {
            index = newIndex;
            type = newType;
        }

        /// <summary>
        /// Builds a new value from the same index and type.
        /// </summary>
        public CollisionIndexExt GetCopy()
        {
            return new CollisionIndexExt(index, type);
        }
    }
}
