/*
 * Fills a SpriteSelector's tiles either from a sprite group (one sprite per tile, one shared
 * palette) or from a pallet description (layered sprites with per-layer palettes). Both bulk loads
 * run on a background thread, and each new load first stops the running one by setting endThread
 * and joining it. Changes to the selected tile are passed on through OnSelectGroupSprite as the
 * sprite's address, and page changes fill any tiles of a sprite group not yet loaded. RefreshTile
 * and AddTile build single tiles on the calling thread using the same layer and palette rules.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ObreLor.Controls;
using ObreLor.GameData;
using ObreLor.Sprites;
using LorleRel.Sprites;
using System.Threading;

namespace ObreLor.Forms
{
    public class SelectorHelper
    {
        /// <summary>
        /// Records which kind of load last ran; OnTileIndexChanged and OnSelectPage act only in
        /// SpriteGroup mode.
        /// </summary>
        private enum SelectorSpriteStyle
        {
            None,
            SpriteGroup,
            PalletDescription
        }

        private SpriteSelector selector;
        private GameSpec spec;
        private ObreLor.Sprites.SpriteGroup spriteGroup;
        private Color[] pallet;
        private Thread threadGroupLoad;
        /// <summary>
        /// Raised with the tile index and the address of that index's map entry, or UInt32.MaxValue
        /// when there is no group or no entry.
        /// </summary>
        public event Action<int, UInt32> OnSelectGroupSprite;
        /// <summary>
        /// True only while a new load waits in Join for the old thread; the loader loops check it
        /// and break out.
        /// </summary>
        private bool endThread;
        private SelectorSpriteStyle selectorSpriteStyle;

        public SelectorHelper(GameSpec srcSpec, SpriteSelector srcSelector)
        {
            spec = srcSpec;
            selector = srcSelector;
            selector.OnSelectPage += OnSelectPage;
            selector.OnTileIndexChanged += OnTileIndexChanged;
        }

        private void OnTileIndexChanged(int index, string tag)
        {
            // In PalletDescription or None mode a tile change raises nothing.
            switch (selectorSpriteStyle)
            {
                case SelectorSpriteStyle.SpriteGroup:
                    {
                        if (OnSelectGroupSprite == null)
                            return;
                        if ((spriteGroup != null) && (spriteGroup.RecordableList.GetMap(index) != null))
                            OnSelectGroupSprite(index, spriteGroup.RecordableList.GetMap(index).Address);
                        else
                            OnSelectGroupSprite(index, UInt32.MaxValue);
                    }
                    break;
                case SelectorSpriteStyle.PalletDescription:
                    break;
            }
        }

        private void OnSelectPage(int index)
        {
            // A page covers a contiguous run of tiles: with 20 tiles per page, page 2 and 7 tiles
            // on it, tiles 40 to 46 are checked.
            int tilesPerPage = selector.NumTilesPerPage;
            int actIndexStart = index * tilesPerPage;
            int actIndexEnd = actIndexStart + selector.PageNumTiles;

            for (int i = actIndexStart; i < actIndexEnd; i++)
            {
                // Tile hasn't been loaded yet so load it
                if (selector.Tiles[i] == null && selectorSpriteStyle == SelectorSpriteStyle.SpriteGroup)
                {
                    // Builds the same single-layer tile as the loader thread: one sprite at offset
                    // 0, palette slot 0, no flipping.
                    UInt32 grouplessAddress = spriteGroup.GetSprite(i).Address;
                    SpriteInfo spriteInfo = new SpriteInfo(
                        SpriteHandler.GetSprite(spec, grouplessAddress, 0u, false, false) as NormalSprite, 0, 0);
                    string spriteTag = spec.Desc.GetTagOrAddress(grouplessAddress);
                    selector.AddTile(i, new SpriteTileInfo[] { 
                        new SpriteTileInfo(spriteInfo, 0, 0, 0, false, false) },
                        new Tuple<int, Color[]>[] { new Tuple<int, Color[]>(0, pallet) }, i, spriteTag);
                }
            }
        }

        public void LoadSpriteGroup(ObreLor.Sprites.SpriteGroup srcGroup, Color[] srcPallet, int startSpriteIndex = -1)
        {
            // The old loader must finish before the tiles are cleared, or it would keep adding its
            // tiles to the new list; endThread is reset so the new thread does not stop at once.
            if (threadGroupLoad != null)
            {
                if (threadGroupLoad.IsAlive)
                {
                    endThread = true;
                    threadGroupLoad.Join();
                    endThread = false;
                }
            }

            selectorSpriteStyle = SelectorSpriteStyle.SpriteGroup;
            selector.ClearTiles(srcGroup.Count);
            selector.UpdateTiles();
            pallet = srcPallet;

            spriteGroup = srcGroup;

            // -1 means no start index was given, so the first tile is selected.
            if (startSpriteIndex != -1)
                selector.SelectedIndex = startSpriteIndex;
            else
                selector.SelectedIndex = 0;

            // For visible sprites to load ok on load, they are in the loading path
            Tuple<int, int[]> loadingPathDetails = selector.GetLoadingPath(srcGroup.Count);
            // Sprites are added in plain index order; Item1 of the loading path only decides when
            // to repaint. With Item1 5, the selector is invalidated once tile 5 is added, or after
            // the last tile if the group is shorter.
            threadGroupLoad = new Thread(() =>
            {
                bool loadedFirst = false;
                // Reads the spriteGroup field rather than srcGroup, so it sees the group assigned
                // just above.
                for (int i = 0; i < spriteGroup.Count; i++)
                {
                    if (endThread)
                        break;
                    UInt32 grouplessAddress = spriteGroup.GetSprite(i).Address;
                    SpriteInfo spriteInfo = new SpriteInfo(
                        SpriteHandler.GetSprite(spec, grouplessAddress, 0u, false, false) as NormalSprite, 0, 0);
                    string spriteTag = spec.Desc.GetTagOrAddress(grouplessAddress);

                    selector.AddTile(i, new SpriteTileInfo[] { 
                    new SpriteTileInfo(spriteInfo, 0, 0, 0, false, false) },
                        new Tuple<int, Color[]>[] { new Tuple<int, Color[]>(0, pallet) }, i, spriteTag);

                    if ((!loadedFirst && i == loadingPathDetails.Item1) || (!loadedFirst && i == spriteGroup.Count - 1))
                    {
                        loadedFirst = true;
                        selector.Invalidate();
                    }
                }
            });
            threadGroupLoad.Start();
        }

        public void LoadPalletDescription(PalletDescription pd, List<Color[]> pallets, int initIndex = -1)
        {
            selectorSpriteStyle = SelectorSpriteStyle.PalletDescription;

            if (threadGroupLoad != null)
            {
                if (threadGroupLoad.IsAlive)
                {
                    endThread = true;
                    threadGroupLoad.Join();
                    endThread = false;
                }
            }

            selector.ClearTiles(pd.Count);
            selector.UpdateTiles();

            Tuple<int, int[]> loadingPathDetails = selector.GetLoadingPath(pd.Count);

            threadGroupLoad = new Thread(() =>
            {
                bool loadedFirst = false;

                for (int i = 0; i < pd.Count; i++)
                {
                    // Here tiles are added in loading-path order: i counts tiles added and
                    // Item2[i] is the tile index to fill. With a path starting 3, 4, 2, the first
                    // pass fills tile 3.
                    int index = loadingPathDetails.Item2[i];
                    SpriteDisplayRefGroup group = pd.GetGroup(index);
                    int count = group.GetNumberOfSprites();

                    // Pre-filled with count empty slots so each sprite can be placed at its
                    // ImageLayerMap position in any callback order.
                    List<SpriteTileInfo> currTileInfo = new List<SpriteTileInfo>(new SpriteTileInfo[count]);
                    List<Tuple<int, Color[]>> currPallets = new List<Tuple<int, Color[]>>();
                    // A palette is added only when the display-ref index changes between
                    // callbacks, so consecutive sprites from one display ref share one palette
                    // entry.
                    int driPrev = -1;

                    group.IterateSpriteRefs((dr, dri, sr, sri, ind) =>
                    {
                        int imageLayer = group.ImageLayerMap[ind];
                        UInt32 rawAddress = spec.SpriteGroups[sr.GroupNum].GetSprite(sr.SpriteNum).Address;
                        SpriteInfo spriteInfo = new SpriteInfo(
                            SpriteHandler.GetSprite(spec, rawAddress, 0u, false, false) as NormalSprite, 0, 0);

                        currTileInfo[imageLayer] = new SpriteTileInfo(spriteInfo, sr.X, sr.Y, dr.PalletRef, sr.FlipX, sr.FlipY);
                        if (driPrev != dri)
                        {
                            try
                            {
                                currPallets.Add(new Tuple<int, Color[]>(dr.PalletRef, pallets[dr.PalletRef]));
                                driPrev = dri;
                            }
                            // Thread aborted due to force close - don't care
                            catch (ArgumentOutOfRangeException)
                            {
                                // Outside a shutdown the error is rethrown; while shutting down it
                                // is swallowed and driPrev stays unchanged, so the next sprite of
                                // the same ref tries again.
                                if (!endThread)
                                    throw;
                            }
                        }
                    });

                    selector.AddTile(index, currTileInfo.ToArray(),
                        currPallets.ToArray(), index, group.Tag);
                    // Selects the requested starting tile as soon as it has been added, which may
                    // be well after the first tiles.
                    if (index == initIndex)
                        selector.SelectTile(initIndex, false);

                    // Repaints once, when the path position reaches Item1 or the last group, so
                    // the tiles first in the path appear together.
                    if (!loadedFirst)
                    {
                        if (i == loadingPathDetails.Item1 || i == pd.Count - 1)
                        {
                            loadedFirst = true;
                            selector.Invalidate();
                        }
                    }

                    // Checked after the tile is added, so the current group is always finished
                    // before the thread stops.
                    if (endThread)
                        break;
                }
            });
            threadGroupLoad.Start();
        }

        /// <summary>
        /// Rebuilds one tile from a display-ref group on the calling thread, with the same layer
        /// and palette rules as the pallet-description loader but no catch, so a PalletRef outside
        /// pallets always throws.
        /// </summary>
        public void RefreshTile(int index, SpriteDisplayRefGroup refGroup, List<Color[]> pallets)
        {
            List<SpriteTileInfo> currTileInfo = new List<SpriteTileInfo>(
                    new SpriteTileInfo[refGroup.GetNumberOfSprites()]);
            List<Tuple<int, Color[]>> currPallets = new List<Tuple<int, Color[]>>();
            int driPrev = -1;

            refGroup.IterateSpriteRefs((dr, dri, sr, sri, i) =>
            {
                int imageLayer = refGroup.ImageLayerMap[i];
                UInt32 rawAddress = spec.SpriteGroups[sr.GroupNum].GetSprite(sr.SpriteNum).Address;
                SpriteInfo spriteInfo = new SpriteInfo(
                    SpriteHandler.GetSprite(spec, rawAddress, 0u, false, false) as NormalSprite, 0, 0);

                currTileInfo[imageLayer] = new SpriteTileInfo(spriteInfo, sr.X, sr.Y, dr.PalletRef, sr.FlipX, sr.FlipY);
                if (driPrev != dri)
                {
                    currPallets.Add(new Tuple<int, Color[]>(dr.PalletRef, pallets[dr.PalletRef]));
                    driPrev = dri;
                }
            });

            selector.RefreshTileDetail(true, index, currTileInfo.ToArray(),
                currPallets.ToArray(), index, refGroup.Tag);
        }

        public void AddTile(SpriteDisplayRefGroup refGroup, List<Color[]> pallets, string tag)
        {
            // An empty or missing group adds a placeholder tile; a non-empty group has its sprites
            // drawn in it.
            selector.AddTile(-1, null, null, -1, tag);
            // RefreshTile targets Tiles.Count - 1, taken to be the tile just added with index -1.
            if ((refGroup != null) && (refGroup.Count > 0))
                RefreshTile(selector.Tiles.Count - 1, refGroup, pallets);
            selector.UpdateTiles();
        }

        /// <summary>
        /// Empties the selector; invalidate chooses whether it repaints at once.
        /// </summary>
        public void ClearTiles(bool invalidate = false)
        {
            selector.ClearTiles(0);
            selector.UpdateTiles();
            if (invalidate)
                selector.Invalidate();
        }
    }
}
