/*
 * Shows a modal dialog for editing a cancel setting held in a CancelSpecNG built from a starting
 * byte. The constructor builds the controls and stores each radio button in an array at the index
 * of the value it stands for. It then checks the buttons that match the spec's direction, button
 * and target. On OK the checked indexes and the target choice are written back into the spec, and
 * its packed Value is cached for the caller to read through SpecValue. Cancel leaves that cache
 * untouched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObreLor.UnitData;

namespace LorleRel.Forms
{
    public class CancelConfigNG : Form, ObreLor.Forms.ICancelConfig
    {
        /// <summary>
        /// Decodes the starting byte and re-encodes the edited choices; created once in the
        /// constructor and reused by OK.
        /// </summary>
        private CancelSpecNG spec = null;
        /// <summary>
        /// Stays 0 until OK is clicked, so reading SpecValue after Cancel yields 0, not the
        /// starting value.
        /// </summary>
        private ushort specValue = 0;

        #region Designer
        /// <summary>
        /// Nothing is added to this container here, so it may stay null, which Dispose checks.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private System.Windows.Forms.RadioButton rbValue1;
        private System.Windows.Forms.RadioButton rbValue3;
        private System.Windows.Forms.RadioButton rbButtonValue0;
        private System.Windows.Forms.RadioButton rbValue4;
        private System.Windows.Forms.RadioButton rbButtonValue3;
        private System.Windows.Forms.RadioButton rbButtonValue2;
        private System.Windows.Forms.RadioButton rbValue2;
        private System.Windows.Forms.RadioButton rbButtonValue6;
        private System.Windows.Forms.RadioButton rbButtonValue1;
        private System.Windows.Forms.RadioButton rbButtonValue4;
        private System.Windows.Forms.RadioButton rbButtonValue5;
        private System.Windows.Forms.RadioButton rbValue5;
        private System.Windows.Forms.RadioButton rbCancelToAnything;
        private System.Windows.Forms.RadioButton rbCancelToTarget;
        private System.Windows.Forms.GroupBox gbDirection;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rbValue0;
        private System.Windows.Forms.RadioButton rbButtonValue7;
        private System.Windows.Forms.RadioButton rbValue6;
        private System.Windows.Forms.RadioButton rbValue7;
        private System.Windows.Forms.RadioButton rbValueE;
        private System.Windows.Forms.RadioButton rbValueF;
        private System.Windows.Forms.RadioButton rbValueC;
        private System.Windows.Forms.RadioButton rbValueD;
        private System.Windows.Forms.RadioButton rbValueB;
        private System.Windows.Forms.RadioButton rbValue9;
        private System.Windows.Forms.RadioButton rbValueA;
        private System.Windows.Forms.RadioButton rbValue8;
        private System.Windows.Forms.GroupBox gbButton;

        #endregion


        /// <summary>
        /// Gets spec value. Call after DialogResult == DialogResult.OK.
        /// </summary>
        public ushort SpecValue
        {
            get
            {
                return specValue;
            }
        }
           
        public CancelConfigNG(byte startValue)
        {
            // Must run first: the radio-button fields are null until it creates them, and the
            // arrays below would store nulls.
            InitializeComponent();
            spec = new CancelSpecNG(startValue);
            // Array position equals the encoded value and matches each button's Tag, so index 0xA
            // holds rbValueA; SetControls and OnClickOK rely on this order.
            directionals[0x0] = rbValue0;
            directionals[0x1] = rbValue1;
            directionals[0x2] = rbValue2;
            directionals[0x3] = rbValue3;
            directionals[0x4] = rbValue4;
            directionals[0x5] = rbValue5;
            directionals[0x6] = rbValue6;
            directionals[0x7] = rbValue7;
            directionals[0x8] = rbValue8;
            directionals[0x9] = rbValue9;
            directionals[0xA] = rbValueA;
            directionals[0xB] = rbValueB;
            directionals[0xC] = rbValueC;
            directionals[0xD] = rbValueD;
            directionals[0xE] = rbValueE;
            directionals[0xF] = rbValueF;

            // Same position-equals-value rule for the eight button choices, 0 through 7.
            buttonOptions[0] = rbButtonValue0;
            buttonOptions[1] = rbButtonValue1;
            buttonOptions[2] = rbButtonValue2;
            buttonOptions[3] = rbButtonValue3;
            buttonOptions[4] = rbButtonValue4;
            buttonOptions[5] = rbButtonValue5;
            buttonOptions[6] = rbButtonValue6;
            buttonOptions[7] = rbButtonValue7;

            // Runs last because it indexes both arrays.
            SetControls();
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these arrays already exist when
        /// it fills them.
        /// </summary>
        private RadioButton[] directionals = new RadioButton[16];
        private RadioButton[] buttonOptions = new RadioButton[8];

        
        /// <summary>
        /// Set direction, button, target controls to initial values
        /// </summary>
        private void SetControls()
        {
            // Throws IndexOutOfRangeException unless DirectionValue is 0 to 15 and ButtonValue is
            // 0 to 7; checking one radio button unchecks the others in its group box.
            directionals[spec.DirectionValue].Checked = true;
            buttonOptions[spec.ButtonValue].Checked = true;
            // Both target buttons sit directly on the form, so they form their own exclusive pair
            // apart from the two group boxes.
            if (spec.Target == CancelTarget.Any)
                rbCancelToAnything.Checked = true;
            else
                rbCancelToTarget.Checked = true;
        }


        private void OnCancel(object sender, EventArgs e)
        {
            // Setting DialogResult closes a dialog shown with ShowDialog; specValue is not
            // updated.
            this.DialogResult = DialogResult.Cancel;
        }

        private void OnClickOK(object sender, EventArgs e)
        {
            // Find returns the first checked button, or null if none, and IndexOf of null gives
            // -1; with rbValueA checked, directionIndex is 10.
            int directionIndex = Array.IndexOf(directionals, Array.Find(directionals, x => x.Checked));
            int buttonIndex = Array.IndexOf(buttonOptions, Array.Find(buttonOptions, x => x.Checked));
            spec.DirectionValue = directionIndex;
            spec.ButtonValue = buttonIndex;
            spec.Target = rbCancelToTarget.Checked ? CancelTarget.Target : CancelTarget.Any ;
            // Cached before closing so SpecValue can be read after the dialog returns OK.
            specValue = spec.Value;
            this.DialogResult = DialogResult.OK;
        }


        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbValue1 = new System.Windows.Forms.RadioButton();
            this.rbValue3 = new System.Windows.Forms.RadioButton();
            this.rbButtonValue0 = new System.Windows.Forms.RadioButton();
            this.rbValue4 = new System.Windows.Forms.RadioButton();
            this.rbButtonValue3 = new System.Windows.Forms.RadioButton();
            this.rbButtonValue2 = new System.Windows.Forms.RadioButton();
            this.rbValue2 = new System.Windows.Forms.RadioButton();
            this.rbButtonValue6 = new System.Windows.Forms.RadioButton();
            this.rbButtonValue1 = new System.Windows.Forms.RadioButton();
            this.rbButtonValue4 = new System.Windows.Forms.RadioButton();
            this.rbButtonValue5 = new System.Windows.Forms.RadioButton();
            this.rbValue5 = new System.Windows.Forms.RadioButton();
            this.rbCancelToAnything = new System.Windows.Forms.RadioButton();
            this.rbCancelToTarget = new System.Windows.Forms.RadioButton();
            this.gbDirection = new System.Windows.Forms.GroupBox();
            this.rbValueE = new System.Windows.Forms.RadioButton();
            this.rbValueF = new System.Windows.Forms.RadioButton();
            this.rbValueC = new System.Windows.Forms.RadioButton();
            this.rbValueD = new System.Windows.Forms.RadioButton();
            this.rbValueB = new System.Windows.Forms.RadioButton();
            this.rbValue9 = new System.Windows.Forms.RadioButton();
            this.rbValueA = new System.Windows.Forms.RadioButton();
            this.rbValue8 = new System.Windows.Forms.RadioButton();
            this.rbValue6 = new System.Windows.Forms.RadioButton();
            this.rbValue7 = new System.Windows.Forms.RadioButton();
            this.rbValue0 = new System.Windows.Forms.RadioButton();
            this.rbButtonValue7 = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbButton = new System.Windows.Forms.GroupBox();
            this.gbDirection.SuspendLayout();
            this.gbButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbValue1
            // 
            this.rbValue1.AutoSize = true;
            this.rbValue1.Location = new System.Drawing.Point(15, 41);
            this.rbValue1.Name = "rbValue1";
            this.rbValue1.Size = new System.Drawing.Size(74, 17);
            this.rbValue1.TabIndex = 1;
            this.rbValue1.TabStop = true;
            this.rbValue1.Tag = "1";
            this.rbValue1.Text = "U, UB, UF";
            this.rbValue1.UseVisualStyleBackColor = true;
            // 
            // rbValue3
            // 
            this.rbValue3.AutoSize = true;
            this.rbValue3.Location = new System.Drawing.Point(15, 89);
            this.rbValue3.Name = "rbValue3";
            this.rbValue3.Size = new System.Drawing.Size(154, 17);
            this.rbValue3.TabIndex = 3;
            this.rbValue3.TabStop = true;
            this.rbValue3.Tag = "3";
            this.rbValue3.Text = "U, UB, B, DB, D, DF, F, UF";
            this.rbValue3.UseVisualStyleBackColor = true;
            // 
            // rbButtonValue0
            // 
            this.rbButtonValue0.AutoSize = true;
            this.rbButtonValue0.Location = new System.Drawing.Point(15, 24);
            this.rbButtonValue0.Name = "rbButtonValue0";
            this.rbButtonValue0.Size = new System.Drawing.Size(38, 17);
            this.rbButtonValue0.TabIndex = 16;
            this.rbButtonValue0.TabStop = true;
            this.rbButtonValue0.Tag = "0";
            this.rbButtonValue0.Text = "LP";
            this.rbButtonValue0.UseVisualStyleBackColor = true;
            // 
            // rbValue4
            // 
            this.rbValue4.AutoSize = true;
            this.rbValue4.Location = new System.Drawing.Point(15, 113);
            this.rbValue4.Name = "rbValue4";
            this.rbValue4.Size = new System.Drawing.Size(71, 17);
            this.rbValue4.TabIndex = 4;
            this.rbValue4.TabStop = true;
            this.rbValue4.Tag = "4";
            this.rbValue4.Text = "DF, F, UF";
            this.rbValue4.UseVisualStyleBackColor = true;
            // 
            // rbButtonValue3
            // 
            this.rbButtonValue3.AutoSize = true;
            this.rbButtonValue3.Location = new System.Drawing.Point(15, 47);
            this.rbButtonValue3.Name = "rbButtonValue3";
            this.rbButtonValue3.Size = new System.Drawing.Size(38, 17);
            this.rbButtonValue3.TabIndex = 19;
            this.rbButtonValue3.TabStop = true;
            this.rbButtonValue3.Tag = "3";
            this.rbButtonValue3.Text = "LK";
            this.rbButtonValue3.UseVisualStyleBackColor = true;
            // 
            // rbButtonValue2
            // 
            this.rbButtonValue2.AutoSize = true;
            this.rbButtonValue2.Location = new System.Drawing.Point(138, 24);
            this.rbButtonValue2.Name = "rbButtonValue2";
            this.rbButtonValue2.Size = new System.Drawing.Size(40, 17);
            this.rbButtonValue2.TabIndex = 18;
            this.rbButtonValue2.TabStop = true;
            this.rbButtonValue2.Tag = "2";
            this.rbButtonValue2.Text = "HP";
            this.rbButtonValue2.UseVisualStyleBackColor = true;
            // 
            // rbValue2
            // 
            this.rbValue2.AutoSize = true;
            this.rbValue2.Location = new System.Drawing.Point(15, 65);
            this.rbValue2.Name = "rbValue2";
            this.rbValue2.Size = new System.Drawing.Size(74, 17);
            this.rbValue2.TabIndex = 2;
            this.rbValue2.TabStop = true;
            this.rbValue2.Tag = "2";
            this.rbValue2.Text = "DB, D, DF";
            this.rbValue2.UseVisualStyleBackColor = true;
            // 
            // rbButtonValue6
            // 
            this.rbButtonValue6.AutoSize = true;
            this.rbButtonValue6.Location = new System.Drawing.Point(15, 70);
            this.rbButtonValue6.Name = "rbButtonValue6";
            this.rbButtonValue6.Size = new System.Drawing.Size(124, 17);
            this.rbButtonValue6.TabIndex = 22;
            this.rbButtonValue6.TabStop = true;
            this.rbButtonValue6.Tag = "6";
            this.rbButtonValue6.Text = "MP, HP, LK, MK, HK";
            this.rbButtonValue6.UseVisualStyleBackColor = true;
            // 
            // rbButtonValue1
            // 
            this.rbButtonValue1.AutoSize = true;
            this.rbButtonValue1.Location = new System.Drawing.Point(75, 24);
            this.rbButtonValue1.Name = "rbButtonValue1";
            this.rbButtonValue1.Size = new System.Drawing.Size(41, 17);
            this.rbButtonValue1.TabIndex = 17;
            this.rbButtonValue1.TabStop = true;
            this.rbButtonValue1.Tag = "1";
            this.rbButtonValue1.Text = "MP";
            this.rbButtonValue1.UseVisualStyleBackColor = true;
            // 
            // rbButtonValue4
            // 
            this.rbButtonValue4.AutoSize = true;
            this.rbButtonValue4.Location = new System.Drawing.Point(75, 47);
            this.rbButtonValue4.Name = "rbButtonValue4";
            this.rbButtonValue4.Size = new System.Drawing.Size(41, 17);
            this.rbButtonValue4.TabIndex = 20;
            this.rbButtonValue4.TabStop = true;
            this.rbButtonValue4.Tag = "4";
            this.rbButtonValue4.Text = "MK";
            this.rbButtonValue4.UseVisualStyleBackColor = true;
            // 
            // rbButtonValue5
            // 
            this.rbButtonValue5.AutoSize = true;
            this.rbButtonValue5.Location = new System.Drawing.Point(138, 47);
            this.rbButtonValue5.Name = "rbButtonValue5";
            this.rbButtonValue5.Size = new System.Drawing.Size(40, 17);
            this.rbButtonValue5.TabIndex = 21;
            this.rbButtonValue5.TabStop = true;
            this.rbButtonValue5.Tag = "5";
            this.rbButtonValue5.Text = "HK";
            this.rbButtonValue5.UseVisualStyleBackColor = true;
            // 
            // rbValue5
            // 
            this.rbValue5.AutoSize = true;
            this.rbValue5.Location = new System.Drawing.Point(15, 137);
            this.rbValue5.Name = "rbValue5";
            this.rbValue5.Size = new System.Drawing.Size(106, 17);
            this.rbValue5.TabIndex = 5;
            this.rbValue5.TabStop = true;
            this.rbValue5.Tag = "5";
            this.rbValue5.Text = "U, UB, DF, F, UF";
            this.rbValue5.UseVisualStyleBackColor = true;
            // 
            // rbCancelToAnything
            // 
            this.rbCancelToAnything.AutoSize = true;
            this.rbCancelToAnything.Location = new System.Drawing.Point(315, 174);
            this.rbCancelToAnything.Name = "rbCancelToAnything";
            this.rbCancelToAnything.Size = new System.Drawing.Size(118, 17);
            this.rbCancelToAnything.TabIndex = 24;
            this.rbCancelToAnything.TabStop = true;
            this.rbCancelToAnything.Tag = "0";
            this.rbCancelToAnything.Text = "Cancel To Anything";
            this.rbCancelToAnything.UseVisualStyleBackColor = true;
            // 
            // rbCancelToTarget
            // 
            this.rbCancelToTarget.AutoSize = true;
            this.rbCancelToTarget.Location = new System.Drawing.Point(315, 197);
            this.rbCancelToTarget.Name = "rbCancelToTarget";
            this.rbCancelToTarget.Size = new System.Drawing.Size(108, 17);
            this.rbCancelToTarget.TabIndex = 25;
            this.rbCancelToTarget.TabStop = true;
            this.rbCancelToTarget.Tag = "1";
            this.rbCancelToTarget.Text = "Cancel To Target";
            this.rbCancelToTarget.UseVisualStyleBackColor = true;
            // 
            // gbDirection
            // 
            this.gbDirection.Controls.Add(this.rbValueE);
            this.gbDirection.Controls.Add(this.rbValueF);
            this.gbDirection.Controls.Add(this.rbValueC);
            this.gbDirection.Controls.Add(this.rbValueD);
            this.gbDirection.Controls.Add(this.rbValueB);
            this.gbDirection.Controls.Add(this.rbValue9);
            this.gbDirection.Controls.Add(this.rbValueA);
            this.gbDirection.Controls.Add(this.rbValue8);
            this.gbDirection.Controls.Add(this.rbValue6);
            this.gbDirection.Controls.Add(this.rbValue7);
            this.gbDirection.Controls.Add(this.rbValue0);
            this.gbDirection.Controls.Add(this.rbValue1);
            this.gbDirection.Controls.Add(this.rbValue3);
            this.gbDirection.Controls.Add(this.rbValue4);
            this.gbDirection.Controls.Add(this.rbValue2);
            this.gbDirection.Controls.Add(this.rbValue5);
            this.gbDirection.Location = new System.Drawing.Point(7, 12);
            this.gbDirection.Name = "gbDirection";
            this.gbDirection.Size = new System.Drawing.Size(288, 406);
            this.gbDirection.TabIndex = 28;
            this.gbDirection.TabStop = false;
            this.gbDirection.Text = "Directional Config";
            // 
            // rbValueE
            // 
            this.rbValueE.AutoSize = true;
            this.rbValueE.Location = new System.Drawing.Point(15, 353);
            this.rbValueE.Name = "rbValueE";
            this.rbValueE.Size = new System.Drawing.Size(140, 17);
            this.rbValueE.TabIndex = 14;
            this.rbValueE.TabStop = true;
            this.rbValueE.Tag = "14";
            this.rbValueE.Text = "UB, B, DB, D, DF, F, UF";
            this.rbValueE.UseVisualStyleBackColor = true;
            // 
            // rbValueF
            // 
            this.rbValueF.AutoSize = true;
            this.rbValueF.Location = new System.Drawing.Point(15, 377);
            this.rbValueF.Name = "rbValueF";
            this.rbValueF.Size = new System.Drawing.Size(168, 17);
            this.rbValueF.TabIndex = 15;
            this.rbValueF.TabStop = true;
            this.rbValueF.Tag = "15";
            this.rbValueF.Text = "N, U, UB, B, DB, D, DF, F, UF";
            this.rbValueF.UseVisualStyleBackColor = true;
            // 
            // rbValueC
            // 
            this.rbValueC.AutoSize = true;
            this.rbValueC.Location = new System.Drawing.Point(15, 305);
            this.rbValueC.Name = "rbValueC";
            this.rbValueC.Size = new System.Drawing.Size(126, 17);
            this.rbValueC.TabIndex = 12;
            this.rbValueC.TabStop = true;
            this.rbValueC.Tag = "12";
            this.rbValueC.Text = "UB, B, DB, DF, F, UF";
            this.rbValueC.UseVisualStyleBackColor = true;
            // 
            // rbValueD
            // 
            this.rbValueD.AutoSize = true;
            this.rbValueD.Location = new System.Drawing.Point(15, 329);
            this.rbValueD.Name = "rbValueD";
            this.rbValueD.Size = new System.Drawing.Size(140, 17);
            this.rbValueD.TabIndex = 13;
            this.rbValueD.TabStop = true;
            this.rbValueD.Tag = "13";
            this.rbValueD.Text = "U, UB, B, DB, DF, F, UF";
            this.rbValueD.UseVisualStyleBackColor = true;
            // 
            // rbValueB
            // 
            this.rbValueB.AutoSize = true;
            this.rbValueB.Location = new System.Drawing.Point(15, 281);
            this.rbValueB.Name = "rbValueB";
            this.rbValueB.Size = new System.Drawing.Size(142, 17);
            this.rbValueB.TabIndex = 11;
            this.rbValueB.TabStop = true;
            this.rbValueB.Tag = "11";
            this.rbValueB.Text = "U, UB, B, DB, D, DF, UF";
            this.rbValueB.UseVisualStyleBackColor = true;
            // 
            // rbValue9
            // 
            this.rbValue9.AutoSize = true;
            this.rbValue9.Location = new System.Drawing.Point(15, 233);
            this.rbValue9.Name = "rbValue9";
            this.rbValue9.Size = new System.Drawing.Size(108, 17);
            this.rbValue9.TabIndex = 9;
            this.rbValue9.TabStop = true;
            this.rbValue9.Tag = "9";
            this.rbValue9.Text = "U, UB, B, DB, UF";
            this.rbValue9.UseVisualStyleBackColor = true;
            // 
            // rbValueA
            // 
            this.rbValueA.AutoSize = true;
            this.rbValueA.Location = new System.Drawing.Point(15, 257);
            this.rbValueA.Name = "rbValueA";
            this.rbValueA.Size = new System.Drawing.Size(111, 17);
            this.rbValueA.TabIndex = 10;
            this.rbValueA.TabStop = true;
            this.rbValueA.Tag = "10";
            this.rbValueA.Text = "UB, B, DB, D, DF,";
            this.rbValueA.UseVisualStyleBackColor = true;
            // 
            // rbValue8
            // 
            this.rbValue8.AutoSize = true;
            this.rbValue8.Location = new System.Drawing.Point(15, 209);
            this.rbValue8.Name = "rbValue8";
            this.rbValue8.Size = new System.Drawing.Size(74, 17);
            this.rbValue8.TabIndex = 8;
            this.rbValue8.TabStop = true;
            this.rbValue8.Tag = "8";
            this.rbValue8.Text = "UB, B, DB";
            this.rbValue8.UseVisualStyleBackColor = true;
            // 
            // rbValue6
            // 
            this.rbValue6.AutoSize = true;
            this.rbValue6.Location = new System.Drawing.Point(15, 161);
            this.rbValue6.Name = "rbValue6";
            this.rbValue6.Size = new System.Drawing.Size(106, 17);
            this.rbValue6.TabIndex = 6;
            this.rbValue6.TabStop = true;
            this.rbValue6.Tag = "6";
            this.rbValue6.Text = "DB, D, DF, F, UF";
            this.rbValue6.UseVisualStyleBackColor = true;
            // 
            // rbValue7
            // 
            this.rbValue7.AutoSize = true;
            this.rbValue7.Location = new System.Drawing.Point(15, 185);
            this.rbValue7.Name = "rbValue7";
            this.rbValue7.Size = new System.Drawing.Size(141, 17);
            this.rbValue7.TabIndex = 7;
            this.rbValue7.TabStop = true;
            this.rbValue7.Tag = "7";
            this.rbValue7.Text = "U, UB, DB, D, DF, F, UF";
            this.rbValue7.UseVisualStyleBackColor = true;
            // 
            // rbValue0
            // 
            this.rbValue0.AutoSize = true;
            this.rbValue0.Location = new System.Drawing.Point(15, 17);
            this.rbValue0.Name = "rbValue0";
            this.rbValue0.Size = new System.Drawing.Size(33, 17);
            this.rbValue0.TabIndex = 0;
            this.rbValue0.TabStop = true;
            this.rbValue0.Tag = "0";
            this.rbValue0.Text = "N";
            this.rbValue0.UseVisualStyleBackColor = true;
            // 
            // rbButtonValue7
            // 
            this.rbButtonValue7.AutoSize = true;
            this.rbButtonValue7.Location = new System.Drawing.Point(15, 93);
            this.rbButtonValue7.Name = "rbButtonValue7";
            this.rbButtonValue7.Size = new System.Drawing.Size(44, 17);
            this.rbButtonValue7.TabIndex = 23;
            this.rbButtonValue7.TabStop = true;
            this.rbButtonValue7.Tag = "7";
            this.rbButtonValue7.Text = "ALL";
            this.rbButtonValue7.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(384, 395);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 26;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnClickOK);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(460, 395);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // gbButton
            // 
            this.gbButton.Controls.Add(this.rbButtonValue0);
            this.gbButton.Controls.Add(this.rbButtonValue6);
            this.gbButton.Controls.Add(this.rbButtonValue7);
            this.gbButton.Controls.Add(this.rbButtonValue2);
            this.gbButton.Controls.Add(this.rbButtonValue3);
            this.gbButton.Controls.Add(this.rbButtonValue5);
            this.gbButton.Controls.Add(this.rbButtonValue4);
            this.gbButton.Controls.Add(this.rbButtonValue1);
            this.gbButton.Location = new System.Drawing.Point(315, 28);
            this.gbButton.Name = "gbButton";
            this.gbButton.Size = new System.Drawing.Size(203, 140);
            this.gbButton.TabIndex = 29;
            this.gbButton.TabStop = false;
            this.gbButton.Text = "Button Config";
            // 
            // CancelConfigNG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 430);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbButton);
            this.Controls.Add(this.gbDirection);
            this.Controls.Add(this.rbCancelToTarget);
            this.Controls.Add(this.rbCancelToAnything);
            this.Name = "CancelConfigNG";
            this.Text = "Cancel Config ( New Generation )";
            this.gbDirection.ResumeLayout(false);
            this.gbDirection.PerformLayout();
            this.gbButton.ResumeLayout(false);
            this.gbButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
