/*
 * Guide data variant whose constructor runs the base constructor, then sets ForceMotionIndexes,
 * LookupTags and SpriteRegions to null.
 */
using ObreLor.Sprites;
using ObreLor.Sound;
using ObreLor.Controls;
using ObreLor.Project;
using ObreLor.GameData.sfiii3;

namespace ObreLor.GameData {
    public class BaseGuideDataNG : BaseGuideData {
        #region Creator
        public BaseGuideDataNG()
            : base() {
            ForceMotionIndexes = null;
            LookupTags = null;
            SpriteRegions = null;
        }
        #endregion
    }
}
