/*
 * Models sprite display data in three levels: a PaletteDescription holds SpriteDisplayRefGroup
 * entries, each group holds SpriteDisplayRef entries, and each of those holds positioned,
 * optionally flipped SpriteRef pieces. Groups walk their pieces in one flattened order, and
 * UpdateImageLayerMap uses that order to build a layer table and renumber every LayerIndex. The
 * color-option flag rises from display refs through groups to the description, and GetCopy builds
 * new objects down to the piece level.
 */
using System;
using System.Collections.Generic;

namespace ObreLor.GameData
{
    public class PaletteDescription
    {
        private List<SpriteDisplayRefGroup> refGroups = new List<SpriteDisplayRefGroup>();
        /// <summary>
        /// The live list is returned, so adding or removing through it changes this description
        /// directly.
        /// </summary>
        public List<SpriteDisplayRefGroup> RefGroups
        {
            get
            {
                return refGroups;
            }
        }

        public int Count
        {
            get
            {
                return refGroups.Count;
            }
        }

        /// <summary>
        /// True when at least one group reports UsesColorOption; false for an empty description.
        /// </summary>
        public bool UsesColorOption
        {
            get
            {
                return refGroups.FindIndex(x => x.UsesColorOption == true) != -1;
            }
        }

        public string Tag = "";

        public PaletteDescription(string newTag)
        {
            Tag = newTag;
        }

        public void AddGroup(SpriteDisplayRefGroup src)
        {
            refGroups.Add(src);
        }

        /// <summary>
        /// Replaces an existing entry only; an index at or past Count throws rather than appending.
        /// </summary>
        public void UpdateGroup(int index, SpriteDisplayRefGroup newGroup)
        {
            refGroups[index] = newGroup;
        }

        public void RemoveGroup(int index)
        {
            refGroups.RemoveAt(index);
        }

        public SpriteDisplayRefGroup GetGroup(int index)
        {
            return refGroups[index];
        }

        /// <summary>
        /// Count is reread on each pass, so groups the action appends are visited too.
        /// </summary>
        public void IterateGroups(Action<SpriteDisplayRefGroup, int> srcAction)
        {
            for (int i = 0; i < refGroups.Count; ++i)
            {
                srcAction(refGroups[i], i);
            }
        }
    }

    /// <summary>
    /// UnitRef and UnitRefIndex use -1 as unset, which is how SpriteDisplayRefGroup.UsesColorOption
    /// tests whether both are set; ExternRef and ExternRefMultiplier start with all bits set.
    /// </summary>
    public class SpriteDisplayRef
    {
        public int PaletteRef = 0;
        public int PaletteRefLength = 0;
        public List<SpriteRef> SpriteRefs = new List<SpriteRef>();
        public int UnitRef = -1;
        public int UnitRefIndex = -1;
        public uint ExternRef = 0xffffffff;
        public uint ExternRefMultiplier = 0xffffffff;

        public SpriteDisplayRef()
        {

        }

        public void AddSpriteRef(int srcGroup, int srcSprite, int x = 0, int y = 0, bool srcFlipX = false, bool srcFlipY = false)
        {
            SpriteRefs.Add(new SpriteRef(srcGroup, srcSprite, x, y, srcFlipX, srcFlipY));
        }

        public void ClearSpriteRefs()
        {
            SpriteRefs.Clear();
        }

        public SpriteDisplayRef GetCopy()
        {
            SpriteDisplayRef newRef = new SpriteDisplayRef();
            newRef.UnitRef = this.UnitRef;
            newRef.UnitRefIndex = this.UnitRefIndex;
            newRef.PaletteRef = this.PaletteRef;
            newRef.PaletteRefLength = this.PaletteRefLength;
            newRef.ExternRef = this.ExternRef;
            newRef.ExternRefMultiplier = this.ExternRefMultiplier;
            
            for (int i = 0; i < this.SpriteRefs.Count; ++i)
            {
                newRef.AddSpriteRef(this.SpriteRefs[i].GroupNum, this.SpriteRefs[i].SpriteNum, this.SpriteRefs[i].X, this.SpriteRefs[i].Y, this.SpriteRefs[i].FlipX, this.SpriteRefs[i].FlipY);
                // AddSpriteRef leaves LayerIndex at -1, so it is copied separately; without this
                // the copy would lose its layer order.
                newRef.SpriteRefs[i].LayerIndex = this.SpriteRefs[i].LayerIndex;
            }

            return newRef;
        }
    }

    public class SpriteRef
    {
        private int groupNum = 0;
        public int GroupNum
        {
            get
            {
                return groupNum;
            }
            set
            {
                groupNum = value;
            }
        }

        private int spriteNum = 0;
        public int SpriteNum
        {
            get
            {
                return spriteNum;
            }
            set
            {
                spriteNum = value;
            }
        }

        private int x = 0;
        public int X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        private int y = 0;
        public int Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        public bool FlipX = false;
        public bool FlipY = false;

        /// <summary>
        /// -1 means unassigned; UpdateImageLayerMap places such pieces before all assigned ones and
        /// then overwrites this with a 0-based layer.
        /// </summary>
        public int LayerIndex = -1;

