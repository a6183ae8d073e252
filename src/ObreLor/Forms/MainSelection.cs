/*
 * Lets the user pick one of three games and opens an ActionWorkshopSF for it through the
 * OptionSelect MDI parent. specs, radios, actionForms and the radio Tag values share one index
 * order: 0 for NG, 1 for 2I, 2 for 3S. Each game keeps at most one open action form, and a repeat
 * click focuses that form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObreLor.Forms
{
	public class MainSelection : Form
	{
		public MainSelection()
		{
			this.InitializeComponent();
			this.UpdateGameOption();
			this.btnSprites.Enabled = false;
			this.btnPallets.Enabled = false;
		}

		private void Initialize()
		{
			for (int i = 0; i < 3; i++)
			{
				this.actionForms[i] = null;
			}
		}

		/// <summary>
		/// Enables only the radios whose spec is non-null and checks the first of them. If all
		/// three are null, gameOption stays -1 and btnActions does nothing.
		/// </summary>
		private void UpdateGameOption()
		{
			this.specs = new ObreLor.GameData.GameSpec[]
			{
				Globals.GameSpecNG,
				Globals.GameSpec2I,
				Globals.GameSpec3S
			};
			this.radios = new RadioButton[]
			{
				this.rbNG,
				this.rb2I,
				this.rb3S
			};
			bool flag = false;
			for (int i = 0; i < 3; i++)
			{
				this.radios[i].Enabled = (this.specs[i] != null);
				if (!flag && this.specs[i] != null)
				{
					this.gameOption = i;
					this.radios[i].Checked = true;
					flag = true;
				}
			}
		}

		private void LoadForm(Form frm)
		{
			// The close handler looks up frm with IndexOf instead of using gameOption, because the
			// selection may have changed since the form opened.
			this.actionForms[this.gameOption] = frm;
			((OptionSelect)this.MdiParent).LoadForm(this.specs[this.gameOption], frm);
			frm.FormClosed += delegate(object x, FormClosedEventArgs y)
			{
				this.actionForms[Array.IndexOf<Form>(this.actionForms, frm)] = null;
			};
			frm.Show();
		}

		private void btnActions_Click(object sender, EventArgs e)
		{
			if (this.gameOption < 0)
			{
				return;
			}
			if (this.actionForms[this.gameOption] == null)
			{
				ActionWorkshopSF frm = new ActionWorkshopSF(this.specs[this.gameOption]);
				this.LoadForm(frm);
				return;
			}
			this.actionForms[this.gameOption].Focus();
		}

		private void btnSprites_Click(object sender, EventArgs e)
		{
		}

		private void btnPallets_Click(object sender, EventArgs e)
		{
		}

		private void rbGameCheckedChanged(object sender, EventArgs e)
		{
			if (((RadioButton)sender).Checked)
			{
				// The Tag strings must be "0", "1" and "2", in the same order as specs.
				this.gameOption = Convert.ToInt32(((RadioButton)sender).Tag);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnSprites = new System.Windows.Forms.Button();
			this.btnActions = new System.Windows.Forms.Button();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rbNG = new System.Windows.Forms.RadioButton();
			this.rb3S = new System.Windows.Forms.RadioButton();
			this.rb2I = new System.Windows.Forms.RadioButton();
			this.btnPallets = new System.Windows.Forms.Button();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 141);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(43, 13);
			this.label5.TabIndex = 21;
			this.label5.Text = "Options";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 13);
			this.label1.TabIndex = 14;
			this.label1.Text = "Game Selection";
			// 
			// btnSprites
			// 
			this.btnSprites.Location = new System.Drawing.Point(11, 204);
			this.btnSprites.Name = "btnSprites";
			this.btnSprites.Size = new System.Drawing.Size(80, 33);
			this.btnSprites.TabIndex = 13;
			this.btnSprites.Text = "Sprites";
			this.btnSprites.UseVisualStyleBackColor = true;
			this.btnSprites.Click += new System.EventHandler(this.btnSprites_Click);
			// 
			// btnActions
			// 
			this.btnActions.Location = new System.Drawing.Point(11, 166);
			this.btnActions.Name = "btnActions";
			this.btnActions.Size = new System.Drawing.Size(80, 32);
			this.btnActions.TabIndex = 12;
			this.btnActions.Text = "Actions";
			this.btnActions.UseVisualStyleBackColor = true;
			this.btnActions.Click += new System.EventHandler(this.btnActions_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(452, 24);
			this.menuStrip1.TabIndex = 22;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// rbNG
			// 
			this.rbNG.AutoSize = true;
			this.rbNG.Location = new System.Drawing.Point(12, 59);
			this.rbNG.Name = "rbNG";
			this.rbNG.Size = new System.Drawing.Size(102, 17);
			this.rbNG.TabIndex = 23;
			this.rbNG.TabStop = true;
			this.rbNG.Tag = "0";
			this.rbNG.Text = "New Generation";
			this.rbNG.UseVisualStyleBackColor = true;
			this.rbNG.CheckedChanged += new System.EventHandler(this.rbGameCheckedChanged);
			// 
			// rb3S
			// 
			this.rb3S.AutoSize = true;
			this.rb3S.Location = new System.Drawing.Point(12, 105);
			this.rb3S.Name = "rb3S";
			this.rb3S.Size = new System.Drawing.Size(79, 17);
			this.rb3S.TabIndex = 24;
			this.rb3S.TabStop = true;
			this.rb3S.Tag = "2";
			this.rb3S.Text = "Third Strike";
			this.rb3S.UseVisualStyleBackColor = true;
			this.rb3S.CheckedChanged += new System.EventHandler(this.rbGameCheckedChanged);
			// 
			// rb2I
			// 
			this.rb2I.AutoSize = true;
			this.rb2I.Location = new System.Drawing.Point(12, 82);
			this.rb2I.Name = "rb2I";
			this.rb2I.Size = new System.Drawing.Size(97, 17);
			this.rb2I.TabIndex = 25;
			this.rb2I.TabStop = true;
			this.rb2I.Tag = "1";
			this.rb2I.Text = "Second Impact";
			this.rb2I.UseVisualStyleBackColor = true;
			this.rb2I.CheckedChanged += new System.EventHandler(this.rbGameCheckedChanged);
			// 
			// btnPallets
			// 
			this.btnPallets.Location = new System.Drawing.Point(11, 243);
			this.btnPallets.Name = "btnPallets";
			this.btnPallets.Size = new System.Drawing.Size(80, 33);
			this.btnPallets.TabIndex = 26;
			this.btnPallets.Text = "Pallets";
			this.btnPallets.UseVisualStyleBackColor = true;
			this.btnPallets.Click += new System.EventHandler(this.btnPallets_Click);
			// 
			// MainSelection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(452, 371);
			this.Controls.Add(this.btnPallets);
			this.Controls.Add(this.rb2I);
			this.Controls.Add(this.rb3S);
			this.Controls.Add(this.rbNG);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnSprites);
			this.Controls.Add(this.btnActions);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainSelection";
			this.Text = "MainSelection";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ObreLor.GameData.GameSpec[] specs;
		private RadioButton[] radios;
		private int gameOption = -1;
		private Form[] actionForms = new Form[3];
		private IContainer components;
		private Label label5;
		private Label label1;
		private Button btnSprites;
		private Button btnActions;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private RadioButton rbNG;
		private RadioButton rb3S;
		private RadioButton rb2I;
		private Button btnPallets;
	}
}
