/*
 * A toolbar control that turns button and menu clicks into calls on public Action fields, invoking
 * each only when it is non-null, so the hosting screen decides what zoom, centering, outlines,
 * axis and background do. InitializeToolbar should be called once after construction to choose
 * which groups are visible and, given a collision table, to tag and wire the six collision
 * buttons. Public bool and int fields hold the toolbar's view of axis and outline state. The
 * drop-down opening handlers copy those fields back into the menu check marks, so the host can
 * change a field and the menu reflects it the next time it opens.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Controls.Sprites;

namespace ObreLor.Controls {
	public partial class GraphicsToolbar : UserControl {
		private GameData.GameSpec spec;
		private SpritePanel spritePanel;
		
		// General Control stuff
		public Action ZoomIn;
		public Action ZoomOut;
		public Action ResetZoom;
		public Action Center;

		/// <summary>
		/// Each toggle callback receives the new checked state after the matching public field has
		/// been updated.
		/// </summary>
		public Action<bool> ToggleSpriteOutline;
		public Action<bool> ToggleGroupOutline;
		public Action<bool> ToggleTileOutline;
		public bool SpriteOutlineVisible;
		public bool GroupOutlineVisible = false;
		public bool TileOutlineVisible = false;

		public Action<bool> ToggleAxisVisible;
		public Action<bool> ToggleAxisFixedCenter;
		public Action<Color> SetAxisColor;
		public Action<string> SetBGImage;
		public Action<Color> SetBGColor;

		public bool AxisVisible;
		public bool AxisFixedCenter = false;
		public Action AxisStyle1;
		public Action AxisStyle2;
		/// <summary>
		/// Index of the selected axis style: 0 checks Axis Style 1 and 1 checks Axis Style 2 when
		/// the Axis Style menu opens.
		/// </summary>
		public int AxisIndex = 0;
		public Color AxisColor;
		private AxisOption axisOptions;

		/// <summary>
		/// Only one value exists, so cycling always lands back on Expose.
		/// </summary>
		public enum ClsnButtonOption {
			Expose
		}
		public bool AdditionalOptions;	// Some game screens may need to suppress this in case the additional options are invalid there
		private GraphicsToolbar.ClsnButtonOption currClsnOption = GraphicsToolbar.ClsnButtonOption.Expose;
		/// <summary>
		/// Receives the current collision option and the clicked button's Tag string.
		/// </summary>
		public Action<ClsnButtonOption, string> ClsnOptionClick;

		public GraphicsToolbar() {
			InitializeComponent();
		}

		/// <summary>
		/// A null collisionConfig hides the whole collision group. Otherwise it must have at least
		/// six rows of at least two strings. Row i, element 1, becomes the Tag of button i+1, so
		/// btnClsnOpt5 takes row 4 and btnClsnOpt6 takes row 5, whatever their order on the strip.
		/// </summary>
		public void InitializeToolbar(bool usesOutlineOption, bool usesCenterOption, bool usesAxisOptions, bool usesBGOptions, string[][] collisionConfig = null) {
			bool usesCollisionOption = (collisionConfig != null);
			this.btnClsnCmd.Visible = usesCollisionOption;
			this.btnClsnOpt1.Visible = usesCollisionOption;
			this.btnClsnOpt2.Visible = usesCollisionOption;
			this.btnClsnOpt3.Visible = usesCollisionOption;
			this.btnClsnOpt4.Visible = usesCollisionOption;
			this.btnClsnOpt5.Visible = usesCollisionOption;
			this.btnClsnOpt6.Visible = usesCollisionOption;
			this.separatorCollisionOption.Visible = usesCollisionOption;

			if(usesCollisionOption) {
				btnClsnOpt1.Tag = collisionConfig[0][1];
				btnClsnOpt2.Tag = collisionConfig[1][1];
				btnClsnOpt3.Tag = collisionConfig[2][1];
				btnClsnOpt4.Tag = collisionConfig[3][1];
				btnClsnOpt5.Tag = collisionConfig[4][1];
				btnClsnOpt6.Tag = collisionConfig[5][1];

				btnClsnOpt1.Click += delegate(object x, EventArgs y) {
					OnClsnBtnClick((string)((ToolStripButton)x).Tag);
				};
				btnClsnOpt2.Click += delegate(object x, EventArgs y) {
					OnClsnBtnClick((string)((ToolStripButton)x).Tag);
				};
				btnClsnOpt3.Click += delegate(object x, EventArgs y) {
					OnClsnBtnClick((string)((ToolStripButton)x).Tag);
				};
				btnClsnOpt4.Click += delegate(object x, EventArgs y) {
					OnClsnBtnClick((string)((ToolStripButton)x).Tag);
				};
				btnClsnOpt5.Click += delegate(object x, EventArgs y) {
					OnClsnBtnClick((string)((ToolStripButton)x).Tag);
				};
				btnClsnOpt6.Click += delegate(object x, EventArgs y) {
					OnClsnBtnClick((string)((ToolStripButton)x).Tag);
				};
			}

			this.tslOutline.Visible = usesOutlineOption;
			this.tsbToggleSpriteOutline.Visible = usesOutlineOption;
			this.separatorSpriteOutline.Visible = usesOutlineOption;

			// Only the separator depends on usesCenterOption; the Center button's own visibility
			// is left as the designer set it.
			this.separatorCenterButton.Visible = usesCenterOption;

			// The separator shows if either options menu is shown.
			this.separatorOptions.Visible = (usesAxisOptions || usesBGOptions);
			this.tsbAxisOptions.Visible = usesAxisOptions;
			this.tsbBGOptions.Visible = usesBGOptions;
		}

		/// <summary>
		/// Advances to the next enum value and wraps past the largest. With only Expose (0)
		/// defined, next becomes 1, exceeds the maximum of 0, and resets to 0. Because prevOption
		/// equals the result, the button label is not rewritten.
		/// </summary>
		private void UpdateClickCollisionOption(object o, EventArgs e) {
			var prevOption = currClsnOption;
			int next = (int)currClsnOption + 1;
			if(next > Enum.GetValues(typeof(ClsnButtonOption)).Cast<int>().Max()) {
				next = (int)ClsnButtonOption.Expose;
			}
			currClsnOption = (GraphicsToolbar.ClsnButtonOption)next;

			if(prevOption != (GraphicsToolbar.ClsnButtonOption)next) {
				this.UpdateCollisionOption((ToolStripButton)o);
			}
		}

		/// <summary>
		/// Sets the button text to "Expose: " for Expose; any other enum value throws, so a new
		/// ClsnButtonOption member needs its own case here.
		/// </summary>
		public void UpdateCollisionOption(ToolStripButton c) {
			string labelText = "";
			switch(currClsnOption) {
				case GraphicsToolbar.ClsnButtonOption.Expose: {
					labelText = "Expose";
				}break;
					default:  throw new InvalidOperationException("Setup is required for the action of the button");
			}
			
			labelText += ": ";
			c.Text = labelText;
		}


		/// <summary>
		/// Each menu item is shown only when its bit is set. For example, Visible | SetAxisColor
		/// (value 17) shows Axis Visible and Set Axis Color and hides the other three items. The
		/// Axis Style submenu header stays visible either way.
		/// </summary>
		public void ConfigureAxisOptions(AxisOption newAxisOptions) {
			this.miAxisVisible.Visible = (newAxisOptions & AxisOption.Visible) == AxisOption.Visible;
			this.fixedCenterToolStripMenuItem.Visible = (newAxisOptions & AxisOption.FixedCenter) == AxisOption.FixedCenter;
			this.miAxisStyle1.Visible = (newAxisOptions & AxisOption.AxisStyle1) == AxisOption.AxisStyle1;
			this.miAxisStyle2.Visible = (newAxisOptions & AxisOption.AxisStyle2) == AxisOption.AxisStyle2;
			this.miSetAxisColor.Visible = (newAxisOptions & AxisOption.SetAxisColor) == AxisOption.SetAxisColor;
		}

		private void OnClsnBtnClick(string tag) {
			if(ClsnOptionClick != null) {
				ClsnOptionClick(currClsnOption, tag);
			}
		}

		private void setImageToolStripMenuItem_Click(object sender, EventArgs e) {

		}

		/// <summary>
		/// SetBGColor is called only when the user confirms the dialog with OK; cancelling changes
		/// nothing.
		/// </summary>
		private void setColorToolStripMenuItem_Click(object sender, EventArgs e) {
			var dlg = new ColorDialog();
			if(dlg.ShowDialog() == DialogResult.OK) {
				if(SetBGColor != null) {
					SetBGColor(dlg.Color);
				}
			}
		}

		[Flags]
		public enum AxisOption {
			Visible = 1 << 0,
			FixedCenter = 1 << 1,
			AxisStyle1 = 1 << 2,
			AxisStyle2 = 1 << 3,
			SetAxisColor = 1 << 4
		}

		private void tsbToggleSpriteOutline_CheckedChanged(object sender, EventArgs e) {
			this.SpriteOutlineVisible = tsbToggleSpriteOutline.Checked;
			if(ToggleSpriteOutline != null) ToggleSpriteOutline(this.SpriteOutlineVisible);
		}

		private void tsbAxisOptions_ButtonClick(object sender, EventArgs e) {

		}

		/// <summary>
		/// Setting Checked to a different value raises CheckedChanged, which rewrites AxisVisible
		/// and AxisFixedCenter with the same values and invokes their callbacks again.
		/// </summary>
		private void tsbAxisOptions_DropDownOpening(object sender, EventArgs e) {
			miAxisVisible.Checked = AxisVisible;
			fixedCenterToolStripMenuItem.Checked = AxisFixedCenter;
		}

		/// <summary>
		/// The chosen colour goes only to the SetAxisColor callback; this handler does not store it
		/// in AxisColor.
		/// </summary>
		private void miSetAxisColor_Click(object sender, EventArgs e) {
			var dlg = new ColorDialog();
			if(dlg.ShowDialog() == DialogResult.OK) {
				if(SetAxisColor != null) SetAxisColor(dlg.Color);
			}
		}

		private void axisStyleToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
			miAxisStyle1.Checked = AxisIndex == 0;
			miAxisStyle2.Checked = AxisIndex == 1;
		}

		/// <summary>
		/// CheckedChanged fires both when checked and when unchecked, including when the drop-down
		/// refresh sets Checked. AxisIndex is only updated if a callback is attached and the item is
		/// checked.
		/// </summary>
		private void miAxisStyle1_CheckedChanged(object sender, EventArgs e) {
			if(AxisStyle1 != null && miAxisStyle1.Checked) {
				this.AxisIndex = 0;
				AxisStyle1();
			}
		}

		/// <summary>
		/// Mirrors the Style 1 handler with index 1.
		/// </summary>
		private void miAxisStyle2_CheckedChanged(object sender, EventArgs e) {
			if(AxisStyle2 != null && miAxisStyle2.Checked) {
				this.AxisIndex = 1;
				AxisStyle2();
			}
		}

		/// <summary>
		/// The field is updated whether or not a callback is attached.
		/// </summary>
		private void miAxisVisible_CheckedChanged(object sender, EventArgs e) {
			this.AxisVisible = miAxisVisible.Checked;

			if(ToggleAxisVisible != null) ToggleAxisVisible(this.AxisVisible);
		}

		private void fixedCenterToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
			this.AxisFixedCenter = fixedCenterToolStripMenuItem.Checked;
			
			if(ToggleAxisFixedCenter != null) ToggleAxisFixedCenter(this.AxisFixedCenter);
		}

		private void tsbZoomOut_Click(object sender, EventArgs e) {
			if(ZoomOut != null) ZoomOut();
		}

		private void tsbZoomIn_Click(object sender, EventArgs e) {
			if(ZoomIn != null) ZoomIn();
		}

		private void tsbZoom100_Click(object sender, EventArgs e) {
			if(ResetZoom != null) ResetZoom();
		}

		private void tsbCenter_Click(object sender, EventArgs e) {
			if(Center != null) Center();
		}
	}
}
