/*
 * Holds the mutable view and edit state of a sprite panel as public fields. GetDefaultState
 * returns an instance with empty collections, zeroed axes and counters, both modes set to None and
 * zoom at 1.0.
 */
using System.Collections.Generic;
using System.Drawing;
using ObreLor.Controls.Sprites;

namespace ObreLor.Forms
{
    public class SpritePanelState
    {
        public Point CamPosition;
        public int AxisX;
        public int AxisY;
        public int StartAxisX;
        public int StartAxisY;
        public List<SpriteInfo> SpriteInfoSet;
        public int ActiveSpriteCount;
        public List<int> ActivateQueue;
        public int QueueIndex;
        public int SelectedIndex;
        public Dictionary<int, bool> LockedIndexes;
        public bool MoveAssigned;
        public ModifyMode PrevModifyMode;
        public List<CollisionBox> AllBoxes;
        public bool MovingBox;
        public ModifyMode ModifyMode;
        /// <summary>
        /// Only Zoom has an initializer. An instance made with new keeps its lists, queue and
        /// dictionary null until they are assigned.
        /// </summary>
        public double Zoom = 1.0;

        /// <summary>
        /// Each call builds new, unshared collections, so states from separate calls never alias
        /// one another's lists.
        /// </summary>
        public static SpritePanelState GetDefaultState()
        {
            SpritePanelState spritePanelState = new SpritePanelState();
            spritePanelState.CamPosition = new Point();
            spritePanelState.SpriteInfoSet = new List<SpriteInfo>();
            spritePanelState.LockedIndexes = new Dictionary<int, bool>();
            spritePanelState.AllBoxes = new List<CollisionBox>();
            spritePanelState.ActivateQueue = new List<int>();
            spritePanelState.PrevModifyMode = ModifyMode.None;
            spritePanelState.AllBoxes = new List<CollisionBox>();
            spritePanelState.Zoom = 1.0;
            spritePanelState.AxisX = 0;
            spritePanelState.AxisY = 0;
            spritePanelState.StartAxisX = 0;
            spritePanelState.StartAxisY = 0;
            spritePanelState.ActiveSpriteCount = 0;
            spritePanelState.QueueIndex = 0;
            spritePanelState.SelectedIndex = 0;
            spritePanelState.MoveAssigned = false;
            spritePanelState.MovingBox = false;
            spritePanelState.ModifyMode = ModifyMode.None;
            return spritePanelState;
        }
    }
}
