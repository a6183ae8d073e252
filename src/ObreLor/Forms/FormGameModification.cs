/*
 * Lists the game's modification actions as buttons, two per row in a flow panel. Each tuple
 * supplies a label, a predicate deciding whether the button is enabled, and the action that runs
 * on the spec when the button is clicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObreLor.GameData;

namespace ObreLor.Forms;

public class FormGameModification : Form
{
	private GameSpec spec;

	private IContainer components = null;

	private FlowLayoutPanel buttonLayoutPanel;

	public FormGameModification(GameSpec srcSpec)
	{
		InitializeComponent();
		spec = srcSpec;
		InitializeTable();
	}

	private void InitializeTable()
	{
		int buttonsPerRow = 2;
		int x = 0;
		int y = 0;
		for (int i = 0; i < spec.ModActions.Count; i++)
		{
			Tuple<string, Func<bool>, Action<GameSpec>> currMod = spec.ModActions[i];
			Button newButton = new Button();
			newButton.Text = currMod.Item1;
			newButton.Enabled = currMod.Item2();
			// The outer lambda binds spec when the button is built. After the action runs, the
			// predicate is checked again, so a finished modification can disable its own button.
			newButton.Click += new Func<GameSpec, EventHandler>((GameSpec targetSpec) => delegate
			{
				currMod.Item3(targetSpec);
				MessageBox.Show("Complete!");
				newButton.Enabled = currMod.Item2();
			})(spec);
			newButton.Margin = new Padding(3, 3, 3, 3);
			// Splits the panel width between two buttons after margins: with width 282, (282 - 6 -
			// 9) / 2 gives 133 pixels each.
			newButton.Width = (buttonLayoutPanel.Width - 6 - (buttonsPerRow + 1) * 3) / buttonsPerRow;
			buttonLayoutPanel.Controls.Add(newButton);
			x++;
			if (x == buttonsPerRow)
			{
				x = 0;
				y++;
			}
		}
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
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
		this.buttonLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
		this.SuspendLayout();
		// 
		// buttonLayoutPanel
		// 
		this.buttonLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.buttonLayoutPanel.Location = new System.Drawing.Point(0, 0);
		this.buttonLayoutPanel.Name = "buttonLayoutPanel";
		this.buttonLayoutPanel.Size = new System.Drawing.Size(282, 123);
		this.buttonLayoutPanel.TabIndex = 0;
		// 
		// FormGameModification
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(282, 123);
		this.Controls.Add(this.buttonLayoutPanel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Name = "FormGameModification";
		this.Text = "FormGameModification";
		this.ResumeLayout(false);
	}
}
