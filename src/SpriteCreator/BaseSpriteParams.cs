/*
 * Holds tile counts and a shared list of group rectangles for a sprite layout. GetGroupInfo must
 * run first. It stores each definition's X and Y as the top-left corner in pixels, which is the
 * centre offset minus half the group's size at 16 pixels per tile, while Width and Height stay in
 * tiles. GenerateTileGroup adds the half size back to recover the offset.
 */
using System.Collections.Generic;
using ObreLor.GameData;
using ObreLor.Sprites;
using System.Drawing;

namespace SpriteCreator
{
    public class BaseSpriteParams : ISpriteParams
    {
        public int TileCount;
        public int TileDataCount;
        public int CRamSize;

        public int TileGroupCount { get { return groupRects.Count; } }

        public List<Rectangle> GroupRects { get { return groupRects; } }

        private List<Rectangle> groupRects = new List<Rectangle>();

        public BaseSpriteParams(int srcTileCount, int srcTileGroupCount, int srcTileDataCount, int srcCRamSize)
        {
            TileCount = srcTileCount;
            TileDataCount = srcTileDataCount;
            CRamSize = srcCRamSize;
        }

        public void GetGroupInfo(List<TileGroupDef> srcTileGroupDef, bool flipX)
        {
            groupRects.Clear();
            for(int i = 0; i < srcTileGroupDef.Count; i++)
            {
                var curr = srcTileGroupDef[i];
                // flipX negates only the offset, not the half-size term: XOffset 8 and Width 2
                // give X -8, or -24 when flipped.
                groupRects.Add(new Rectangle((flipX ? -1 : 1) * curr.XOffset - curr.Width * 16 / 2, curr.YOffset - curr.Height * 16 / 2, (int)curr.Width, (int)curr.Height));
            }
        }

        public int NumTilesFromGroup(int groupNum)
        {
            return groupRects[groupNum].Width * groupRects[groupNum].Height;
        }

        public TileGroup GenerateTileGroup(int groupNum)
        {
            var rect = groupRects[groupNum];
            return new TileGroup(rect.X + rect.Width * 16 / 2, rect.Y + rect.Height * 16 / 2, rect.Width, rect.Height, 0, 0);
        }
    }
}
