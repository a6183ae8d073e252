/*
 * Shows sprites in a window around a sprite panel and wires the toolbar buttons to panel commands.
 * The constructor that takes a game spec builds the controls, binds the zoom, center and collision
 * buttons, starts in fixed-middle position at zoom 2, and shares the panel's collision relay with
 * the base viewer. The parameterless constructor only builds the controls.
 */
using System.Windows.Forms;
using ObreLor.GameData;

namespace LorleRel.Forms
{
    public partial class ExternalSpriteViewer : BaseSpriteViewer
    {
        public override ObreLor.Forms.SpritePanel Panel { get { return spritePanel; } }

        /// <summary>
        /// This constructor builds the controls only: there is no toolbar wiring, zoom or collision
        /// hookup, and InitializeToolbar is never called, since its collision tags read gameSpec.
        /// </summary>
        public ExternalSpriteViewer()
        {
            InitializeComponent();
        }

        public ExternalSpriteViewer(GameSpec gameSpec)
            : base(gameSpec)
        {
            InitializeComponent();
            // This must follow InitializeComponent, because it binds the buttons that
            // InitializeComponent creates.
            InitializeToolbar();

            Panel.SetPositionMode(ObreLor.Forms.PositionMode.FixedMiddle);
            Panel.SetZoom(2);

            // Sends the panel's collision-index changes to this viewer's handler and exposes the
            // panel's relay through ClsnRelay.
            Panel.OnCollisionIndexChanged = OnCollisionIndexChanged;
            ClsnRelay = Panel.ClsnRelay;
        }

        private void InitializeToolbar()
        {
            Panel.AssignSpritePanelButton(ObreLor.Forms.SpritePanelCommand.ZoomIn, tsbZoomIn);
            Panel.AssignSpritePanelButton(ObreLor.Forms.SpritePanelCommand.ZoomOut, tsbZoomOut);
            Panel.AssignSpritePanelButton(ObreLor.Forms.SpritePanelCommand.ResetZoom, tsbZoom100);
            Panel.AssignSpritePanelButton(ObreLor.Forms.SpritePanelCommand.Center, tsbCenter);

            // This only copies the panel's starting outline state; no click handler is attached
            // here, and the designer leaves the button disabled.
            tsbToggleSpriteOutline.Checked = Panel.DrawSpriteOutline;

            fixedCenterToolStripMenuItem.Click += (x, y) => Panel.ToggleFixed();
            // Each time the Mode drop-down opens, the Fixed Center check is recomputed from the
            // panel's current position mode.
            toolStripSplitButton1.DropDownOpening += (x, y) => fixedCenterToolStripMenuItem.Checked = Panel.PositionMode == ObreLor.Forms.PositionMode.FixedMiddle;

            Panel.AssignSpritePanelButton(ObreLor.Forms.SpritePanelCommand.CollisionOption, btnClsnCmd);
            Panel.AssignSpritePanelButton(ObreLor.Forms.SpritePanelCommand.Clsn1, btnClsnOpt1);
            Panel.AssignSpritePanelButton(ObreLor.Forms.SpritePanelCommand.Clsn2, btnClsnOpt2);
            Panel.AssignSpritePanelButton(ObreLor.Forms.SpritePanelCommand.Clsn3, btnClsnOpt3);
            Panel.AssignSpritePanelButton(ObreLor.Forms.SpritePanelCommand.Clsn4, btnClsnOpt4);
            Panel.AssignSpritePanelButton(ObreLor.Forms.SpritePanelCommand.Clsn5, btnClsnOpt5);
            Panel.AssignSpritePanelButton(ObreLor.Forms.SpritePanelCommand.Clsn6, btnClsnOpt6);

            // Each option button's Tag is the second entry of the matching row of
            // AllCollisionIndexNames, rows 0 to 5. Fewer than six rows, or a row shorter than two
            // entries, throws.
            btnClsnOpt1.Tag = gameSpec.UnitSpec.AllCollisionIndexNames[0][1];
            btnClsnOpt2.Tag = gameSpec.UnitSpec.AllCollisionIndexNames[1][1];
            btnClsnOpt3.Tag = gameSpec.UnitSpec.AllCollisionIndexNames[2][1];
            btnClsnOpt4.Tag = gameSpec.UnitSpec.AllCollisionIndexNames[3][1];
            btnClsnOpt5.Tag = gameSpec.UnitSpec.AllCollisionIndexNames[4][1];
            btnClsnOpt6.Tag = gameSpec.UnitSpec.AllCollisionIndexNames[5][1];
            // This runs after all six tags are set, so the option button is updated with the tags
            // already in place.
            Panel.UpdateCollisionOption(btnClsnCmd);
        }
    }
}