        public SpriteRef(int srcGroup, int srcSprite, int srcX = 0, int srcY = 0, bool srcFlipX = false, bool srcFlipY = false)
        {
            groupNum = srcGroup;
            spriteNum = srcSprite;
            x = srcX;
            y = srcY;

            FlipX = srcFlipX;
            FlipY = srcFlipY;
        }
    }

    public class SpriteDisplayRefGroup
    {
        private List<SpriteDisplayRef> displayRefs = new List<SpriteDisplayRef>();
        public List<SpriteDisplayRef> DisplayRefs
        {
            get
            {
                return displayRefs;
            }
        }

        public string Tag = "";

        public SpriteDisplayRefGroup()
        {

        }

        /// <summary>
        /// Counts pieces across all display refs through the flattened walk; an empty group gives
        /// 0.
        /// </summary>
        public int GetNumberOfSprites()
        {
            int count = 0;
            IterateSpriteRefs((dr, dri, sr, sri, i) => 
            {
                count++;
            });
            return count;
        }

        public int Count
        {
            get
            {
                return displayRefs.Count;
            }
        }

        public bool UsesColorOption
        {
            get
            {
                return displayRefs.FindIndex(x => x.UnitRefIndex != -1 && x.UnitRef != -1) != -1;
            }
        }

        public void AddRef(SpriteDisplayRef srcRef)
        {
            displayRefs.Add(srcRef);
        }

        public SpriteDisplayRef GetRef(int index)
        {
            return displayRefs[index];
        }

        public void RemoveRef(int index)
        {
            displayRefs.RemoveAt(index);
        }

        /// <summary>
        /// Indexed by the flattened index from IterateSpriteRefs; null until UpdateImageLayerMap
        /// runs and stale after refs change until it runs again.
        /// </summary>
        int[] imageLayerMap;
        public int[] ImageLayerMap
        {
            get
            {
                return imageLayerMap;
            }
            set
            {
                imageLayerMap = value;
            }
        }

        /// <summary>
        /// ImageLayerMap is not copied and stays null on the copy until Update is called.
        /// </summary>
        public SpriteDisplayRefGroup GetCopy()
        {
            SpriteDisplayRefGroup newGroup = new SpriteDisplayRefGroup();
            newGroup.Tag = Tag;
            for (int i = 0; i < displayRefs.Count; ++i)
            {
                newGroup.displayRefs.Add(displayRefs[i].GetCopy());
            }
            return newGroup;
        }

        public void IterateSpriteDisplayRefs(Action<SpriteDisplayRef, int> srcAction)
        {
            for (int i = 0; i < displayRefs.Count; ++i)
            {
                SpriteDisplayRef displayRef = displayRefs[i];
                srcAction(displayRef, i);
            }
        }
        
        /// <summary>
        /// Passes the display ref and its index, the piece and its index within that display ref,
        /// and a running flattened index. For display refs holding 2 and 3 pieces, flattened
        /// indexes are 0-1 and 2-4 while the inner index restarts at 0.
        /// </summary>
        public void IterateSpriteRefs(Action<SpriteDisplayRef, int, SpriteRef, int, int> srcAction)
        {
            int index = 0;
            IterateSpriteDisplayRefs((dr, dri) => 
            {
                for (int j = 0; j < dr.SpriteRefs.Count; j++)
                {
                    srcAction(dr, dri, dr.SpriteRefs[j], j, index);
                    ++index;
                }
            });
        }

        /// <summary>
        /// Unassigned pieces take the first layers in walk order, then assigned ones follow in
        /// ascending LayerIndex. Example: flattened pieces with layers 5, -1, 2 are ordered 1, 2,
        /// 0, so the map becomes [2, 0, 1] and the LayerIndex values become 2, 0, 1.
        /// </summary>
        public void UpdateImageLayerMap()
        {
            // Tuple items: display-ref index, piece index, flattened index, original LayerIndex.
            var spriteRefsDefined = new List<Tuple<int, int, int, int>>();
            var spriteRefsUndef = new List<Tuple<int, int, int, int>>();
            IterateSpriteRefs((dr, dri, sr, sri, i) => 
            {
                if ( sr.LayerIndex == -1)
                {
                    spriteRefsUndef.Add(new Tuple<int, int, int, int>(dri, sri, i, sr.LayerIndex));
                }
                else
                {
                    spriteRefsDefined.Add(new Tuple<int, int, int, int>(dri, sri, i, sr.LayerIndex));
                }
            });
            spriteRefsDefined.Sort((x, y) => x.Item4.CompareTo(y.Item4));
            spriteRefsUndef.AddRange(spriteRefsDefined);
            ImageLayerMap = new int[spriteRefsUndef.Count];
            int index = 0;
            spriteRefsUndef.ForEach(x => 
            {
                ImageLayerMap[x.Item3] = index;
                // Writing back keeps each piece's LayerIndex equal to its map entry, closing any
                // gaps in the numbering.
                displayRefs[x.Item1].SpriteRefs[x.Item2].LayerIndex = index;
                ++index;
            });
        }

        /// <summary>
        /// Refreshes derived state, which here is only the layer map.
        /// </summary>
        public void Update()
        {
            UpdateImageLayerMap();
        }
    }
}
