/*
 * Shows which parts of the user ROM space hold records, as stacked bar panels, one per ROM. The
 * constructor gathers the designer-made panels into an array in top-to-bottom order. Clicking the
 * button runs DoStuff, which builds one occupancy array spanning all ROMs and hands each panel its
 * own slice.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObreLor.Records;
using ObreLor.Controls;
using ObreLor.GameData;

namespace ObreLor.Forms;

public class AnalyzeRomUsage : Form
{
	private GameSpec spec;

	private SummaryPanel[] summaryPanels;

	private IContainer components = null;

	private SummaryPanel sp30;

	private SummaryPanel sp31;

	private SummaryPanel sp40;

	private SummaryPanel sp41;

	private SummaryPanel sp50;

	private SummaryPanel sp51;

	private Button btnGetSumm;

	public AnalyzeRomUsage(GameSpec srcSpec)
	{
		InitializeComponent();
		spec = srcSpec;
		// The order here decides which panel shows which ROM, because index j in DoStuff plots ROM
		// j.
		summaryPanels = new SummaryPanel[6] { sp30, sp31, sp40, sp41, sp50, sp51 };
	}

	public void DoStuff()
	{
		List<RecordSpace> spaceList = spec.RecordMaster.UserSpace.SpaceList;
		int romCountUser = spec.RomCountUser;
		_ = spec.RomSizeUser / romCountUser;
		int romSizeUser = spec.RomSizeUser;
		// The widest panel sets the number of cells per ROM, and RomCountUser must not exceed the
		// six panels held here.
		int wMax = 0;
		for (int j = 0; j < romCountUser; j++)
		{
			if (summaryPanels[j].Width > wMax)
			{
				wMax = summaryPanels[j].Width;
			}
		}
		// Scales a user-space address to a cell index. For example, with width 490, two ROMs and
		// size 1048576, hMult is 980/1048576, so address 524288 lands on cell 490, the first cell
		// of the second ROM.
		float hMult = (float)(wMax * romCountUser) / (float)romSizeUser;
		byte[] summData = new byte[wMax * romCountUser];
		for (int k = 0; k < spaceList.Count; k++)
		{
			RecordSpace current = spaceList[k];
			float start = (float)current.Start;
			float end = (float)current.End;
			int sy = (int)(start * hMult);
			int ey = (int)(end * hMult);
			// The clamp keeps a space that ends at the last address inside the array.
			if (ey >= summData.Length)
			{
				ey = summData.Length - 1;
			}
			for (int i = sy; i <= ey; i++)
			{
				summData[i] = 1;
			}
		}
		for (int l = 0; l < romCountUser; l++)
		{
			summaryPanels[l].Plot(summData, l * wMax, wMax);
		}
	}

	private void OnClick(object sender, System.EventArgs e)
	{
		DoStuff();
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
		this.sp30 = new ObreLor.Controls.SummaryPanel();
		this.sp31 = new ObreLor.Controls.SummaryPanel();
		this.sp40 = new ObreLor.Controls.SummaryPanel();
		this.sp41 = new ObreLor.Controls.SummaryPanel();
		this.sp50 = new ObreLor.Controls.SummaryPanel();
		this.sp51 = new ObreLor.Controls.SummaryPanel();
		this.btnGetSumm = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// sp30
		// 
		this.sp30.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.sp30.Location = new System.Drawing.Point(44, 52);
		this.sp30.Name = "sp30";
		this.sp30.Size = new System.Drawing.Size(490, 32);
		this.sp30.TabIndex = 0;
		// 
		// sp31
		// 
		this.sp31.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.sp31.Location = new System.Drawing.Point(44, 101);
		this.sp31.Name = "sp31";
		this.sp31.Size = new System.Drawing.Size(490, 32);
		this.sp31.TabIndex = 1;
		// 
		// sp40
		// 
		this.sp40.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.sp40.Location = new System.Drawing.Point(44, 151);
		this.sp40.Name = "sp40";
		this.sp40.Size = new System.Drawing.Size(490, 32);
		this.sp40.TabIndex = 2;
		// 
		// sp41
		// 
		this.sp41.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.sp41.Location = new System.Drawing.Point(44, 207);
		this.sp41.Name = "sp41";
		this.sp41.Size = new System.Drawing.Size(490, 32);
		this.sp41.TabIndex = 3;
		// 
		// sp50
		// 
		this.sp50.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.sp50.Location = new System.Drawing.Point(44, 260);
		this.sp50.Name = "sp50";
		this.sp50.Size = new System.Drawing.Size(490, 32);
		this.sp50.TabIndex = 4;
		// 
		// sp51
		// 
		this.sp51.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.sp51.Location = new System.Drawing.Point(44, 308);
		this.sp51.Name = "sp51";
		this.sp51.Size = new System.Drawing.Size(490, 32);
		this.sp51.TabIndex = 5;
		// 
		// btnGetSumm
		// 
		this.btnGetSumm.Location = new System.Drawing.Point(459, 373);
		this.btnGetSumm.Name = "btnGetSumm";
		this.btnGetSumm.Size = new System.Drawing.Size(75, 23);
		this.btnGetSumm.TabIndex = 6;
		this.btnGetSumm.Text = "button1";
		this.btnGetSumm.UseVisualStyleBackColor = true;
		this.btnGetSumm.Click += new System.EventHandler(this.OnClick);
		// 
		// AnalyzeRomUsage
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(579, 431);
		this.Controls.Add(this.btnGetSumm);
		this.Controls.Add(this.sp51);
		this.Controls.Add(this.sp50);
		this.Controls.Add(this.sp41);
		this.Controls.Add(this.sp40);
		this.Controls.Add(this.sp31);
		this.Controls.Add(this.sp30);
		this.Name = "AnalyzeRomUsage";
		this.Text = "AnalyzeRomUsage";
		this.ResumeLayout(false);
	}
}
