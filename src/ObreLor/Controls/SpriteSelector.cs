/* SpriteSelector v0.1
 * 
 * SpriteSelector is a GUI component designed to allow for custom
 * layout of sprite tiles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ObreLor.GameData;
using ObreLor.Controls.Sprites;

namespace ObreLor.Controls
{
    public partial class SpriteSelector : Panel, IMessageFilter
    {
        // event declarations
        public event Action<int, string> OnTileIndexChanged;
        /// <summary>
        /// Raised from a double-click on a tile, with that tile's index and Tag.
        /// </summary>
        public event Action<int, string> OnDoubleClickTile;
        /// <summary>
        /// Raised by SelectPage after the page's start index and tile count are recomputed, so
        /// handlers already read the new PageNumTiles.
        /// </summary>
        public event Action<int> OnSelectPage;
        /// <summary>
        /// Raised by UpdateTileSpec only when the page count differs from the last one. numPages
        /// starts at -1 and is never computed below 0, so the first computation always raises it.
        /// </summary>
        public event Action<int> OnChangePageCount;
        public event Action<int> OnPageChanged;

        /// <summary>
        /// Returns the internal list itself. Edits made through it change what the control lays out
        /// and paints, and its slots may hold null placeholders.
        /// </summary>
        public List<SpriteTile> Tiles
        {
            get { return tiles; }
        }

        public int NumPages
        {
            get { return numPages; }
        }
        public int CurrentPage
        {
            get { return currentPage; }
        }
        public int NumTilesPerPage
        {
            get { return numTilesPerPage; }
        }
        public int PageNumTiles
        {
            // Tile count of the current page. Only the last page can be shorter than
            // NumTilesPerPage.
            get { return pageNumTiles; }
        }

        // properties
        public bool AsynchronousLoad;

        
        public Color HighlightColor;
        /// <summary>
        /// UpdatePadding overwrites CtrlPaddingX whenever CenterTiles is true, so a value set here
        /// only holds with centering off.
        /// </summary>
        public int CtrlPaddingX;
        public int CtrlPaddingY;

        public int TileMarginX;
        public int TileMarginY;
        /// <summary>
        /// SetTileProperties copies these style fields into each tile. A change shows only after
        /// the tiles are laid out again, for example through UpdateTiles or SelectPage.
        /// </summary>
        public int TileBorderWidth;
        public int TileBorderWidthSelected;
        public int TilePaddingX;
        public int TilePaddingY;
        public int TileWidth;
        public int TileHeight;

        public int FooterHeight;
        public Font FooterFont;
        public SolidBrush FooterFontBrush;

        public Color TileBorderColor = Color.Empty;
        public Color TileBorderColorSelected = Color.Empty;
        public Color TileBGColor;

        /// <summary>
        /// When true, UpdatePadding splits the width left over after whole cells evenly between the
        /// two sides.
        /// </summary>
        public bool CenterTiles = true;

        // private fields
        private GameSpec spec;
        /// <summary>
        /// A tile's list index is its grid position. Null entries are placeholders left by
        /// ClearTiles or by AddTile when it appends.
        /// </summary>
        private List<SpriteTile> tiles = new List<SpriteTile>();
        private bool shown;
        /// <summary>
        /// -1 means no tile is selected.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// The real size is the tile plus its padding and border on both sides. The extended size
        /// adds the margin on both sides and is the cell pitch used by all position and hit-test
        /// arithmetic.
        /// </summary>
        private int realTileWidth, realTileHeight;
        private int extendedTileWidth, extendedTileHeight;
        private int numTilesX, numTilesY;
        /// <summary>
        /// Incremented by queued LoadTileAsync callbacks.
        /// </summary>
        private int invalidateCount;
        /// <summary>
        /// Holds a LoadTileAsync call made before the window handle existed, so
        /// ExecPendingLoadTileAsync can run it later.
        /// </summary>
        private Action pendingLoadTileAsync;
        /// <summary>
        /// Set once UpdateTileSpec has computed the cell sizes. Until then resize handling returns
        /// at once and queued load callbacks do not count.
        /// </summary>
        private bool specUpdated;
        /// <summary>
        /// One-shot flag: the next SizeChanged is ignored and the flag is cleared.
        /// </summary>
        private bool preventResizeUpdate;

        // Windows API for mouse wheel forwarding
        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(Point pt);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        /// <summary>
        /// Cleared at the end of each paint. LoadTileAsync only counts while it is false.
        /// </summary>
        private bool pendingPaint;

        /// <summary>
        /// Shown by a non-left click on a tile. Its Tag is set to that tile's index so menu
        /// handlers know which tile was clicked.
        /// </summary>
        public ContextMenu ContextMenu;

        #region Paging
        /// <summary>
        /// Off: the control grows tall enough for every tile and paints only the part the scrolling
        /// parent shows. On: one page of NumTilesPerPage tiles is laid out and painted at a time.
        /// </summary>
        public bool Paged;
        /// <summary>
        /// All paging values stay -1 until UpdateTileSpec and UpdatePageSpec fill them in.
        /// </summary>
        private int numPages = -1;
        private int currentPage = -1;
        private int numTilesPerPage = -1;
        private int pageTileStartIndex = -1;
        private int pageNumTiles = -1;
        #endregion

        public SpriteSelector()
        {
            InitializeComponent();

            DoubleBuffered = true;

            // Hooks the control into the application's message loop so PreFilterMessage sees the
            // thread's messages. Dispose removes it again.
            Application.AddMessageFilter(this);
        }

        public void SetGameSpec(GameSpec srcSpec)
        {
            spec = srcSpec;
        }

        private void NextPage()
        {
            if (currentPage > 0)
            {
                SelectPage(currentPage - 1);
            }
        }

        private void PreviousPage(object sender, EventArgs e)
        {
            if (currentPage < numPages - 1)
            {
                SelectPage(currentPage + 1);
            }
        }

        /// <summary>
        /// Parent must be set, otherwise this throws.
        /// </summary>
        public void UpdateParentBG()
        {
            Parent.BackColor = BackColor;
        }

        /// <summary>
        /// newIndex must be -1 or a valid index into tiles, otherwise the list indexer throws. With
        /// paging on, the page switches first so the selected tile is on screen; index 25 with 12
        /// tiles per page lands on page 2. SelectPage is told not to redraw, so this method
        /// invalidates at most once, and only when srcRedraw is true and a tile's selection
        /// actually changed.
        /// </summary>
        public void SelectTile(int newIndex, bool srcRedraw = true)
        {
            bool toRedraw = false;
            
            // de-select currently selected tile
            if (tiles != null && selectedIndex >= 0 && selectedIndex < tiles.Count && tiles[selectedIndex] != null)
            {
                tiles[selectedIndex].Selected = false;
                toRedraw = srcRedraw;
            }

            selectedIndex = newIndex;

            // if the new index is a valid sprite entry, set it to selected
            if (newIndex != -1)
            {
                // if paging is enabled, switch page to new selected tile's page
                if (Paged && (selectedIndex / numTilesPerPage) != currentPage)
                {
                    SelectPage(selectedIndex / numTilesPerPage, false);
                }
                if (tiles != null && tiles[selectedIndex] != null)
                {
                    tiles[selectedIndex].Selected = true;
                    toRedraw = srcRedraw;

                    if (!Paged)
                    {
                        GetVisibleRect().Contains(tiles[SelectedIndex].PositionRect);
                    }
                }
            }
            if (toRedraw)
            {
                this.Invalidate();
            }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            // The setter goes through the two-argument SelectTile with a redraw and raises no
            // event.
            set { SelectTile(value, true); }
        }

        private int GetNumTilesX()
        {
            // Counts the whole cells that fit between the side paddings, never fewer than 1. Width
            // 200, padding 12 and a 44-pixel cell give 176 / 44 = 4.
            int amt = (this.ClientRectangle.Width - CtrlPaddingX * 2) / (extendedTileWidth);
            if (amt == 0)
            {
                amt = 1;
            }
            return amt;
        }

        private int GetNumTilesY()
        {
            int amt = (this.ClientRectangle.Height - CtrlPaddingY * 2) / (extendedTileHeight);
            if (amt == 0)
            {
                amt = 1;
            }
            return amt;
        }

        private void UpdatePadding()
        {
            // Padding is the leftover width after whole cells, halved. Width 200 with 44-pixel
            // cells: 4 cells use 176, leaving 24, so each side gets 12.
            if (CenterTiles)
            {
                // find number of tiles by subtracting panel width / the number of tiles left * tile width from panel's width and halving it
                CtrlPaddingX = (this.ClientRectangle.Width - ((this.ClientRectangle.Width / extendedTileWidth) * extendedTileWidth))/2;
            }
        }

        /// <summary>
        /// Throws when there are no tiles, and pageNum is not range-checked. The order matters: the
        /// page start and count are set before the event fires and before UpdateTileProperties
        /// moves the page's tiles into place.
        /// </summary>
        public void SelectPage(int pageNum, bool redraw = true)
        {
            // set selected page
            if (tiles.Count > 0)
            {
                currentPage = pageNum;
            }
            else
            {
                throw new Exception("Cannot set page. No tiles are available");
            }

            // update page spec
            UpdatePageSpec();

            // call page select event
            if (OnSelectPage != null)
            {
                OnSelectPage.Invoke(currentPage);
            }

            // then update tile positions
            UpdateTileProperties();

            // and redraw
            if (redraw)
            {
                this.Invalidate();
            }
        }

        private void UpdatePageSpec()
        {
            // set to first page if there are tiles but no page is selected
            if (currentPage == -1 && tiles.Count > 0)
            {
                currentPage = 0;
            }
            // The start is always a multiple of numTilesPerPage, so the modulo term is 0 and every
            // page but the last is full. With 25 tiles at 12 per page, page 2 starts at 24 with 1
            // remaining, so pageNumTiles is 1.
            pageTileStartIndex = numTilesPerPage * currentPage;
            // set page num tiles
            pageNumTiles = (tiles.Count - pageTileStartIndex) < numTilesPerPage ? tiles.Count - pageTileStartIndex : numTilesPerPage - (pageTileStartIndex % numTilesPerPage);
        }

        /// <summary>
        /// Rebuilds the grid from the style fields and the client size. TileWidth 32, TilePaddingX
        /// 2 and TileBorderWidth 1 give realTileWidth 38, and TileMarginX 3 makes the cell 44.
        /// UpdatePadding must run before the column count, because GetNumTilesX subtracts
        /// CtrlPaddingX.
        /// </summary>
        public void UpdateTileSpec()
        {
            // calculate tile dimensions for positon calcs
            realTileWidth = TilePaddingX * 2 + TileBorderWidth * 2 + TileWidth;
            realTileHeight = TilePaddingY * 2 + TileBorderWidth * 2 + TileHeight;
            extendedTileWidth = realTileWidth + TileMarginX * 2;
            extendedTileHeight = realTileHeight + TileMarginY * 2;

            UpdatePadding();

            // set number of tiles in x and y
            numTilesX = GetNumTilesX();
            numTilesY = GetNumTilesY();

            // set number of tiles per page
            numTilesPerPage = numTilesX * numTilesY;

            // recalculate page counts
            int numPagesOld = numPages;
            // Ceiling division: 25 tiles at 12 per page give 2 + 1 = 3 pages, and no tiles give 0.
            numPages = (tiles.Count / numTilesPerPage) + (tiles.Count % numTilesPerPage > 0 ? 1 : 0);

            // raise page count change event
            if (numPagesOld != numPages)
            {
                if (OnChangePageCount != null)
                {
                    OnChangePageCount(numPages);
                }
            }

            specUpdated = true;
        }

        
        /// <summary>
        /// Each srcInfo entry becomes a one-part tile in slot i, with the shared palette bound as
        /// palette 0. Slot i must already exist, for example from ClearTiles(srcInfo.Length).
        /// srcRef, and srcTag when given, need at least as many entries as srcInfo.
        /// </summary>
        public void AddTile(SpriteInfo[] srcInfo, Color[] srcPalette, int[] srcRef, string[] srcTag = null)
        {
            for (int i = 0; i < srcInfo.Length; i++)
            {
                AddTile(i, new SpriteTileInfo[] { new SpriteTileInfo(srcInfo[i], 0, 0, 0, false, false) }, new Tuple<int, Color[]>[] { new Tuple<int, Color[]>(0, srcPalette) }, srcRef[i], srcTag == null ? "" : srcTag[i]);
            }
        }

        /// <summary>
        /// Index -1 appends a new slot. Any other index overwrites an existing slot and must be
        /// below tiles.Count, or the indexer throws. The SpriteTile is built with the index
        /// argument as given, so an appended tile receives -1.
        /// </summary>
        public void AddTile(int index, SpriteTileInfo[] srcTileInfo, Tuple<int, Color[]>[] srcPalettes, int srcRef, string srcTag = "")
        {
            // create new tile
            SpriteTile newTile = new SpriteTile(index);

            bool indexDefault = false;

            if (index == -1)
            {
                indexDefault = true;
                index = tiles.Count;
            }
            // if no index was given, add the new tile to the end
            if (indexDefault)
            {
                tiles.Add(null);
            }            
            tiles[index] = newTile;

            RefreshTileDetail(false, index, srcTileInfo, srcPalettes, srcRef, srcTag);
        }

        /// <summary>
        /// Fills in the tile already in slot index. A null srcTileInfo or srcPalettes leaves that
        /// part as it was. srcRef -1 is replaced by the current tile count. The tile's click event
        /// is subscribed on every call.
        /// </summary>
        public void RefreshTileDetail(bool clearDetail, int index, SpriteTileInfo[] srcTileInfo, Tuple<int, Color[]>[] srcPalettes, int srcRef, string srcTag = "")
        {
            SpriteTile tile = tiles[index];
            if (clearDetail)
            {
                tiles[index].ClearDetail();
            }
            
            // bind sprite and palette
            if (srcRef == -1)
            {
                srcRef = tiles.Count;
            }
            tile.Reference = srcRef;
            tile.Tag = srcTag;
            if (srcTileInfo != null)
            {
                tile.LoadSprite(srcTileInfo);
            }

            if (srcPalettes != null)
            {
                tile.LoadPalette(srcPalettes);
            }

            tile.TileClick += TileClicked;
                        
            // This places the tile by its absolute index. That matches the screen only on the
            // first page or with paging off; UpdateTileProperties later places page tiles by their
            // index within the page.
            SetTileProperties(tiles[index], index);
        }

        private void SetTileProperties(SpriteTile t, int index)
        {
            // determine safe rect
            int xPos = (index % numTilesX) * extendedTileWidth + CtrlPaddingX;
            int yPos = (index / numTilesX) * extendedTileHeight + CtrlPaddingY;

            // set tile settings

            t.PositionRect = new Rectangle(xPos, yPos, realTileWidth, realTileHeight);
            t.TilePaddingX = TilePaddingX;
            t.TilePaddingY = TilePaddingY;
            t.TileBorderWidth = TileBorderWidth;
            t.TileBorderWidthSelected = TileBorderWidthSelected;

            // footer
            t.FooterHeight = FooterHeight;
            t.FooterFont = FooterFont;
            t.FooterFontBrush = FooterFontBrush;

            // colors
            t.TileBorderColor = TileBorderColor;
            t.TileBorderColorSelected = TileBorderColorSelected;
            t.TileBGColor = TileBGColor;
            
            // update
            t.UpdateTile();
        }

        public void UpdateTiles()
        {
            // Full relayout in dependency order: cell sizes, columns and per-page count first;
            // then the page range, which needs numTilesPerPage; then the height, which needs
            // numTilesX; then the tile positions.
            UpdateTileSpec();
            UpdatePageSpec();
            UpdateSelectorHeight();
            UpdateTileProperties();
        }

        private void UpdateSelectorHeight()
        {
            if (!Paged)
            {
                // Height is rows times cell height plus padding on both ends. 10 tiles in 4
                // columns need 3 rows: 3 × 44 + 2 × CtrlPaddingY. Setting Height raises
                // SizeChanged, which runs SpriteSelector_SizeChanged.
                this.Height = (tiles.Count / numTilesX + (tiles.Count % numTilesX > 0 ? 1 : 0)) * extendedTileHeight + CtrlPaddingY * 2;
            }
        }

        /// <summary>
        /// Updates the positon property of each tile according to current tile setup
        /// </summary>
        private void UpdateTileProperties()
        {
            // An empty list returns early, before the page range is used.
            if (tiles.Count == 0)
            {
                return;
            }

            // reset all tile positions
            for (int i = pageTileStartIndex; i < pageTileStartIndex + pageNumTiles; i++)
            {
                // Only the current page's tiles are placed. They get their index within the page,
                // so the first tile of any page goes in the top-left cell; null placeholders are
                // skipped.
                if (tiles[i] != null)
                    SetTileProperties(tiles[i], (i - pageTileStartIndex));
            }
        }

        public void RemoveTile(int index, bool redraw = true)
        {
            // Later tiles shift down one slot. A shifted tile whose Reference equalled its old
            // position is renumbered to its new one; other references stay as they are. Reference
            // is read on every later slot, so those slots must not be null.
            tiles.RemoveAt(index);
            for (int i = index; i < tiles.Count; i++)
            {
                if (tiles[i].Reference == i + 1)
                {
                    tiles[i].Reference = i;
                }
            }

            // update to next tile if the removed tile was selected
            if (selectedIndex == index)
            {
                // If the removed selected tile was the last one, the selection moves back one: 5
                // tiles with index 4 selected leave 4 tiles and select 3. Removing the only tile
                // leaves selectedIndex at -1, and the event gets -1 and an empty tag.
                if (selectedIndex == tiles.Count)
                {
                    selectedIndex -= 1;
                }
                if (tiles.Count > 0)
                {
                    tiles[selectedIndex].Selected = true;
                }
                if (OnTileIndexChanged != null)
                {
                    OnTileIndexChanged(selectedIndex, tiles.Count > 0 ? tiles[selectedIndex].Tag : "");
                }
            }
            if (!Paged)
                UpdateSelectorHeight();
            if (redraw)
                this.Invalidate();
        }

        /// <summary>
        /// Replaces all tiles with initCount null placeholders that AddTile can then fill by
        /// position. currentPage -1 makes the next UpdatePageSpec start on page 0. Layout and page
        /// counts are not recomputed here.
        /// </summary>
        public void ClearTiles(int initCount)
        {
            tiles.Clear();
            for (int i = 0; i < initCount; i++)
            {
                tiles.Add(null);               
            }

            currentPage = -1;
        }

        private Rectangle GetVisibleRect()
        {
            // Parent must be a Panel, or the cast throws. Its AutoScrollPosition is negative once
            // scrolled, so Abs gives the scrolled-to offset, read in this control's coordinates.
            return new Rectangle(Math.Abs(((Panel)Parent).AutoScrollPosition.X), Math.Abs(((Panel)Parent).AutoScrollPosition.Y), Parent.ClientRectangle.Width, Parent.ClientRectangle.Height);
        }
        
        /// <summary>
        /// TileClicked's SelectTile(index) binds to this overload, not the one with the optional
        /// parameter. This version refreshes both tiles at once, always invalidates and never
        /// changes page. It needs a valid, non-null tile at index.
        /// </summary>
        public void SelectTile(int index)
        {        
            int oldIndex = selectedIndex;
            selectedIndex = index;
            if (oldIndex != -1)
            {
                tiles[oldIndex].Selected = false;
                tiles[oldIndex].UpdateTile();
            }
            tiles[selectedIndex].Selected = true;
            tiles[selectedIndex].UpdateTile();
            Invalidate();
        }

        private bool OutsideTileBounds(Point pt)
        {
            // Tests against the pixel bounds of the laid-out grid. The right edge is numTilesX
            // cells past CtrlPaddingX; the bottom edge counts enough rows for all tiles, so 10
            // tiles in 4 columns give 3 rows.
            if (pt.X > extendedTileWidth * numTilesX + CtrlPaddingX || pt.Y > extendedTileHeight * (tiles.Count / numTilesX + (tiles.Count % numTilesX > 0 ? 1 : 0)) + CtrlPaddingY ||
                pt.X < CtrlPaddingX || pt.Y < CtrlPaddingY)
                return true;
            return false;
        }

        private Tuple<int, int> GetVisibleTileRange()
        {
            // Converts the visible rectangle to a column and row range, rounding the right and
            // bottom edges up so partly visible cells count, then to row-major indexes. Both ends
            // are clamped to the last tile so the paint loop stays inside the list.
            Rectangle visRect = GetVisibleRect();
            int left = (visRect.Left - CtrlPaddingX) / extendedTileWidth;
            int top = (visRect.Top - CtrlPaddingY) / extendedTileHeight;
            int right = ((visRect.Right - CtrlPaddingX) / extendedTileWidth) + ((visRect.Right - CtrlPaddingX) % extendedTileWidth > 0 ? 1 : 0);
            int bottom = ((visRect.Bottom - CtrlPaddingY) / extendedTileHeight) + ((visRect.Bottom - CtrlPaddingY) % extendedTileHeight > 0 ? 1 : 0);

            int startIndex = top * numTilesX + left;
            int endIndex = bottom * numTilesX + right;
            
            // make sure the values are valid
            startIndex = startIndex >= tiles.Count ? tiles.Count - 1 : startIndex;
            endIndex = endIndex >= tiles.Count ? tiles.Count - 1 : endIndex;

            return new Tuple<int, int>(startIndex, endIndex);
        }

        private Point GetTileXY(int xPtToClient, int yPtToClient)
        {
            // Integer division maps a client point to the column and row of the cell containing
            // it.
            return new Point((int)(xPtToClient - CtrlPaddingX) / extendedTileWidth, (int)(yPtToClient - CtrlPaddingY) / extendedTileHeight);
        }

        private Point GetTileCoords(int index)
        {
            return new Point((index % numTilesX) * extendedTileWidth, (index / numTilesX) * extendedTileHeight);
        }

        private int CheckInTile()
        {
            // Returns the tile under the cursor, or -1. The cell index is offset by
            // pageTileStartIndex for the current page. The short-circuit && checks the index
            // against the page or the list before indexing. The PositionRect test then rejects
            // points on the margins between tiles.
            Point pt = this.PointToClient(Cursor.Position); // screen -> control client
            int x = this.PointToClient(Cursor.Position).X, y = this.PointToClient(Cursor.Position).Y;

            if (OutsideTileBounds(pt))
            {
                return -1;
            }

            Point tileIndex = GetTileXY(x, y);
            int xIndex = tileIndex.X;
            int index = (tileIndex.Y) * numTilesX + xIndex + pageTileStartIndex;

            // make sure this index exists and check if the mouse is within this point's x/y bounds
            if (((Paged && index < pageTileStartIndex + pageNumTiles) || (!Paged && index < tiles.Count)) && tiles[index].PositionRect.Contains(pt))
            {
                return index;
            }
            

            return -1;
        }        

        public Tuple<int, int[]> GetLoadingPath(int numTilesToLoad)
        {
            // Item1 counts the visible tiles queued first. Item2 lists them row by row, left to
            // right, followed by every other index below numTilesToLoad in ascending order; no
            // index appears twice.
            List<int> loadingPath = new List<int>();
            int loadResult = 0;

            // keep track of loaded tiles
            HashSet<int> loadedTiles = new HashSet<int>();

            // load visible tiles first, left to right
            Rectangle visRect = GetVisibleRect();
            // Each edge takes the larger of the visible coordinate and the tile padding before
            // dividing by the cell size.
            int left = (visRect.X + (TilePaddingX - visRect.X > 0 ? TilePaddingX - visRect.X : 0))/extendedTileWidth;
            int top = (visRect.Y + (TilePaddingY - visRect.Y > 0 ? TilePaddingY - visRect.Y : 0))/extendedTileHeight;
            int right = ((visRect.Right + (TilePaddingX - visRect.Right > 0 ? TilePaddingX - visRect.Right : 0)))/extendedTileWidth;
            int bottom = (visRect.Bottom + (TilePaddingY - visRect.Bottom > 0 ? TilePaddingY - visRect.Bottom : 0))/extendedTileHeight;

            int topLeft = (top * numTilesX) + left;
            int bottomRight = (bottom * numTilesX) + right;
            
            int tileWidth = right - left + 1;

            // Rows come from the index span between the two corners divided by the row width.
            // Columns 0–3 over rows 0–2 with 4 columns give corners 0 and 11, so 12 / 4 = 3 rows.
            int numRows = (bottomRight + 1 - topLeft) / tileWidth;

            for (int i = 0; i < numRows; i++)
            {
                for (int j = 0; j < tileWidth; j++)
                {
                    int tileIndex = ((top + i) * numTilesX + left + j);
                    if (tileIndex < numTilesToLoad && !loadedTiles.Contains(tileIndex))
                    {
                        loadingPath.Add(tileIndex);
                        loadedTiles.Add(tileIndex);

                        loadResult += 1;
                    }
                }
            }

            for (int i = 0; i < numTilesToLoad; i++)
            {
                if (!loadedTiles.Contains(i))
                {
                    loadingPath.Add(i);
                }
            }

            return new Tuple<int, int[]>(loadResult, loadingPath.ToArray());
        }

        /// <summary>
        /// Runs the deferred LoadTileAsync call once, if one is stored, then clears it.
        /// </summary>
        private void ExecPendingLoadTileAsync()
        {
            if (pendingLoadTileAsync != null)
            {
                pendingLoadTileAsync();
            }
            this.pendingLoadTileAsync = null;
        }

        private void LoadTileAsync(int index)
        {
            // BeginInvoke needs a window handle, so before one exists the call is stored as a
            // closure over index for ExecPendingLoadTileAsync. Otherwise the callback runs later
            // on the UI thread. It counts only when no paint is pending and the layout has been
            // computed.
            if (!this.IsHandleCreated)
            {
                this.pendingLoadTileAsync = ((Func<int, Action>)(x => () => LoadTileAsync(x)))(index); // X marks the spot!
                return;
            }

            this.BeginInvoke((Action)(() =>
            {
                if (!pendingPaint && specUpdated)
                {
                    invalidateCount += 1;
                }
            }));
        }

        private void Redraw()
        {
            
        }

        #region Event Handlers

        private void TileClicked(int index, string tag, bool leftClick)
        {
            // A left click on the tile that is already selected returns with no event. Other left
            // clicks select the tile and raise OnTileIndexChanged. Any other button opens
            // ContextMenu at the cursor.
            if (leftClick)
            {
                if (selectedIndex == index)
                {
                    return;
                }

                SelectTile(index);

                if (OnTileIndexChanged != null)
                {
                    OnTileIndexChanged(index, tag);
                }
            }
            else
            {
                if (this.ContextMenu != null)
                {
                    ContextMenu.Tag = index;
                    ContextMenu.Show(this, PointToClient(Cursor.Position));
                }
            }
        }
        private void TileDoubleClicked(int index, string tag)
        {
            if (OnDoubleClickTile != null)
            {
                OnDoubleClickTile(index, tag);
            }
        }       

        private void SpriteSelector_SizeChanged(object sender, EventArgs e)
        {
            if (this.preventResizeUpdate)
            {
                this.preventResizeUpdate = false;
                return;
            }

            // Wait until tiles are updated before calculating new parameters. This is because there are multiple OnSizeChanged events
            // triggered first on the spilt container, then on the Spritelselector. This is due to SpriteSelector being anchored as filled inside the panel

            if (!specUpdated)
            {
                return;
            }

            // Holds the horizontal padding from before the update, for the layout comparison below.
            int prevPaddingX = CtrlPaddingX;

            // Padding is recomputed before the comparison, so a change in the centering padding
            // alone also triggers a relayout.
            UpdatePadding();

            // if tiles are displayed differently, update parent
            if (numTilesX != GetNumTilesX() || numTilesY != GetNumTilesY() || prevPaddingX != CtrlPaddingX)
            {
                // store curent tile index to recalculate page position
                int curTileIndex = -1;
                int curPageStart = -1;
                // The anchor is the selected tile if it is on the current page, tested with the
                // old per-page count; otherwise it is the page's first tile. After relayout the
                // page holding the anchor is selected: anchor 13 with 12 per page before and 8
                // after moves to page 1.
                if (selectedIndex >= pageTileStartIndex && selectedIndex < pageTileStartIndex + numTilesPerPage)
                {
                    curTileIndex = selectedIndex;
                }
                else
                {
                    curTileIndex = pageTileStartIndex;
                }

                UpdateTiles();

                // calculate new current page from the current tile
                int pageIndex = curTileIndex / numTilesPerPage;

                if (Paged && currentPage != pageIndex)
                {
                    SelectPage(pageIndex);
                }
                this.Invalidate();
            }
        }

        #endregion

        private void SpriteSelector_Click(object sender, EventArgs e)
        {
            int tileIndex = CheckInTile();
            if (tileIndex != -1)
            {
                // A mouse click arrives as MouseEventArgs, so the cast can read the button.
                // Non-left buttons take the context menu path.
                TileClicked(tileIndex, tiles[tileIndex].Tag, ((MouseEventArgs)e).Button == MouseButtons.Left);
            }
        }

        private void SpriteSelector_DoubleClick(object sender, EventArgs e)
        {
            int tileIndex = CheckInTile();
            if (tileIndex != -1)
            {
                TileDoubleClicked(tileIndex, tiles[tileIndex].Tag);
            }
        }

        private void SpriteSelector_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void SpriteSelector_Paint(object sender, PaintEventArgs e)
        {
            if (tiles == null || tiles.Count == 0)
            {
                return;
            }

            int startIndex = 0, endIndex = 0;

            // With paging, the current page's range is painted; without it, only the tiles the
            // parent shows. endIndex is inclusive and null placeholders are skipped.
            if (Paged)
            {

                startIndex = pageTileStartIndex;
                endIndex = pageTileStartIndex + pageNumTiles - 1;
            }
            else
            {
                Tuple<int, int> visRange = GetVisibleTileRange();
                startIndex = visRange.Item1;
                endIndex = visRange.Item2;
            } 
            
            for (int i = startIndex; i <= endIndex; i++)
            {
                if (tiles[i] != null)
                    tiles[i].PaintTile(e);
            }
           
       
            this.pendingPaint = false;
        }

        #region Control Functions
        public bool PreFilterMessage(ref Message m)
        {
            // On a mouse wheel message, the screen coordinates are taken from LParam (low and high
            // words). The message is sent to the window under the cursor if that window is a
            // different control of this application, so the wheel scrolls what is under the
            // pointer rather than the focused control. Returning true stops the original dispatch.
            // The forwarding calls user32, which only Windows has.
            if (m.Msg == 0x20A && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                IntPtr hWnd = WindowFromPoint(new Point(m.LParam.ToInt32() & 0xffff, m.LParam.ToInt32() >> 16));
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
                {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // The filter is removed first so the message loop stops calling PreFilterMessage on a
            // disposed control.
            Application.RemoveMessageFilter(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
