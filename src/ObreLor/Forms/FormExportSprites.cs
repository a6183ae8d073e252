/*
 * A dialog that renders every sprite in a sprite group to its own fixed-size image file. The
 * constructor stores the game spec, group, palette and lookup address for later use. The export
 * button handler checks the directory, format, size and axis fields. It then loads each occupied,
 * non-zero-address slot as a NormalSprite through SpriteHandler. ExportSprites draws each sprite
 * on a 24 bpp bitmap filled with the first palette colour and saves it under a four-digit sequence
 * number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.Sprites;

namespace ObreLor.Forms
{
    public class FormExportSprites : Form
    {
        /// <summary>
        /// Passed to SpriteHandler.GetSprite together with each sprite's own address when the
        /// sprites are loaded.
        /// </summary>
        private uint lookupAddress;
        /// <summary>
        /// Only the first entry is read directly, as the background fill; the whole array is handed
        /// to DrawSprite.
        /// </summary>
        private Color[] pallet;
        private SpriteGroup spriteGroup;
        private GameData.GameSpec spec;
        private IContainer components;
        private RadioButton rb8PP;
        private RadioButton rb16BPP;
        private RadioButton rb24BPP;
        private RadioButton rbPNG;
        private RadioButton rbBMP;
        private Panel panel1;
        private Panel panel2;
        private Label lblFileFormat;
        private Label lblBitsPerPixel;
        private TextBox tbExportDirectory;
        private Button btnSelectDirectory;
        private Button btnExportSprites;
        private TextBox tbImgWidth;
        private TextBox tbImgHeight;
        private Label lblWidth;
        private Label lblHeight;
        private Label lblXAxis;
        private Label lblYAxis;
        private TextBox tbYAxis;
        private TextBox tbXAxis;
        private Label label5;
        private CheckBox chkMirrorX;
        private CheckBox chkMirrorY;

        /// <summary>
        /// Inclusive upper bounds checked in the export handler: a width of 1024 is accepted, 1025
        /// is rejected.
        /// </summary>
        private int maxWidth = 1024;
        private int maxHeight = 1024;

        /// <summary>
        /// Throws ArgumentException when the group or palette is null; the spec is stored without a
        /// check.
        /// </summary>
        public FormExportSprites(GameData.GameSpec srcSpec, SpriteGroup sourceGroup, Color[] srcPallet, uint srcLookupAddress)
        {
            InitializeComponent();

            //Save parameters locally
            this.spec = srcSpec;
            if (sourceGroup == null)
            {
                throw new ArgumentException("Sprite Group cannot be null");
            }
            this.spriteGroup = sourceGroup;
            if (srcPallet == null)
            {
                throw new ArgumentException("Pallet cannot be null");
            }
            this.pallet = srcPallet;
            this.lookupAddress = srcLookupAddress;

            // The designer checks rbBMP, and checking rbPNG here clears it because both share
            // panel2, so PNG becomes the default format.
            rb24BPP.Checked = true;
            rbPNG.Checked = true;
        }

        /// <summary>
        /// Each validation failure shows a message and returns before any sprite is loaded or any
        /// file is written.
        /// </summary>
        private void btnExportSprites_Click(object sender, EventArgs e)
        {
            //Validate parameters
            string destDirectory = tbExportDirectory.Text.Trim();
            if (destDirectory == "")
            {
                MessageBox.Show("Destination directory is not valid", "Export Sprites", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // A trailing separator lets ExportSprites build file paths by plain concatenation.
            destDirectory = FH.AppendDirectorySeparator(destDirectory);
            if (!System.IO.Directory.Exists(destDirectory))
            {
                MessageBox.Show("Destination directory does not exist", "Export Sprites", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // If neither format button is checked, the extension stays empty and ExportSprites
            // throws InvalidOperationException.
            string extension = "";
            if (rbBMP.Checked)
            {
                extension = "bmp";
            }
            if (rbPNG.Checked)
            {
                extension = "png";
            }
            int width;
            int height;
            // Both dimensions must parse and be at least 1; short-circuiting means height is
            // parsed only after width succeeds.
            if (!int.TryParse(tbImgWidth.Text, out width) || !int.TryParse(tbImgHeight.Text, out height) || width <= 0 || height <= 0)
            {
                FH.ShowError("Export Sprites", "Cannot parse Width / Height");
                return;
            }
            int axisX;
            int axisY;
            // Axis values may range from 0 up to the image size inclusive; the defaults 256 and
            // 352 fit inside 512 by 512.
            if (!int.TryParse(tbYAxis.Text, out axisY) || !int.TryParse(tbXAxis.Text, out axisX) || axisX < 0 || axisY < 0)
            {
                FH.ShowError("Export Sprites", "Cannot parse xAxis / yAxis");
                return;
            }
            if (axisX > width || axisY > height)
            {
                FH.ShowError("Export Sprites", "xAxis or yAxis is too large. Cannot be larger than Width or Height");
                return;
            }
            if (width > maxWidth || height > maxHeight)
            {
                FH.ShowError("Export Sprites", "Size is too large. Size must be less than " + maxWidth.ToString() + " pixels in Width and " + maxHeight.ToString() + " pixels in height");
                return;
            }

            //Get references to the sprites
            List<NormalSprite> sprites = new List<NormalSprite>();
            List<uint> source = new List<uint>();
            // Empty slots and zero addresses are skipped, so output index i counts loaded sprites,
            // not group positions. The two lists grow together and stay parallel.
            for (int i = 0; i < this.spriteGroup.Count; i++)
            {
                if (this.spriteGroup.ContainsSprite(i))
                {
                    //Add sprites
                    uint srcPointer = this.spriteGroup.GetSprite(i).Address;
                    if (srcPointer == 0)
                    {
                        continue;
                    }
                    // The mirror checkboxes are applied when the sprite is loaded, not when it is
                    // drawn.
                    sprites.Add((NormalSprite)SpriteHandler.GetSprite(this.spec, srcPointer, this.lookupAddress, chkMirrorX.Checked, chkMirrorY.Checked));
                    source.Add(this.spriteGroup.GetSource(i));
                }
            }

            //Export the sprites
            int attemptedCount = ExportSprites(destDirectory, this.pallet, sprites.ToArray(), source.ToArray(), extension, width, height, axisX, axisY);
            MessageBox.Show(string.Format("{0} of {1} sprites exported successfully!", spriteGroup.ExistingSpriteCount, attemptedCount), "Export Sprites", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnSelectDirectory_Click(object sender, EventArgs e)
        {
            string selectedValue = FH.ShowDirDialog();
            if (selectedValue != "")
            {
                tbExportDirectory.Text = selectedValue;
            }
        }

        /// <summary>
        /// Returns the number of files saved. Any exception from drawing or saving propagates to
        /// the caller and ends the loop early.
        /// </summary>
        private int ExportSprites(string outputDirectory, Color[] sourcePallet, NormalSprite[] sprites, uint[] pointers, string extension, int imageWidth, int imageHeight, int axisX, int axisY)
        {
            // Image boundaries are not drawn
            bool exportImgBoundaries = false;

            //Choose image format
            System.Drawing.Imaging.ImageFormat format;
            // The match ignores case, so "png" and "PNG" both select PNG.
            switch (extension.ToUpper())
            {
                case "BMP":
                    format = System.Drawing.Imaging.ImageFormat.Bmp;
                    break;
                case "PNG":
                    format = System.Drawing.Imaging.ImageFormat.Png;
                    break;
                default:
                    throw new InvalidOperationException("Image Format \"" + extension + "\" not accepted");
            }

            //Choose bits per pixel
            System.Drawing.Imaging.PixelFormat pixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;

            //Export each sprite
            int attemptCount = 0;
            // DrawSprite takes an array of palettes, so the single source palette is wrapped in a
            // one-element array.
            Color[][] blackBackgroundPallet = new Color[][] { sourcePallet };
            for (int i = 0; i < sprites.Length; i++)
            {
                NormalSprite sprite = sprites[i];

                // The bitmap is disposed after every iteration, so only one image is held in
                // memory at a time.
                using (Bitmap newBitmap = new Bitmap(imageWidth, imageHeight, pixelFormat))
                {
                    using (Graphics gFX = Graphics.FromImage(newBitmap))
                    {
                        //Draw background
                        gFX.Clear(blackBackgroundPallet[0][0]);

                        //Draw sprite
                        sprite.DrawSprite(newBitmap, blackBackgroundPallet, -sprite.BaseX + axisX, -sprite.BaseY + axisY, null, false, false, exportImgBoundaries);
                    }
                    // Names are zero-padded sequence numbers, for example index 7 with png gives
                    // "0007.png" in the output directory.
                    newBitmap.Save(outputDirectory + string.Format("{0:D4}." + extension, i), format);
                    attemptCount++;
                }
            }
            return attemptCount;
        }

        private void FormExportSprites_Load(object sender, EventArgs e)
        {
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the palette and sprite group are
            // references passed in from outside.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rb8PP = new System.Windows.Forms.RadioButton();
            this.rb16BPP = new System.Windows.Forms.RadioButton();
            this.rb24BPP = new System.Windows.Forms.RadioButton();
            this.rbPNG = new System.Windows.Forms.RadioButton();
            this.rbBMP = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblFileFormat = new System.Windows.Forms.Label();
            this.lblBitsPerPixel = new System.Windows.Forms.Label();
            this.tbExportDirectory = new System.Windows.Forms.TextBox();
            this.btnSelectDirectory = new System.Windows.Forms.Button();
            this.btnExportSprites = new System.Windows.Forms.Button();
            this.tbImgWidth = new System.Windows.Forms.TextBox();
            this.tbImgHeight = new System.Windows.Forms.TextBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblXAxis = new System.Windows.Forms.Label();
            this.lblYAxis = new System.Windows.Forms.Label();
            this.tbYAxis = new System.Windows.Forms.TextBox();
            this.tbXAxis = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkMirrorX = new System.Windows.Forms.CheckBox();
            this.chkMirrorY = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rb8PP
            // 
            this.rb8PP.AutoSize = true;
            this.rb8PP.Enabled = false;
            this.rb8PP.Location = new System.Drawing.Point(3, 2);
            this.rb8PP.Name = "rb8PP";
            this.rb8PP.Size = new System.Drawing.Size(94, 17);
            this.rb8PP.TabIndex = 0;
            this.rb8PP.Text = "8 Bits per Pixel";
            this.rb8PP.UseVisualStyleBackColor = true;
            // 
            // rb16BPP
            // 
            this.rb16BPP.AutoSize = true;
            this.rb16BPP.Enabled = false;
            this.rb16BPP.Location = new System.Drawing.Point(3, 25);
            this.rb16BPP.Name = "rb16BPP";
            this.rb16BPP.Size = new System.Drawing.Size(100, 17);
            this.rb16BPP.TabIndex = 1;
            this.rb16BPP.Text = "16 Bits per Pixel";
            this.rb16BPP.UseVisualStyleBackColor = true;
            // 
            // rb24BPP
            // 
            this.rb24BPP.AutoSize = true;
            this.rb24BPP.Checked = true;
            this.rb24BPP.Location = new System.Drawing.Point(3, 48);
            this.rb24BPP.Name = "rb24BPP";
            this.rb24BPP.Size = new System.Drawing.Size(100, 17);
            this.rb24BPP.TabIndex = 2;
            this.rb24BPP.TabStop = true;
            this.rb24BPP.Text = "24 Bits per Pixel";
            this.rb24BPP.UseVisualStyleBackColor = true;
            // 
            // rbPNG
            // 
            this.rbPNG.AutoSize = true;
            this.rbPNG.Location = new System.Drawing.Point(3, 3);
            this.rbPNG.Name = "rbPNG";
            this.rbPNG.Size = new System.Drawing.Size(48, 17);
            this.rbPNG.TabIndex = 3;
            this.rbPNG.Text = "PNG";
            this.rbPNG.UseVisualStyleBackColor = true;
            // 
            // rbBMP
            // 
            this.rbBMP.AutoSize = true;
            this.rbBMP.Checked = true;
            this.rbBMP.Location = new System.Drawing.Point(3, 26);
            this.rbBMP.Name = "rbBMP";
            this.rbBMP.Size = new System.Drawing.Size(48, 17);
            this.rbBMP.TabIndex = 4;
            this.rbBMP.TabStop = true;
            this.rbBMP.Text = "BMP";
            this.rbBMP.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rb8PP);
            this.panel1.Controls.Add(this.rb16BPP);
            this.panel1.Controls.Add(this.rb24BPP);
            this.panel1.Location = new System.Drawing.Point(15, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(124, 76);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbBMP);
            this.panel2.Controls.Add(this.rbPNG);
            this.panel2.Location = new System.Drawing.Point(148, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(92, 57);
            this.panel2.TabIndex = 6;
            // 
            // lblFileFormat
            // 
            this.lblFileFormat.AutoSize = true;
            this.lblFileFormat.Location = new System.Drawing.Point(145, 9);
            this.lblFileFormat.Name = "lblFileFormat";
            this.lblFileFormat.Size = new System.Drawing.Size(58, 13);
            this.lblFileFormat.TabIndex = 7;
            this.lblFileFormat.Text = "File Format";
            // 
            // lblBitsPerPixel
            // 
            this.lblBitsPerPixel.AutoSize = true;
            this.lblBitsPerPixel.Location = new System.Drawing.Point(12, 9);
            this.lblBitsPerPixel.Name = "lblBitsPerPixel";
            this.lblBitsPerPixel.Size = new System.Drawing.Size(67, 13);
            this.lblBitsPerPixel.TabIndex = 8;
            this.lblBitsPerPixel.Text = "Bits per Pixel";
            // 
            // tbExportDirectory
            // 
            this.tbExportDirectory.Location = new System.Drawing.Point(11, 226);
            this.tbExportDirectory.Name = "tbExportDirectory";
            this.tbExportDirectory.Size = new System.Drawing.Size(248, 20);
            this.tbExportDirectory.TabIndex = 9;
            // 
            // btnSelectDirectory
            // 
            this.btnSelectDirectory.Location = new System.Drawing.Point(268, 226);
            this.btnSelectDirectory.Name = "btnSelectDirectory";
            this.btnSelectDirectory.Size = new System.Drawing.Size(93, 23);
            this.btnSelectDirectory.TabIndex = 11;
            this.btnSelectDirectory.Text = "Select Directory";
            this.btnSelectDirectory.UseVisualStyleBackColor = true;
            this.btnSelectDirectory.Click += new System.EventHandler(this.btnSelectDirectory_Click);
            // 
            // btnExportSprites
            // 
            this.btnExportSprites.Location = new System.Drawing.Point(268, 255);
            this.btnExportSprites.Name = "btnExportSprites";
            this.btnExportSprites.Size = new System.Drawing.Size(93, 23);
            this.btnExportSprites.TabIndex = 12;
            this.btnExportSprites.Text = "Export Sprites";
            this.btnExportSprites.UseVisualStyleBackColor = true;
            this.btnExportSprites.Click += new System.EventHandler(this.btnExportSprites_Click);
            // 
            // tbImgWidth
            // 
            this.tbImgWidth.Location = new System.Drawing.Point(15, 129);
            this.tbImgWidth.Name = "tbImgWidth";
            this.tbImgWidth.Size = new System.Drawing.Size(100, 20);
            this.tbImgWidth.TabIndex = 13;
            this.tbImgWidth.Text = "512";
            // 
            // tbImgHeight
            // 
            this.tbImgHeight.Location = new System.Drawing.Point(121, 129);
            this.tbImgHeight.Name = "tbImgHeight";
            this.tbImgHeight.Size = new System.Drawing.Size(100, 20);
            this.tbImgHeight.TabIndex = 14;
            this.tbImgHeight.Text = "512";
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(15, 113);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(35, 13);
            this.lblWidth.TabIndex = 15;
            this.lblWidth.Text = "Width";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(118, 113);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(38, 13);
            this.lblHeight.TabIndex = 16;
            this.lblHeight.Text = "Height";
            // 
            // lblXAxis
            // 
            this.lblXAxis.AutoSize = true;
            this.lblXAxis.Location = new System.Drawing.Point(15, 162);
            this.lblXAxis.Name = "lblXAxis";
            this.lblXAxis.Size = new System.Drawing.Size(36, 13);
            this.lblXAxis.TabIndex = 17;
            this.lblXAxis.Text = "X Axis";
            // 
            // lblYAxis
            // 
            this.lblYAxis.AutoSize = true;
            this.lblYAxis.Location = new System.Drawing.Point(120, 162);
            this.lblYAxis.Name = "lblYAxis";
            this.lblYAxis.Size = new System.Drawing.Size(36, 13);
            this.lblYAxis.TabIndex = 18;
            this.lblYAxis.Text = "Y Axis";
            // 
            // tbYAxis
            // 
            this.tbYAxis.Location = new System.Drawing.Point(121, 178);
            this.tbYAxis.Name = "tbYAxis";
            this.tbYAxis.Size = new System.Drawing.Size(100, 20);
            this.tbYAxis.TabIndex = 20;
            this.tbYAxis.Text = "352";
            // 
            // tbXAxis
            // 
            this.tbXAxis.Location = new System.Drawing.Point(15, 178);
            this.tbXAxis.Name = "tbXAxis";
            this.tbXAxis.Size = new System.Drawing.Size(100, 20);
            this.tbXAxis.TabIndex = 19;
            this.tbXAxis.Text = "256";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 210);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "Destination Directory";
            // 
            // chkMirrorX
            // 
            this.chkMirrorX.AutoSize = true;
            this.chkMirrorX.Location = new System.Drawing.Point(259, 135);
            this.chkMirrorX.Name = "chkMirrorX";
            this.chkMirrorX.Size = new System.Drawing.Size(62, 17);
            this.chkMirrorX.TabIndex = 22;
            this.chkMirrorX.Text = "Mirror X";
            this.chkMirrorX.UseVisualStyleBackColor = true;
            // 
            // chkMirrorY
            // 
            this.chkMirrorY.AutoSize = true;
            this.chkMirrorY.Location = new System.Drawing.Point(259, 158);
            this.chkMirrorY.Name = "chkMirrorY";
            this.chkMirrorY.Size = new System.Drawing.Size(62, 17);
            this.chkMirrorY.TabIndex = 23;
            this.chkMirrorY.Text = "Mirror Y";
            this.chkMirrorY.UseVisualStyleBackColor = true;
            // 
            // FormExportSprites
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 292);
            this.Controls.Add(this.chkMirrorY);
            this.Controls.Add(this.chkMirrorX);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbYAxis);
            this.Controls.Add(this.tbXAxis);
            this.Controls.Add(this.lblYAxis);
            this.Controls.Add(this.lblXAxis);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.tbImgHeight);
            this.Controls.Add(this.tbImgWidth);
            this.Controls.Add(this.btnExportSprites);
            this.Controls.Add(this.btnSelectDirectory);
            this.Controls.Add(this.tbExportDirectory);
            this.Controls.Add(this.lblBitsPerPixel);
            this.Controls.Add(this.lblFileFormat);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FormExportSprites";
            this.Text = "Export Sprites";
            this.Load += new System.EventHandler(this.FormExportSprites_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
