/*
 * Holds editor state for a sprite panel. AxisImage keeps a recolored copy of an axis-marker image,
 * where every pixel that is not pure black takes the axis color, and its Graphics draws on that
 * copy. SpritePanelState is a plain bag of public fields for camera, axis, sprite list, selection,
 * locks and collision-box editing. GetDefaultState returns it with empty collections and zeroed
 * values.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ObreLor.Controls.Sprites
{
    public class AxisImage
    {
        int x, y;
        Graphics g;
        Image image;
        Color axisColor;

        public int X { get { return this.x; } }
        public int Y { get { return this.y; } }
        public Graphics G { get { return this.g; } }
        public Image Image { get { return this.image; } }
        public Color AxisColor { get { return this.axisColor; } }

        public AxisImage(Image image, int x, int y, Color newColor)
        {
            this.image = image;
            // This Graphics targets the caller's image only briefly: SetColor below disposes it
            // and replaces it with one on the recolored copy.
            this.g = Graphics.FromImage(image);
            this.x = x;
            this.y = y;
            this.axisColor = newColor;
            SetColor(newColor);
        }

        public void SetColor(Color newColor)
        {
            this.axisColor = newColor;
            UpdateAxis();
        }

        // 全色pixelの色を指定色（axisColor）に
        private void UpdateAxis()
        {
            // Works on a new Bitmap copy, so the caller's image is left untouched; on a later
            // SetColor the previous copy is the source, and pixels already recolored stay
            // non-black unless the axis color is pure black.
            Bitmap bmp = new Bitmap(image);
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color pixel = bmp.GetPixel(x, y);
                    // Only R, G and B are tested and alpha is ignored, so pure black at any
                    // opacity is kept and every other pixel becomes the axis color.
                    if (pixel.R > 0 || pixel.G > 0 || pixel.B > 0)
                    {
                        bmp.SetPixel(x, y, this.AxisColor);
                    }
                }
            }
            this.image = bmp;
            if (this.g != null)
            {
                this.g.Dispose();
            }
            this.g = Graphics.FromImage(bmp);
        }
    }

    public class SpritePanelState
    {
        public Point CamPosition;

        public int AxisX;
        public int AxisY;
        public int StartAxisX; // Orientationスイッチ前の値を記憶
        public int StartAxisY;

        public List<SpriteInfo> SpriteInfoSet;

        public int ActiveSpriteCount; // Flag表示チェックを間引くためのカウンタ
        public List<int> ActivateQueue; // 入れ替え対称順
        public int QueueIndex;   // ↑をもとにして描画するとき、現在何番目まで来たか

        public int SelectedIndex;
        public Dictionary<int, bool> LockedIndexes;

        public bool MoveAssigned;
        public ModifyMode PrevModifyMode; // MoveAssign中にremoveしたときはMoveに戻す
                                          // CollisionBox移動中にremoveしたときはModeをNoneにする

        // Current Collision box states
        public List<CollisionBox> AllBoxes;

        public bool MovingBox;
        public ModifyMode ModifyMode;   // Edition Moduleのラジオボックス選択状態

        public double Zoom = 1;

        /// <summary>
        /// Leaves every collection null and sets only Zoom to 1; GetDefaultState gives a
        /// ready-to-use instance.
        /// </summary>
        public SpritePanelState()
        {

        }

        public static SpritePanelState GetDefaultState()
        {
            SpritePanelState state = new SpritePanelState();
            state.CamPosition = new Point();
            state.SpriteInfoSet = new List<SpriteInfo>();
            state.LockedIndexes = new Dictionary<int, bool>();
            state.AllBoxes = new List<CollisionBox>();
            state.ActivateQueue = new List<int>();
            state.PrevModifyMode = ModifyMode.None;
            state.AllBoxes = new List<CollisionBox>();
            state.Zoom = 1;
            state.AxisX = 0;
            state.AxisY = 0;
            state.StartAxisX = 0;
            state.StartAxisY = 0;
            state.ActiveSpriteCount = 0;
            state.QueueIndex = 0;
            state.SelectedIndex = 0;
            state.MoveAssigned = false;
            state.MovingBox = false;
            state.ModifyMode = ModifyMode.None;
            return state;
        }
    }
}
