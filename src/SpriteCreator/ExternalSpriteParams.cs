/*
 * Describes a tagged sprite with an X/Y offset, its group rectangles and a tree of child parameter
 * sets. Both lists are exposed directly, so callers can change them beyond AddGroupRect and
 * CreateChild. Newtonsoft.Json skips TileGroupCount because it is derived from GroupRects.
 */
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json;

namespace SpriteCreator
{
    public class ExternalSpriteParams : ISpriteParams
    {
        private List<Rectangle> groupRects = new List<Rectangle>();
        public List<Rectangle> GroupRects { get { return groupRects; } }

        public string Tag;
        public int OffsetX, OffsetY;

        [JsonIgnore]
        public int TileGroupCount { get { return groupRects.Count; } }

        private List<ExternalSpriteParams> childParams = new List<ExternalSpriteParams>();

        public List<ExternalSpriteParams> ChildParams { get { return childParams; } }

        public ExternalSpriteParams(string srcTag, int srcOffsetX, int srcOffsetY)
        {
            Tag = srcTag;
            OffsetX = srcOffsetX;
            OffsetY = srcOffsetY;
        }

        public void AddGroupRect(Rectangle newGroupRect)
        {
            groupRects.Add(newGroupRect);
        }

        public ExternalSpriteParams CreateChild(string Tag)
        {
            // Children always start at offset 0,0. They stay linked through this node's list as
            // well as being returned for further setup.
            var ret = new ExternalSpriteParams(Tag, 0, 0);
            childParams.Add(ret);
            return ret;
        }
    }
}
