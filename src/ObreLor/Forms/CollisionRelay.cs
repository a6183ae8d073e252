using System;
using System.Collections.Generic;

namespace ObreLor.Forms
{
    /// <summary>
    /// Passes collision boxes between a sprite panel and the collision tab: the tab pushes the boxes
    /// of the current collision node, the panel reports a box the user has moved.
    /// </summary>
    public class CollisionRelay
    {
        /// <summary>
        /// Raised by the tab side when new boxes are pushed (the panel redraws).
        /// </summary>
        public event Action<List<CollisionBox>> BoxesChanged;
        /// <summary>
        /// Raised by the panel side when a box has been moved or resized.
        /// </summary>
        public event Action<CollisionBox> BoxMoved;

        public void SetBoxes(List<CollisionBox> boxes)
        {
            if (BoxesChanged != null) BoxesChanged(boxes);
        }

        public void MoveBox(CollisionBox box)
        {
            if (BoxMoved != null) BoxMoved(box);
        }
    }
}
