/*
 * Draws a loaded sprite at an adjustable zoom, with a grid, one outline rectangle per sprite group
 * and two axis lines, and lets the user select groups by clicking, drag them, nudge them with the
 * arrow keys, and pan the view with Ctrl held. LoadSprite must run first: it builds a
 * SpriteDetailInfo that renders the sprite, places the drawing origin at the axis point, and
 * builds groupBoxes so that each entry has the same index as its group in spriteDef.Groups. Moves
 * are not applied here; they are raised through GroupBoxMove as new group offsets, and the
 * rectangles change only when GetGroupRects or UpdateGroupRect runs. SelectionChanged reports the
 * selected indices. SelectorStyle sets fixed layout and color values on a SpriteSelector for three
 * uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using ObreLor.Sprites;
using ObreLor.GameData;
using ObreLor.Controls;

namespace ObreLor.Controls
{
    /// <summary>
    /// Holds one selection at most, tracked by selectedIndex and mirrored in the Selected flag of
    /// the matching GroupBox.
    /// </summary>
    public class SpritePanelExtended : UserControl
    {
        #region Fields

        /// <summary>
        /// Source of each group's size and offsets; its Groups list and groupBoxes are kept index
        /// for index.
        /// </summary>
        private NormalSpriteDef spriteDef;
        private GameSpec spec;
        private NormalSprite sprite;
        private SpriteDetailInfo spriteDtlInfo;

        /// <summary>
        /// Screen rectangles for the groups, in control pixels; rebuilt whenever the zoom or axis
        /// position changes.
        /// </summary>
        private List<GroupBox> groupBoxes = new List<GroupBox>();

        /// <summary>
        /// When true, OnPaint returns before touching any sprite state.
        /// </summary>
        private bool designTime;
        /// <summary>
        /// Offscreen surface for the grid, reused between paints and recreated only when the client
        /// size changes.
        /// </summary>
        private Graphics gridGfx;
        private Bitmap gridBitmap;
        private Pen axisPen;
        private TextureBrush bgBrush;
        private Image bgImage;
        private Color bgColor;



        private Pen gridPen;

        /// <summary>
        /// Zoom moves in 0.5 steps between zoomMin and zoomMax, so it takes the values 0.5, 1.0,
        /// ... 4.0.
        /// </summary>
        float zoomMin = 0.5f;
        float zoom = 1.0f;
        float zoomMax = 4.0f;

        private Pen groupBoxPen;

        private Pen groupBoxPenSelected;

        private SolidBrush groupBoxSelectedBrush;

        /// <summary>
        /// -1 means nothing is selected; any other value must be a valid index into both groupBoxes
        /// and spriteDef.Groups.
        /// </summary>
        private int selectedIndex = -1;

        private System.Timers.Timer t;
        /// <summary>
        /// Tick interval in milliseconds for StartGroupSelectUpdate, set to 250 by LoadSprite.
        /// </summary>
        private int groupUpdateInterval;
        /// <summary>
        /// Flipped on each timer tick by ContinueGroupSelectUpdate.
        /// </summary>
        private bool groupDrawSelected;

        private Point spriteDrawOffset;
        /// <summary>
        /// Control-pixel position of the sprite axis; the sprite is drawn at it and every group
        /// rectangle is measured from it.
        /// </summary>
        private Point ptDrawOffset;

        /// <summary>
        /// Set by LoadSprite; the SelectedIndex setter and OnSizeChanged do nothing until then.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Mouse position where a canvas drag began.
        /// </summary>
        private int moveStartX, moveStartY;

        private Point ptOldDrawOffset;

        private GamePalette paletteSet;

        /// <summary>
        /// Grid step in sprite units used by snapping and by arrow-key nudges when snapping is on.
        /// </summary>
        private int snapSize = 16;

        /// <summary>
        /// Set in KeyDown while Ctrl is held and cleared when Ctrl is released; OnMouseDown reads
        /// it to start a canvas drag.
        /// </summary>
        private bool controlDown;
        private bool shiftDown;

        /// <summary>
        /// The two drag modes; OnMouseUp clears both.
        /// </summary>
        private bool movingCanvas;
        private bool movingGroup;
        /// <summary>
        /// Mouse position, in control pixels, where a group drag began.
        /// </summary>
        private int groupMoveX, groupMoveY;

        /// <summary>
        /// The screen rectangle of the selected group, or null when none is selected.
        /// </summary>
        private GroupBox selectedGroup
        {
            get
            {
                if (selectedIndex == -1)
                {
                    return null;
                }

                return groupBoxes[selectedIndex];
            }
        }

        /// <summary>
        /// The definition at the same index as selectedGroup, which is why groupBoxes must stay in
        /// step with spriteDef.Groups.
        /// </summary>
        private TileGroupDef selectedSpriteGroup
        {
            get
            {
                if (selectedIndex == -1)
                {
                    return null;
                }

                return spriteDef.Groups[selectedIndex];
            }
        }

        /// <summary>
        /// Last delta reported through GroupBoxMove during the current drag, so the event fires
        /// only when the delta changes.
        /// </summary>
        private int oldGroupXDiff, oldGroupYDiff;
        /// <summary>
        /// The group's offset when the drag began; each reported position is this plus the drag
        /// delta, not an accumulation of steps.
        /// </summary>
        private Point oldGroupOffset;

        /// <summary>
        /// baseSnapToGrid is the setting from SetSnapToGrid; snapToGrid is the value in effect,
        /// inverted while Shift is held during a drag.
        /// </summary>
        private bool baseSnapToGrid;
        private bool snapToGrid;
        /// <summary>
        /// Threshold within a grid cell: a remainder of 8 or more rounds up to the next multiple of
        /// snapSize.
        /// </summary>
        private int snapNotch = 8;
        #endregion Fields

        #region Events

        /// <summary>
        /// Carries the array of selected group indices; raised only when that array actually
        /// differs.
        /// </summary>
        public event Action<int[]> SelectionChanged;

        /// <summary>
        /// Arguments are the group index and the proposed new X and Y offsets in sprite units.
        /// </summary>
        public event Action<int, int, int> GroupBoxMove;

        #endregion

        #region Properties

        /// <summary>
        /// Reflects the value in effect during the last drag step, including the Shift inversion,
        /// not just the base setting.
        /// </summary>
        public bool SnapToGrid
        {
            get { return snapToGrid; }
        }


        #endregion 

        // Gets or sets the selected group index
        
        public int SelectedIndex
        {
            get { return selectedIndex; }
            // Always forced, so setting the current index again still repaints, while
            // SelectionChanged fires only if the selection differs.
            set 
            {
                if (!initialized)
                {
                    return;
                }

                UpdateSelectedIndex(value, true);
            }
        }
        
        // Constructor
        public SpritePanelExtended()
        {
            InitializeComponent();

            // this control doesn't work in visual studio so a workaround
            designTime = (LicenseManager.UsageMode == LicenseUsageMode.Designtime);

            // Reduces flickering
            this.DoubleBuffered = true;
            bgColor = Color.LightGray;

            // Faint dashed white lines, so the axes stay visible over the sprite without hiding
            // it.
            axisPen = new Pen(Color.FromArgb(32, 255, 255, 255));
            axisPen.DashPattern = new float[] { 24.0f, 1.0f, 24.0f, 1.0f };

            gridPen = new Pen(Color.FromArgb(255, 16, 16, 16));

            groupBoxPen = new Pen(Brushes.Red);
            groupBoxPenSelected = new Pen(Brushes.White);
            groupBoxSelectedBrush = new SolidBrush(Color.FromArgb(255, 255, 255, 255));

            // The wheel handler is attached here rather than in InitializeComponent.
            this.MouseWheel += SpritePanelExtended_MouseWheel;
        }

        /// <summary>
        /// Axis position as a fraction of the client size, e.g. a 400×300 client puts the axes at x
        /// = 200, y = 195; canvas dragging and Center change these.
        /// </summary>
        double axisXdivisor = 0.5;
        double axisYdivisor = 0.65;

        private int stdAxisX { get { return (int)(this.ClientRectangle.Width * axisXdivisor); } }
        private int stdAxisY { get { return (int)(this.ClientRectangle.Height * axisYdivisor); } }


        /// <summary>
        /// Indices of the groups found under the last click that hit something, and the position
        /// within them that is selected now.
        /// </summary>
        List<int> activateQueue = new List<int>();
        int queueIndex = 0;


        float gridBaseX, gridBaseY;
        /// <summary>
        /// Axis pixels captured when a canvas drag begins, so the drag moves the axis relative to
        /// where it started.
        /// </summary>
        int startXAxis, startYAxis;

        private void UpdateDrawOffsets(int x, int y)
        {
            ptDrawOffset = new Point(x, y);
        }

        // Loads the sprite
        public void LoadSprite(GameSpec srcSpec, NormalSpriteDef srcSpriteDef, GamePalette srcPaletteSet)
        {
            spriteDef = srcSpriteDef;
            spec = srcSpec;

            spriteDtlInfo = new SpriteDetailInfo(srcSpec, srcSpriteDef);
            sprite = (NormalSprite)spriteDtlInfo.Sprite;

            // Renders the group images with the palette now, so the first paint has them ready.
            spriteDtlInfo.SetPaletteSet(srcPaletteSet.GetPaletteSet());

            groupUpdateInterval = 250;

            UpdateDrawOffsets(stdAxisX, stdAxisY);
            initialized = true;

            // For drawOffsetX = 10 at zoom 1, GetDrawOffset gives ~10 = -11 on that axis.
            spriteDrawOffset = spriteDtlInfo.GetDrawOffset(0,0, zoom);

            updateGridBase = true;

            GetGroupRects();
        }

        /// <summary>
        /// Re-renders every group image without touching the screen rectangles.
        /// </summary>
        public void UpdateAllGroups()
        {
            spriteDtlInfo.UpdateAllGroups();
        }

        /// <summary>
        /// Re-renders one group image into the existing group bitmap.
        /// </summary>
        public void UpdateGroup(int index)
        {
            spriteDtlInfo.UpdateGroup(index);
        }

        /// <summary>
        /// Rebuilds every rectangle in group order; a null placeholder is added first so
        /// UpdateGroupRect can assign by index.
        /// </summary>
        public void GetGroupRects()
        {
            groupBoxes.Clear();

            for (int groupIndex = 0; groupIndex < spriteDef.Groups.Count; groupIndex++)
            {
                groupBoxes.Add(null);
                UpdateGroupRect(groupIndex);
            }

            // Drops the selection when groups were removed past it; an index still in range is
            // kept and its box is marked selected again by UpdateGroupRect.
            if (selectedIndex >= groupBoxes.Count)
            {
                selectedIndex = -1;
            }
        }

        /// <summary>
        /// Offsets give the group's center relative to the axis. Example: a 2×1 group at zoom 2
        /// with offsets (10, -5) and the axis at (200, 195) is 64×32 and spans left 187.75, right
        /// 252.25, top 168.75, bottom 201.25.
        /// </summary>
        public void UpdateGroupRect(int index)
        {
            TileGroupDef spriteGroup = spriteDef.Groups[index];

            // Width and height are truncated to whole pixels before halving, so odd zoomed sizes
            // put the half-pixel on both sides.
            float w = (int)((spriteGroup.Width * 16) * zoom);
            float h = (int)((spriteGroup.Height * 16) * zoom);

            // The 0.25 pixel added on each side widens the outline slightly around the group area.
            float top = ptDrawOffset.Y + ((int)(spriteGroup.YOffset * zoom) - h / (float)2) - .25f;
            float left = ptDrawOffset.X + ((int)(spriteGroup.XOffset * zoom) - w / (float)2) - .25f;
            float right = ptDrawOffset.X + ((int)(spriteGroup.XOffset * zoom) + w / (float)2) + .25f;
            float bottom = ptDrawOffset.Y + ((int)(spriteGroup.YOffset * zoom) + h / (float)2) + .25f;

            groupBoxes[index] = new GroupBox(RectangleF.FromLTRB(left, top, right, bottom));

            // A new GroupBox starts unselected, so the flag is restored for the selected index.
            if (selectedIndex == index)
            {
                groupBoxes[index].Selected = true;
            }
        }

        /// <summary>
        /// Two passes: unselected outlines first, then the selected one, so the highlighted outline
        /// is drawn over any overlapping red ones.
        /// </summary>
        public void DrawGroupBorders(Graphics g)
        {
            for (int groupIndex = 0; groupIndex < groupBoxes.Count; groupIndex++)
            {
                DrawGroupBorder(g, groupIndex, false);
            }

            for (int groupIndex = 0; groupIndex < groupBoxes.Count; groupIndex++)
            {
                DrawGroupBorder(g, groupIndex, true);
            }
        }

        /// <summary>
        /// Grid lines are aligned to group 0's left and top edges, so with no groups there is
        /// nothing to align to and no grid is drawn.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            if (groupBoxes.Count == 0)
            {
                return;
            }

            if (!(gridBitmap != null && gridBitmap.Width == this.ClientRectangle.Width && gridBitmap.Height == this.ClientRectangle.Height))
            {
                gridBitmap = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
                gridGfx = Graphics.FromImage(gridBitmap);
            }
            
            // Clears to transparent so the sprite drawn earlier shows between the lines.
            gridGfx.Clear(Color.Transparent);

            // C# % keeps the sign of the left operand: at zoom 1, left 187.75 gives 11.75 + 0.5 =
            // 12.25, while left -20 gives -4 + 0.5 = -3.5, which the check below moves to 12.5.
            float xStart = groupBoxes[0].R.Left % (16 * zoom) + 0.5f;
            float yStart = groupBoxes[0].R.Top % (16 * zoom) + 0.5f;

            if (xStart < 0)
            {
                xStart += 16 * zoom;
            }

            if (yStart < 0)
            {
                yStart += 16 * zoom;
            }

            // The step is one 16-pixel cell scaled by zoom, e.g. 32 pixels at zoom 2.
            for (float x = xStart; x < this.ClientRectangle.Width; x += 16 * zoom)
            {
                gridGfx.DrawLine(gridPen, x, 0, x, this.ClientRectangle.Height);
            }

            for (float y = yStart; y < this.ClientRectangle.Height; y += 16 * zoom)
            {
                gridGfx.DrawLine(gridPen, 0, y, this.ClientRectangle.Width, y);
            }

            g.DrawImage(gridBitmap, 0, 0);
        }

        /// <summary>
        /// Each box is drawn in exactly one pass: selected boxes only when drawSelected is true,
        /// the rest only when it is false.
        /// </summary>
        private void DrawGroupBorder(Graphics g, int index, bool drawSelected)
        {
            GroupBox gb = groupBoxes[index];

            if (drawSelected && gb.Selected)
            {
                g.DrawRectangle(
                    groupBoxPenSelected,
                    gb.R.X,
                    gb.R.Y,
                    gb.R.Width,
                    gb.R.Height
                );
            }

            if (!drawSelected && !gb.Selected)
            {
                g.DrawRectangle(
                    groupBoxPen,
                    gb.R.X,
                    gb.R.Y,
                    gb.R.Width,
                    gb.R.Height
                );
            }
        }

        /// <summary>
        /// Only queues a repaint; the paint happens on the next paint message.
        /// </summary>
        public void Redraw()
        {
            this.Invalidate();
        }

        /// <summary>
        /// Drawn at the stdAxis values, which match ptDrawOffset after every UpdateDrawOffsets
        /// call.
        /// </summary>
        public void DrawAxis(Graphics g)
        {
            g.DrawLine(axisPen, 0, stdAxisY, this.ClientRectangle.Width, stdAxisY);
            g.DrawLine(axisPen, stdAxisX, 0, stdAxisX, this.ClientRectangle.Height);
        }

        private void OnGroupSelectionChanged()
        {
        }


        #region Events

        /// <summary>
        /// Reprocesses the underlying sprite; it does not repaint or rebuild rectangles.
        /// </summary>
        public void ReProcess()
        {
            sprite.Process();
        }

        #endregion


        // Handles the Paint event
        private void OnPaint(Object sender, PaintEventArgs e)
        {
            if (designTime) return;
            Graphics g = e.Graphics;


            // Nearest-neighbor keeps sprite pixels as sharp blocks when zoomed.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

            // The texture brush tiles the image set by ChangeBGImage; otherwise the plain color is
            // used.
            if (bgImage != null)
            {
                g.FillRectangle(bgBrush, this.ClientRectangle);
            }
            else
            {
                g.Clear(bgColor);
            }


            spriteDtlInfo.DrawSprite(g, ptDrawOffset.X, ptDrawOffset.Y, zoom);

            DrawGrid(g);
            DrawGroupBorders(g);
            DrawAxis(g);
        }

        private void OnResize(Object sender, EventArgs e)
        {
            // Returns whether or not initialized; the work on resizing is done in OnSizeChanged.
            if (!initialized) return;
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            if (!initialized)
            {
                return;
            }

            // Center resets only the horizontal axis fraction, so a resize re-centers horizontally
            // but keeps the vertical fraction.
            Center();
        }

        bool updateGridBase;

        // On mouse down, select a group
        private void OnMouseDown(Object sender, MouseEventArgs e)
        {
            this.Focus();

            if (e.Button == MouseButtons.Left)
            {
                if (controlDown)
                {
                    moveStartX = e.X;
                    moveStartY = e.Y;
                    startXAxis = stdAxisX;
                    startYAxis = stdAxisY;

                    movingCanvas = true;
                    
                    return;
                }

                Point pt = new Point(
                    ptDrawOffset.X + e.X,
                    ptDrawOffset.Y + e.Y
                );


                int index = 0;
                List<int> foundIndices = new List<int>();
                int resIndex = -1;

                foreach (GroupBox g in groupBoxes)
                {
                    if (g.R.Contains(e.Location))
                    {
                        foundIndices.Add(index);
                    }
                    index++;
                }

                if (foundIndices.Count > 0)
                {

                    // Repeated clicks over the same stack of overlapping groups cycle through it:
                    // over groups 1 and 3 the clicks select 1, then 3, then 1. A click on empty
                    // space deselects but leaves the queue, so the next click on that stack
                    // continues the cycle.
                    if (activateQueue.SequenceEqual(foundIndices))
                    {
                        queueIndex++;
                        if (activateQueue.Count <= queueIndex)
                        {
                            queueIndex = 0;
                        }
                    }
                    else
                    {
                        activateQueue = foundIndices;
                        queueIndex = 0;
                    }

                    resIndex = activateQueue[queueIndex];
                }

                // resIndex stays -1 when nothing was hit, which clears the selection.
                UpdateSelectedIndex(resIndex);
                
                // A group drag starts on any click that leaves a selection, recording the mouse
                // position and the group's starting offset.
                if (selectedIndex >= 0)
                {
                    movingGroup = true;
                    groupMoveX = e.X;
                    groupMoveY = e.Y;

                    oldGroupOffset = new Point(
                        (int)selectedSpriteGroup.XOffset,
                        (int)selectedSpriteGroup.YOffset
                    );

                    oldGroupXDiff = 0;
                    oldGroupYDiff = 0;

                    if (snapToGrid)
                    {
                        snapNotch = 8;
                    }
                }

            }
        }

        /// <summary>
        /// Scans the Selected flags; with one selection at most, the result has zero or one
        /// element.
        /// </summary>
        public int[] GetSelection()
        {
            List<int> selection = new List<int>();

            for (int i = 0; i < groupBoxes.Count; i++)
            {
                if (groupBoxes[i].Selected)
                {
                    selection.Add(i);
                }
            }

            return selection.ToArray();
        }

        /// <summary>
        /// value must be -1 or a valid index. Before and after snapshots decide whether
        /// SelectionChanged fires, so a forced call on the same index repaints but raises no event.
        /// </summary>
        private void UpdateSelectedIndex(int value, bool force = false)
        {
            bool changed = false;

            int[] preSelected = GetSelection();

            if (selectedIndex != value || force)
            {
                changed = true;

                if (selectedIndex != -1)
                {
                    groupBoxes[selectedIndex].Selected = false;
                }

                selectedIndex = value;

                if (selectedIndex != -1)
                {
                    groupBoxes[value].Selected = true;
                }
            }

            if (changed)
            {
                OnGroupSelectionChanged();
                this.Invalidate();
            }

            int[] postSelected = GetSelection();

            if (SelectionChanged != null && !preSelected.SequenceEqual<int>(postSelected))
            {
                SelectionChanged(postSelected);
            }
        }

        /// <summary>
        /// Starts a repeating System.Timers.Timer whose ticks toggle groupDrawSelected and request
        /// a repaint; with no synchronizing object it raises Elapsed on a thread-pool thread.
        /// </summary>
        private void StartGroupSelectUpdate()
        {
            System.Timers.Timer t = new System.Timers.Timer(groupUpdateInterval);
            t.Elapsed += new System.Timers.ElapsedEventHandler(ContinueGroupSelectUpdate);
            t.AutoReset = true;
            t.Enabled = true;
        }

        private void ContinueGroupSelectUpdate(object sender, System.Timers.ElapsedEventArgs e)
        {
            groupDrawSelected = !groupDrawSelected;
            Invalidate();
        }

        /// <summary>
        /// Any key pressed with Ctrl down sets the flag; only releasing Ctrl itself clears it.
        /// </summary>
        private void SpritePanelExtended_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                controlDown = true;
            }
        }

        private void SpritePanelExtended_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey)
            {
                controlDown = false;
                movingCanvas = false;
            }
        }

        /// <summary>
        /// Three cases: Ctrl with no group drag pans the axis, an active group drag reports new
        /// offsets, and anything else ends a canvas drag.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if ((ModifierKeys & Keys.Control) == Keys.Control && !movingGroup)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // A drag started here rather than in OnMouseDown captures its own starting
                    // values on the first move.
                    if (!movingCanvas)
                    {
                        moveStartX = e.X;
                        moveStartY = e.Y;
                        startXAxis = stdAxisX;
                        startYAxis = stdAxisY;
                    }

                    movingCanvas = true;

                    int xDiff = e.X - moveStartX;
                    int yDiff = e.Y - moveStartY;

                    // Stored as a fraction so the axis keeps its relative place on resize: width
                    // 400, start 200, mouse moved +50 gives 0.625 and an axis at 250.
                    axisXdivisor = (startXAxis + xDiff) / (double)this.ClientRectangle.Width;
                    axisYdivisor = (startYAxis + yDiff) / (double)this.ClientRectangle.Height;

                    UpdateDrawOffsets(stdAxisX, stdAxisY);
                    GetGroupRects();
                    Invalidate();
                }
                else
                {
                    movingCanvas = false;
                }
            }
            else if (selectedGroup != null && movingGroup)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Mouse movement is divided by zoom to get sprite units: 30 pixels at zoom 2
                    // is a delta of 15.
                    int xDiff = (int)(((e.X / zoom) - (groupMoveX / zoom)));
                    int yDiff = (int)(((e.Y / zoom) - (groupMoveY / zoom)));

                    int xDiffSnap, yDiffSnap;

                    xDiffSnap = 0;
                    yDiffSnap = 0;

                    if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                    {
                        snapToGrid = !baseSnapToGrid;
                    }
                    else 
                    {
                        snapToGrid = baseSnapToGrid;
                    }
                    
                    // snap to grid
                    if (snapToGrid)
                    {
                        // Below the threshold on both axes the snapped delta stays 0, so the group
                        // holds its starting offset.
                        if ((Math.Abs(xDiff) >= snapNotch || Math.Abs(yDiff) >= snapNotch))
                        {
                            // floor to 16 values

                            // 8 stop

                            int xAbs = Math.Abs(xDiff);
                            int yAbs = Math.Abs(yDiff);

                            // Rounds half up to the grid: 23 gives 16 + 0 = 16, 24 gives 16 + 16 =
                            // 32. Once either axis passes the threshold both are snapped, so a
                            // small 3 on the other axis becomes 0.
                            xDiffSnap = (xAbs / snapSize) * snapSize + ((xAbs % snapSize) >= snapNotch ? snapSize : 0);
                            yDiffSnap = (yAbs / snapSize) * snapSize + ((yAbs % snapSize) >= snapNotch ? snapSize : 0);

                            if (xDiffSnap > 0 && xDiff < 0)
                            {
                                // ~v + 1 equals -v in two's complement, restoring the sign for
                                // leftward or upward drags, e.g. 32 becomes -32.
                                xDiffSnap = ~xDiffSnap + 1;
                            }

                            if (yDiffSnap > 0 && yDiff < 0)
                            {
                                yDiffSnap = ~yDiffSnap + 1;
                            }
                        }
                        else
                        {
                            xDiff = 0;
                            yDiff = 0;
                        }

                        // Reports only when the snapped delta changes, so the handler sees one
                        // call per grid step instead of one per mouse move.
                        if (xDiffSnap != oldGroupXDiff || yDiffSnap != oldGroupYDiff)
                        {
                            if (GroupBoxMove != null)
                            {
                                GroupBoxMove(selectedIndex, xDiffSnap + oldGroupOffset.X, yDiffSnap + oldGroupOffset.Y);
                            }
                            
                            oldGroupXDiff = xDiffSnap;
                            oldGroupYDiff = yDiffSnap;
                        }
                    }
                    else if (xDiff != oldGroupXDiff || yDiff != oldGroupYDiff)
                    {
                        if (GroupBoxMove != null)
                        {
                            // Without snapping every whole-unit change in the delta is reported.
                            GroupBoxMove(selectedIndex, xDiff + oldGroupOffset.X, yDiff + oldGroupOffset.Y);
                        }
                        
                        oldGroupXDiff = xDiff;
                        oldGroupYDiff = yDiff;
                    }
                }
                else
                {
                    // The button was released outside the control's mouse-up, so the group drag
                    // ends here.
                    movingGroup = false;
                }
            }
            else
            {
                movingCanvas = false;
            }
        }
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            movingCanvas = false;
            movingGroup = false;
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Arrow keys nudge the selected group by 1 unit, or by snapSize when base snapping is on,
        /// and the key is consumed. keyData must match exactly, so arrows with modifiers fall
        /// through to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (selectedIndex != -1)
            {
                if (GroupBoxMove != null)
                {
                    int snapOffset = baseSnapToGrid ? snapSize : 1;
                    int xDiff = 0;
                    int yDiff = 0;

                    switch (keyData)
                    {
                        case Keys.Down:
                            yDiff += snapOffset;
                            break;
                        case Keys.Right:
                            xDiff += snapOffset;
                            break;
                        case Keys.Up:
                            yDiff -= snapOffset;
                            break;
                        case Keys.Left:
                            xDiff -= snapOffset;
                            break;
                    }

                    if (xDiff != 0 || yDiff != 0)
                    {
                        // The new position is read from the definition each time, so further
                        // presses move farther only once that offset has been changed.
                        GroupBoxMove(selectedIndex, this.selectedSpriteGroup.XOffset + xDiff, this.selectedSpriteGroup.YOffset + yDiff);
                    }
                    else
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SpritePanelExtended_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        private void SpritePanelExtended_MouseWheel(object sender, MouseEventArgs e)
        {
            // Only Ctrl+wheel zooms; a delta of 0 counts as zooming out.
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (e.Delta > 0)
                {
                    ZoomIn();
                }
                else
                {
                    ZoomOut();
                }
            }
        }

        /// <summary>
        /// Sets the base mode only; Shift inverts it for the duration of a drag step.
        /// </summary>
        public void SetSnapToGrid(bool newSnapToGrid)
        {
            baseSnapToGrid = newSnapToGrid;
        }

        /// <summary>
        /// Wires the toolbar buttons to this control's zoom, center and color actions; the
        /// background image action is left null.
        /// </summary>
        public void ConfigureGraphicsToolbar(GraphicsToolbar toolbar)
        {
            toolbar.InitializeToolbar(false, true, false, true, null);
            toolbar.ZoomIn = new Action(ZoomIn);
            toolbar.ZoomOut = new Action(ZoomOut);
            toolbar.ResetZoom = new Action(ResetZoom);
            toolbar.Center = new Action(Center);
            toolbar.SetBGImage = null;
            toolbar.SetBGColor = new Action<Color>(ChangeBGColor);
        }

        /// <summary>
        /// The axis pixel stays put, so zooming scales the sprite and rectangles about the axis
        /// point.
        /// </summary>
        private void ZoomIn()
        {
            if (zoom + 0.5f > zoomMax)
            {
                return;
            }

            // After a zoom change, the offsets and rectangles must be rebuilt, since every
            // rectangle size is scaled by zoom.
            zoom += 0.5f;
            UpdateDrawOffsets(stdAxisX, stdAxisY);
            GetGroupRects();
            Invalidate();
        }

        private void ZoomOut()
        {
            if (zoom - 0.5f < zoomMin)
            {
                return;
            }

            zoom -= 0.5f;
            UpdateDrawOffsets(stdAxisX, stdAxisY);
            GetGroupRects();
            Invalidate();
        }

        private void ResetZoom()
        {
            zoom = 1.0f;
            UpdateDrawOffsets(stdAxisX, stdAxisY);
            GetGroupRects();
            Invalidate();
        }

        /// <summary>
        /// Only the horizontal fraction returns to the middle; the vertical fraction stays wherever
        /// panning left it.
        /// </summary>
        private void Center()
        {
            axisXdivisor = 0.5;
            UpdateDrawOffsets(stdAxisX, stdAxisY);
            GetGroupRects();
            Invalidate();
        }

        /// <summary>
        /// Does not invalidate, so the new image appears on the next paint.
        /// </summary>
        public void ChangeBGImage(Image srcImage)
        {
            bgImage = srcImage;
            bgBrush = new TextureBrush(srcImage);
        }

        public void ChangeBGColor(Color newColor)
        {
            bgColor = newColor;
            // Clearing the image makes OnPaint fall back to the plain color.
            bgImage = null;
            Invalidate();
        }

        #region Disposable

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the components container is disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaches every event handler except MouseWheel, which the constructor adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SpritePanelExtended
            // 
            this.Name = "SpritePanelExtended";
            this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SpritePanelExtended_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SpritePanelExtended_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SpritePanelExtended_PreviewKeyDown);
            this.Resize += new System.EventHandler(this.OnResize);
            this.ResumeLayout(false);

        }

        #endregion Disposable

        #region others

        /// <summary>
        /// One group's outline in control pixels plus its selection flag.
        /// </summary>
        private class GroupBox
        {
            public RectangleF R;
            public int MovePositionX;
            public int MovePositionY;
            public bool Selected;

            public GroupBox(RectangleF srcRect)
            {
                R = srcRect;

                MovePositionX = 0;
                MovePositionY = 0;
                Selected = false;
            }
        }

        /// <summary>
        /// Creates a NormalSprite from the definition, renders the group images into one shared
        /// bitmap with the palette, and draws the sprite from those group images.
        /// </summary>
        public class SpriteDetailInfo
        {
            #region enums
            public enum DrawBase { SpriteAxis, SpriteBounds, SpriteCenter };
            #endregion enums

            #region fields
            Bitmap bitmap;
            Bitmap groupBitmap;

            Graphics bmpGfx;

            /// <summary>
            /// Stored as given and reused by UpdateAllGroups.
            /// </summary>
            Color[][] palette;

            /// <summary>
            /// Difference between the sprite's axis and base, used by GetDrawOffset.
            /// </summary>
            int drawOffsetX;
            int drawOffsetY;
            int movePositionX;
            int movePositionY;

            int xAxis;
            int yAxis;

            NormalSpriteDef spriteDef;
            NormalSprite sprite;

            Rectangle destRect;
            Rectangle srcRect;
            #endregion fields

            #region properties

            public int DrawOffsetX
            {
                get { return drawOffsetX; }
                set { drawOffsetX = value; }
            }

            public int DrawOffsetY
            {
                get { return drawOffsetY; }
                set { drawOffsetY = value; }
            }

            public int MovePositionX
            {
                get { return movePositionX; }
                set { movePositionX = value; }
            }

            public int MovePositionY
            {
                get { return movePositionY; }
                set { movePositionY = value; }
            }

            public Sprite Sprite
            {
                get { return sprite; }
            }

            public Bitmap Bitmap
            {
                get { return bitmap; }
            }

            public Rectangle TargetRect
            {
                get { return destRect; }
            }

            public Rectangle SourceRect
            {
                get { return srcRect; }
            }

            public bool Selected { get; set; }

            public bool Locked { get; set; }
            #endregion properties


            DrawBase lastDrawBase;
            bool usingCanvas;

            #region constructors
            /// <summary>
            /// The optional move positions are stored in movePositionX and movePositionY.
            /// </summary>
            public SpriteDetailInfo(GameSpec spec, NormalSpriteDef sourceSpriteDef, int modifyPositionX = 0, int modifyPositionY = 0, Bitmap srcBitmap = null)
            {
                spriteDef = sourceSpriteDef;

                sprite = (NormalSprite)SpriteHandler.GetSprite(spec, sourceSpriteDef, false, false);

                drawOffsetX = sprite.AxisX - sprite.BaseX;
                drawOffsetY = sprite.AxisY - sprite.BaseY;

                movePositionX = modifyPositionX;
                movePositionY = modifyPositionY;

                xAxis = 0;
                yAxis = 0;
            }
            #endregion constructors

            /// <summary>
            /// Sized as groups × 64 pixels wide by 64 high, e.g. 3 groups give 192×64; a new bitmap
            /// replaces the old one each call.
            /// </summary>
            private void ResetGroupBitmap()
            {
                groupBitmap = new Bitmap(spriteDef.Groups.Count * 16 * 4, 64);
            }

            public void SetPaletteSet(Color[][] newPalette)
            {
                palette = newPalette;

                // With no groups, the palette is stored but no group bitmap is made.
                if (spriteDef.Groups.Count == 0) return;

                ResetGroupBitmap();
                sprite.PrepareAllGroups(groupBitmap, palette);
            }

            public void DrawSprite(Graphics gfx, int xPos, int yPos, float zoom)
            {
                sprite.DrawSpriteFromGroups(gfx, xPos, yPos, zoom);
            }

            /// <summary>
            /// ~n equals -n - 1, so drawOffsetX = 12 at zoom 2 gives ~24 = -25, plus xOffset.
            /// </summary>
            public Point GetDrawOffset(int xOffset, int yOffset, float zoom)
            {
                return new Point(
                    ~(int)(drawOffsetX * zoom) + xOffset,
                    ~(int)(drawOffsetY * zoom) + yOffset
                );
            }

            /// <summary>
            /// Allocates a fresh bitmap, so it also covers a change in group count; SetPaletteSet
            /// must have run for the palette to be set.
            /// </summary>
            public void UpdateAllGroups()
            {
                ResetGroupBitmap();
                sprite.PrepareAllGroups(groupBitmap, palette);
            }

            /// <summary>
            /// Reuses the current bitmap, so index must be within the group count it was sized for.
            /// </summary>
            public void UpdateGroup(int index)
            {
                sprite.PrepareGroup(groupBitmap, index);
            }
        }

        #endregion others
    }

    #region selector style

    /// <summary>
    /// The three presets share borders, margins, paddings, footer and colors; they differ in
    /// paging, asynchronous loading, tile size and tile background.
    /// </summary>
    public static class SelectorStyle
    {
        public static class ForPaletteSelector
        {
            /// <summary>
            /// Larger 125×175 tiles, loaded synchronously on one unpaged list, with an opaque tile
            /// background matching the control's.
            /// </summary>
            public static void Stylize(SpriteSelector srcSelector)
            {
                srcSelector.Paged = false;
                srcSelector.AsynchronousLoad = false;
                srcSelector.CenterTiles = true;
                srcSelector.TileWidth = 125;
                srcSelector.TileHeight = 175;
                srcSelector.TileBorderWidth = 1;
                srcSelector.TileBorderWidthSelected = 2;
                srcSelector.TileMarginX = 4;
                srcSelector.TileMarginY = 0;
                srcSelector.TilePaddingX = 2;
                srcSelector.TilePaddingY = 4;
                srcSelector.CtrlPaddingX = 4;
                srcSelector.CtrlPaddingY = 8;
                srcSelector.FooterHeight = 24;
                // GraphicsUnit.Pixel makes the size 10 pixels rather than 10 points.
                srcSelector.FooterFont = new Font(new FontFamily("Arial"), 10f, FontStyle.Regular, GraphicsUnit.Pixel);
                srcSelector.FooterFontBrush = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
                srcSelector.TileBorderColor = Color.FromArgb(0, 0, 0, 0);
                srcSelector.TileBorderColorSelected = Color.FromArgb(255, 255, 128, 0);
                srcSelector.TileBGColor = Color.FromArgb(255, 41, 41, 41);
                srcSelector.BackColor = Color.FromArgb(255, 41, 41, 41);
                // Called after BackColor is set, so the parent is updated with the final color.
                srcSelector.UpdateParentBG();
            }
        }

        public static class ForActionWorkshop
        {
            /// <summary>
            /// Paged and loaded asynchronously, with 75×127 tiles on a transparent tile background.
            /// </summary>
            public static void Stylize(SpriteSelector srcSelector)
            {
                srcSelector.Paged = true;
                srcSelector.AsynchronousLoad = true;
                srcSelector.CenterTiles = true;
                srcSelector.TileWidth = 75;
                srcSelector.TileHeight = 127;
                srcSelector.TileBorderWidth = 1;
                srcSelector.TileBorderWidthSelected = 2;
                srcSelector.TileMarginX = 4;
                srcSelector.TileMarginY = 0;
                srcSelector.TilePaddingX = 2;
                srcSelector.TilePaddingY = 4;
                srcSelector.CtrlPaddingX = 4;
                srcSelector.CtrlPaddingY = 8;
                srcSelector.FooterHeight = 24;
                srcSelector.FooterFont = new Font(new FontFamily("Arial"), 10f, FontStyle.Regular, GraphicsUnit.Pixel);
                srcSelector.FooterFontBrush = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
                srcSelector.TileBorderColor = Color.FromArgb(0, 0, 0, 0);
                srcSelector.TileBorderColorSelected = Color.FromArgb(255, 255, 128, 0);
                srcSelector.TileBGColor = Color.FromArgb(0, 0, 0, 0);
                srcSelector.BackColor = Color.FromArgb(255, 41, 41, 41);
                srcSelector.UpdateParentBG();
            }
        }

        public static class ForStandalone
        {
            /// <summary>
            /// Unpaged but loaded asynchronously, with the same 75×127 tiles and transparent tile
            /// background.
            /// </summary>
            public static void Stylize(SpriteSelector srcSelector)
            {
                srcSelector.Paged = false;
                srcSelector.AsynchronousLoad = true;
                srcSelector.CenterTiles = true;
                srcSelector.TileWidth = 75;
                srcSelector.TileHeight = 127;
                srcSelector.TileBorderWidth = 1;
                srcSelector.TileBorderWidthSelected = 2;
                srcSelector.TileMarginX = 4;
                srcSelector.TileMarginY = 0;
                srcSelector.TilePaddingX = 2;
                srcSelector.TilePaddingY = 4;
                srcSelector.CtrlPaddingX = 4;
                srcSelector.CtrlPaddingY = 8;
                srcSelector.FooterHeight = 24;
                srcSelector.FooterFont = new Font(new FontFamily("Arial"), 10f, FontStyle.Regular, GraphicsUnit.Pixel);
                srcSelector.FooterFontBrush = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
                srcSelector.TileBorderColor = Color.FromArgb(0, 0, 0, 0);
                srcSelector.TileBorderColorSelected = Color.FromArgb(255, 255, 128, 0);
                srcSelector.TileBGColor = Color.FromArgb(0, 0, 0, 0);
                srcSelector.BackColor = Color.FromArgb(255, 41, 41, 41);
                srcSelector.UpdateParentBG();
            }
        }
    }
    #endregion selector style
}
