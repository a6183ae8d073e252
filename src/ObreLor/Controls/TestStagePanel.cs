/*
 * Shows one stage sprite. LoadSprite stores the spec and sprite, processes the sprite and marks
 * the panel ready; each paint then draws the sprite's surface at the top-left corner. Painting
 * does nothing until LoadSprite has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObreLor.GameData;
using ObreLor.Sprites;

// ReSharper disable InconsistentNaming
namespace ObreLor.Controls
{
    public class TestStagePanel : UserControl
    {

        private bool initialized;
        private List<List<Tuple<ushort, ushort>>> blockDetails;

        private StageSpriteJJ stageSprite;

        private System.ComponentModel.IContainer components = null;

        public TestStagePanel()
        {
            InitializeComponent();
        }

        private GameSpec spec;
        public void LoadSprite(GameSpec srcSpec, StageSpriteJJ srcStageSprite)
        {
            this.spec = srcSpec;
            // Block details are reset on every load, so details set before a load are dropped.
            this.blockDetails = null;
            this.initialized = true;
            this.stageSprite = srcStageSprite;
            // Process runs here, before any later paint draws the surface.
            this.stageSprite.Process();
        }

        /// <summary>
        /// Only stores the details; painting does not read them.
        /// </summary>
        public void SetDetail(List<List<Tuple<ushort, ushort>>> srcBlockDetails)
        {
            this.blockDetails = srcBlockDetails;
        }

        private void TestStagePanel_Paint(object sender, PaintEventArgs e)
        {
            if (!this.initialized)
                return;
            Graphics G = e.Graphics;
            this.stageSprite.DrawSurface(G, 0, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TestStagePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TestStagePanel";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TestStagePanel_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
