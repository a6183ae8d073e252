namespace ObreLor.GameRom
{
    public static class NodeUtil
    {
        /// <summary>
        /// The byte length of a node type, the sum of its NodeSpec field sizes.
        /// </summary>
        public static int GetByteCountFromNode(NodeType type)
        {
            return NodeSpec.GetByteCount(type);
        }
    }
}
