/*
 * Drives a SpriteSelector from game data in one of two modes: a plain sprite group, where each
 * tile is one sprite, or a palette description, where each tile is built from several sprite
 * references, each with its own palette. Each Load call stops any running background load, clears
 * the selector's tiles, and then starts a worker thread that builds tiles and adds them one at a
 * time. The worker repaints once, either when it reaches the index taken from GetLoadingPath or at
 * its last item. The mode field, the group, the palette and the stop flag are shared between the
 * selector's event handlers and that worker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ObreLor.Controls.Sprites;
using ObreLor.GameData;
using ObreLor.Sprites;

namespace ObreLor.Controls
{
    public class SelectorHelper
    {
        /// <summary>
        /// Subscribed to in the constructor; every tile add, clear and repaint goes through it.
        /// </summary>
        private SpriteSelector selector;
        private GameSpec spec;
        /// <summary>
        /// Set by LoadSpriteGroup and read by both the worker thread and OnSelectPage; sprite-group
        /// tiles all use palette slot 0 with the palette below.
        /// </summary>
        private SpriteGroup spriteGroup;
        private System.Drawing.Color[] palette;

        /// <summary>
        /// Raised only in sprite-group mode, with the tile index and the mapped record's address,
        /// or UInt32.MaxValue when there is none.
        /// </summary>
        public event Action<int, uint> OnSelectGroupSprite;

        /// <summary>
        /// At most one loader thread is kept; a new load stops and joins the old one first.
        /// </summary>
        private Thread threadGroupLoad;
        /// <summary>
        /// Set only while waiting for the loader to stop and cleared after Join, so the next loader
        /// starts with it false.
        /// </summary>
        private bool endThread;

        /// <summary>
        /// Chooses how selector events are handled; it starts as None, where both handlers do
        /// nothing.
        /// </summary>
        private SelectorSpriteStyle selectorSpriteStyle;

        private enum SelectorSpriteStyle
        {
            None, SpriteGroup, PaletteDescription
        }

        /// <summary>
        /// Only hooks the selector's page and index changes; nothing is loaded until a Load method
        /// is called.
        /// </summary>
        public SelectorHelper(GameSpec srcSpec, SpriteSelector srcSelector)
        {
            this.spec = srcSpec;
            this.selector = srcSelector;
            this.selector.OnSelectPage += OnSelectPage;
            this.selector.OnTileIndexChanged += OnTileIndexChanged;
        }

        /// <summary>
        /// With no group loaded, or no map entry for the index, the address passed on is
        /// UInt32.MaxValue.
        /// </summary>
        private void OnTileIndexChanged(int index, string tag)
        {
            switch (selectorSpriteStyle)
            {
                case SelectorSpriteStyle.SpriteGroup:
                    if (this.OnSelectGroupSprite == null)
                        return;
                    if (this.spriteGroup == null || this.spriteGroup.RecordableList.GetMap(index) == null)
                        this.OnSelectGroupSprite(index, UInt32.MaxValue);
                    else
                        this.OnSelectGroupSprite(index, spriteGroup.RecordableList.GetMap(index).Address);
                    break;
                // Index changes in palette-description mode raise nothing.
                case SelectorSpriteStyle.PaletteDescription:
                    break;
            }
        }

        private void OnSelectPage(int index)
        {
            int numTilesPerPage = this.selector.NumTilesPerPage;
            // First tile of the page: with 20 tiles per page, page 2 starts at tile 40, and the
            // loop covers the PageNumTiles tiles from there.
            int start = index*numTilesPerPage;
            // Fills any still-empty slots on the shown page synchronously, so a page can show
            // before the background load reaches it. Only the sprite-group mode is filled here.
            if (selectorSpriteStyle != SelectorSpriteStyle.SpriteGroup || this.spriteGroup == null)
                return;
            int end = start + this.selector.PageNumTiles;
            for (int i = start; i < end; i++)
            {
                // Tiles the worker thread has already added are not built again.
                if (this.selector.Tiles[i] == null)
                {
                    // Built the same way the loader thread builds a tile: one sprite at offset 0,0
                    // with palette slot 0, labelled with the spec's tag or address.
                    uint srcSpriteAddress = this.spriteGroup.GetSprite(i).Address;
                    SpriteInfo si = new SpriteInfo((NormalSprite)SpriteHandler.GetSprite(this.spec, srcSpriteAddress), 0,
                        0, null);
                    string tag = this.spec.Desc.GetTagOrAddress(srcSpriteAddress);
                    this.selector.AddTile(i,
                                          new SpriteTileInfo[]
                                              {new SpriteTileInfo(si, 0, 0, 0, false, false)},
                                          new Tuple<int, System.Drawing.Color[]>[]
                                              {new Tuple<int, System.Drawing.Color[]>(0, this.palette)}, i,
                                          tag);
                }
            }
        }

        /// <summary>
        /// A startSpriteIndex of -1 selects the first tile. The selector is cleared to the group's
        /// size before the worker starts.
        /// </summary>
        public void LoadSpriteGroup(SpriteGroup srcGroup, System.Drawing.Color[] srcPalette, int startSpriteIndex = -1)
        {
            // A running load must stop before the tiles are cleared. Both loops check endThread,
            // so Join returns once the tile being loaded is done.
            if (threadGroupLoad != null && threadGroupLoad.IsAlive)
            {
                this.endThread = true;
                threadGroupLoad.Join();
                this.endThread = false;
            }
            selectorSpriteStyle = SelectorSpriteStyle.SpriteGroup;
            this.selector.ClearTiles(srcGroup.Count);
            this.selector.UpdateTiles();
            // Stored before the selected index changes and before the worker starts, since both
            // OnSelectPage and the worker read these fields.
            this.palette = srcPalette;
            this.spriteGroup = srcGroup;

            if (startSpriteIndex == -1)
                this.selector.SelectedIndex = 0;
            else
                this.selector.SelectedIndex = startSpriteIndex;

            // In this mode only Item1, the index at which the single repaint happens, is used;
            // sprites load in plain index order.
            var loadingPathDetail = this.selector.GetLoadingPath(srcGroup.Count);

            threadGroupLoad = new Thread(() =>
            {
                bool paintedScreen = false;

                // The stop flag is checked before each sprite, so a stopping load finishes at most
                // the tile in progress.
                for (int i = 0; i < spriteGroup.Count; i++)
                {
                    if (endThread)
                        break;
                    uint srcSpriteAddress = this.spriteGroup.GetSprite(i).Address;
                    SpriteInfo si = new SpriteInfo((NormalSprite)SpriteHandler.GetSprite(this.spec, srcSpriteAddress), 0,
                        0, null);
                    string tag = this.spec.Desc.GetTagOrAddress(srcSpriteAddress);
                    this.selector.AddTile(i, new SpriteTileInfo[] { new SpriteTileInfo(si, 0, 0, 0, false, false) },
                        new Tuple<int, System.Drawing.Color[]>[] { new Tuple<int, System.Drawing.Color[]>(0, palette) }, i, tag);

                    // Only one repaint is issued: when i reaches Item1, or at the last sprite if
                    // Item1 is never reached. For example, an Item1 of 30 with 12 sprites repaints
                    // after the twelfth.
                    if (!paintedScreen && i == loadingPathDetail.Item1)
                    {
                        paintedScreen = true;
                        this.selector.Invalidate();
                    }
                    else if (!paintedScreen && i == this.spriteGroup.Count - 1)
                    {
                        paintedScreen = true;
                        this.selector.Invalidate();
                    }
                }
            });

            threadGroupLoad.Start();

        }

        /// <summary>
        /// Each tile here is one group of the description, composed of several sprite references;
        /// the tile whose index equals initIndex is selected as soon as it is added.
        /// </summary>
        public void LoadPaletteDescription(PaletteDescription pd, List<System.Drawing.Color[]> palettes,
            int initIndex = -1)
        {
            selectorSpriteStyle = SelectorSpriteStyle.PaletteDescription;
            if (threadGroupLoad != null && threadGroupLoad.IsAlive)
            {
                this.endThread = true;
                threadGroupLoad.Join();
                this.endThread = false;
            }
            this.selector.ClearTiles(pd.Count);
            this.selector.UpdateTiles();


            // Item2 gives the load order, so the i-th tile loaded is Item2[i], which need not be
            // i; Item1 is compared with the loop count i to decide the repaint.
            var loadingPathDetail = this.selector.GetLoadingPath(pd.Count);

            threadGroupLoad = new Thread(() =>
            {
                bool paintedScreen = false;
                for (int i = 0; i < pd.Count; i++)
                {
                    int index = loadingPathDetail.Item2[i];
                    var currGroup = pd.GetGroup(index);
                    int numSprites = currGroup.GetNumberOfSprites();
                    // Pre-sized with nulls so each sprite can be written at its ImageLayerMap
                    // position rather than in visit order.
                    List<SpriteTileInfo> currTileInfo = new List<SpriteTileInfo>(new SpriteTileInfo[numSprites]);
                    List<Tuple<int, System.Drawing.Color[]>> currPalettes = new List<Tuple<int, System.Drawing.Color[]>>();

                    // A palette is added once per run of refs from the same display ref, so refs
                    // visited with dri 0, 0, 1 add two palettes.
                    int driPrev = -1;

                    currGroup.IterateSpriteRefs((dr, dri, sr, sri, ind) =>
                    {
                        int mapPos = currGroup.ImageLayerMap[ind];
                        uint spriteAddress = this.spec.SpriteGroups[sr.GroupNum].GetSprite(sr.SpriteNum).Address;
                        SpriteInfo
                            si =
                            new SpriteInfo(
                                (NormalSprite) SpriteHandler.GetSprite(this.spec, spriteAddress, 0, sr.FlipX, sr.FlipY),
                                0,
                                0, null);
                        currTileInfo[mapPos] = new SpriteTileInfo(si, sr.X, sr.Y, dr.PaletteRef,
                                                                sr.FlipX, sr.FlipY);
                        if (driPrev != dri)
                        {
                            // A palette index past the list's end is tolerated only while the load
                            // is stopping; otherwise the exception propagates out of the worker
                            // thread.
                            try
                            {
                                currPalettes.Add(new Tuple<int, System.Drawing.Color[]>(dr.PaletteRef, palettes[dr.PaletteRef]));
                                driPrev = dri;
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                if (!this.endThread)
                                    throw;
                            }
                        }
                    });
                    this.selector.AddTile(index, currTileInfo.ToArray(), currPalettes.ToArray(), index,
                        currGroup.Tag);
                    if (index == initIndex)
                        this.selector.SelectTile(initIndex, false);
                    if (!paintedScreen)
                    {
                        if (i == loadingPathDetail.Item1)
                        {
                            paintedScreen = true;
                            this.selector.Invalidate();
                        }
                        else if (i == pd.Count - 1)
                        {
                            paintedScreen = true;
                            this.selector.Invalidate();
                        }
                    }

                    // Checked after the tile is added, so the tile being built when a stop is
                    // requested is still added before the thread ends.
                    if (this.endThread)
                        break;
                }
            });

            threadGroupLoad.Start();
        }

        /// <summary>
        /// Builds a composite tile the same way LoadPaletteDescription does, but on the calling
        /// thread and with no guard on the palette index, then replaces the detail of the existing
        /// tile at index.
        /// </summary>
        public void RefreshTile(int index, SpriteDisplayRefGroup refGroup, List<System.Drawing.Color[]> palettes)
        {
            var currGroup = refGroup;
            var currTileInfo = new List<SpriteTileInfo>(new SpriteTileInfo[currGroup.GetNumberOfSprites()]);
            var currPalettes = new List<Tuple<int, System.Drawing.Color[]>>();



            int driPrev = -1;

            currGroup.IterateSpriteRefs((dr, dri, sr, sri, i) =>
            {
                int mapPos = currGroup.ImageLayerMap[i];
                uint spriteAddress = this.spec.SpriteGroups[sr.GroupNum].GetSprite(sr.SpriteNum).Address;
                SpriteInfo
                    si =
                    new SpriteInfo(
                        (NormalSprite) SpriteHandler.GetSprite(this.spec, spriteAddress, 0, sr.FlipX, sr.FlipY),
                        0,
                        0, null);
                currTileInfo[mapPos] = new SpriteTileInfo(si, sr.X, sr.Y, dr.PaletteRef,
                                                        sr.FlipX, sr.FlipY);
                if (driPrev != dri)
                {
                    currPalettes.Add(new Tuple<int, System.Drawing.Color[]>(dr.PaletteRef, palettes[dr.PaletteRef]));
                    driPrev = dri;
                }
            });
            this.selector.RefreshTileDetail(true, index, currTileInfo.ToArray(), currPalettes.ToArray(), index,
                currGroup.Tag);
        }

        public void AddTile(SpriteDisplayRefGroup refGroup, List<System.Drawing.Color[]> palettes, string tag)
        {
            // An empty or null group adds a blank tile; a group with sprites has them drawn in it.
            this.selector.AddTile(-1, null, null, -1, tag);
            // The new tile is the last one, so its index is Tiles.Count - 1.
            if (refGroup != null && refGroup.Count > 0)
                RefreshTile(this.selector.Tiles.Count - 1, refGroup, palettes);

            this.selector.UpdateTiles();
        }

        /// <summary>
        /// Leaves the loader thread alone; it only empties the selector, with an optional repaint.
        /// </summary>
        public void ClearTiles(bool invalidate = false)
        {
            this.selector.ClearTiles(0);
            this.selector.UpdateTiles();
            if (invalidate)
                this.selector.Invalidate();
        }
    }
}
