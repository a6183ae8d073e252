using System.Collections.Generic;
using System.Drawing;

namespace SpriteCreator
{
    /// <summary>
    /// Provides information about the group of tiles the sprite creates
    /// </summary>
    public interface ISpriteParams
    {
        /// <summary>
        /// Number of tile groups the sprite produces.
        /// </summary>
        int              TileGroupCount { get; }
        /// <summary>
        /// One bounding rectangle per tile group.
        /// </summary>
        List<Rectangle>  GroupRects     { get; }
    }
}
