/*
 * Pairs a name with an integer size in a small mutable value type.
 */
namespace LorleRel.GameRom
{
    public struct NodeValue
    {
        public string Name;
        public int Size;
        public NodeValue (string newName, int newSize)
        {
            Name = newName;
            Size = newSize;
        }
    }
}
