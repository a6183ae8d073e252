/*
 * A ToolStrip that carries a settable reference to the SpritePanel it works with. The constructor
 * only creates the designer component container, and Dispose releases that container before
 * disposing the base strip. ParentPanel is not assigned here and stays null until the owner sets
 * it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ObreLor.Controls
{
    public class SpritePanelToolStrip : ToolStrip
    {

        public ObreLor.Controls.Sprites.SpritePanel ParentPanel
        {
            get;
            set;
        }

        public SpritePanelToolStrip()
        {
            InitializeComponent();
        }

        private void Configure()
        {
        }




        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
