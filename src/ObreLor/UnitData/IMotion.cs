/*
 * Motion contract exposing a sprite reference by index or by settable address, flip flags and
 * MotionIndexes.
 */
using System.Collections.Generic;

namespace ObreLor.UnitData
{
    public interface IMotion
    {
        bool SpriteByIndex { get; }
        bool SpriteByAddress { get; }
        int SpriteIndex { get; }
        uint SpriteAddress { get; set; }
        Dictionary<int, string> MotionIndexes { get; }
        bool FlipX { get; }
        bool FlipY { get; }
    }
}
