using System;
using System.Linq;
using ObreLor.GameData;
using ObreLor.GameRom;

namespace ObreLor.GameUnit
{
    /// <summary>
    /// A unknown node, not sure what this is.
    /// There are a couple instances throughout KOFXII where nodes fall into a category outside of the purview of single out ascii
    /// or a stat/damage offset. Therefore, this functions like a blended node, containing some of what both types of nodes have to offer.
    /// </summary>
    public class GenericNode : DataNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericNode"/> class.
        /// </summary>
        /// <param name="spec">The Specifications of the game being handled.</param>
        /// <param name="address">The Address to start reading from.</param>
        /// <param name="type">The Type of node this is. This is a pseudonym. Type of Node is given on startup of the application.</param>
        public GenericNode(GameSpec spec, uint address, NodeType type)
            : base(spec, address, type)
        {
        }

        /// <summary>
        /// Gets the copy of the class.
        /// This is so that no one reference uses the same data container.
        /// </summary>
        /// <returns>A copy of this class.</returns>
        protected override DataNode GetCopy()
        {
            // The copy is built from the same spec, address and type this node was constructed
            // with. It is a separate object over the same address, not a shared reference to this
            // one.
            return new GenericNode(this.gameSpec, this.address, this.type);
        }
    }
}
