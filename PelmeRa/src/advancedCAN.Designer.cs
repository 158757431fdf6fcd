namespace PelmeRa
{
    partial class advancedCAN
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbTerminators = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cbxCAN1 = new System.Windows.Forms.CheckBox();
            this.cbxCAN2 = new System.Windows.Forms.CheckBox();
            this.gbCANmode = new System.Windows.Forms.GroupBox();
            this.cbCan2Mode = new System.Windows.Forms.ComboBox();
            this.bClose = new System.Windows.Forms.Button();
            this.gbJ1939PgnReq = new System.Windows.Forms.GroupBox();
            this.tblpJ1939PgnRq = new System.Windows.Forms.TableLayoutPanel();
            this.cbJ1939PgnEn = new System.Windows.Forms.CheckBox();
            this.lbCPgn1 = new System.Windows.Forms.Label();
            this.lbCPgn2 = new System.Windows.Forms.Label();
            this.lbCPgn3 = new System.Windows.Forms.Label();
            this.lbCPgn4 = new System.Windows.Forms.Label();
            this.lbCPgn5 = new System.Windows.Forms.Label();
            this.tbCPgn1 = new System.Windows.Forms.TextBox();
            this.tbCPgn2 = new System.Windows.Forms.TextBox();
            this.tbCPgn3 = new System.Windows.Forms.TextBox();
            this.tbCPgn4 = new System.Windows.Forms.TextBox();
            this.tbCPgn5 = new System.Windows.Forms.TextBox();
            this.lbPeriod = new System.Windows.Forms.Label();
            this.lbPeriodMs = new System.Windows.Forms.Label();
            this.numPgnPeriod = new System.Windows.Forms.NumericUpDown();
            this.lbPgnAddr = new System.Windows.Forms.Label();
            this.tbPgnReqAddr = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbTerminators.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.gbCANmode.SuspendLayout();
            this.gbJ1939PgnReq.SuspendLayout();
            this.tblpJ1939PgnRq.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPgnPeriod)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.gbTerminators, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbCANmode, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.bClose, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.gbJ1939PgnReq, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(202, 375);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // gbTerminators
            // 
            this.gbTerminators.AutoSize = true;
            this.gbTerminators.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbTerminators.Controls.Add(this.tableLayoutPanel2);
            this.gbTerminators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbTerminators.Location = new System.Drawing.Point(3, 3);
            this.gbTerminators.MinimumSize = new System.Drawing.Size(200, 0);
            this.gbTerminators.Name = "gbTerminators";
            this.gbTerminators.Size = new System.Drawing.Size(200, 42);
            this.gbTerminators.TabIndex = 0;
            this.gbTerminators.TabStop = false;
            this.gbTerminators.Text = "End line terminators";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.cbxCAN1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbxCAN2, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(194, 23);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // cbxCAN1
            // 
            this.cbxCAN1.AutoSize = true;
            this.cbxCAN1.Location = new System.Drawing.Point(3, 3);
            this.cbxCAN1.Name = "cbxCAN1";
            this.cbxCAN1.Size = new System.Drawing.Size(54, 17);
            this.cbxCAN1.TabIndex = 0;
            this.cbxCAN1.Text = "CAN1";
            this.cbxCAN1.UseVisualStyleBackColor = true;
            // 
            // cbxCAN2
            // 
            this.cbxCAN2.AutoSize = true;
            this.cbxCAN2.Location = new System.Drawing.Point(100, 3);
            this.cbxCAN2.Name = "cbxCAN2";
            this.cbxCAN2.Size = new System.Drawing.Size(54, 17);
            this.cbxCAN2.TabIndex = 1;
            this.cbxCAN2.Text = "CAN2";
            this.cbxCAN2.UseVisualStyleBackColor = true;
            // 
            // gbCANmode
            // 
            this.gbCANmode.AutoSize = true;
            this.gbCANmode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbCANmode.Controls.Add(this.cbCan2Mode);
            this.gbCANmode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCANmode.Location = new System.Drawing.Point(3, 51);
            this.gbCANmode.Name = "gbCANmode";
            this.gbCANmode.Size = new System.Drawing.Size(200, 59);
            this.gbCANmode.TabIndex = 1;
            this.gbCANmode.TabStop = false;
            this.gbCANmode.Text = "CAN2 Mode";
            // 
            // cbCan2Mode
            // 
            this.cbCan2Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCan2Mode.FormattingEnabled = true;
            this.cbCan2Mode.Location = new System.Drawing.Point(6, 19);
            this.cbCan2Mode.Name = "cbCan2Mode";
            this.cbCan2Mode.Size = new System.Drawing.Size(181, 21);
            this.cbCan2Mode.TabIndex = 0;
            this.cbCan2Mode.SelectedIndexChanged += new System.EventHandler(this.cbCan2Mode_SelectedIndexChanged);
            // 
            // bClose
            // 
            this.bClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bClose.Location = new System.Drawing.Point(65, 348);
            this.bClose.Margin = new System.Windows.Forms.Padding(3, 5, 3, 10);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 2;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // gbJ1939PgnReq
            // 
            this.gbJ1939PgnReq.AutoSize = true;
            this.gbJ1939PgnReq.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbJ1939PgnReq.Controls.Add(this.tblpJ1939PgnRq);
            this.gbJ1939PgnReq.Location = new System.Drawing.Point(3, 116);
            this.gbJ1939PgnReq.Name = "gbJ1939PgnReq";
            this.gbJ1939PgnReq.Size = new System.Drawing.Size(188, 224);
            this.gbJ1939PgnReq.TabIndex = 3;
            this.gbJ1939PgnReq.TabStop = false;
            this.gbJ1939PgnReq.Text = "J1939 PGN Requests";
            // 
            // tblpJ1939PgnRq
            // 
            this.tblpJ1939PgnRq.AutoSize = true;
            this.tblpJ1939PgnRq.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblpJ1939PgnRq.ColumnCount = 3;
            this.tblpJ1939PgnRq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpJ1939PgnRq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpJ1939PgnRq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpJ1939PgnRq.Controls.Add(this.cbJ1939PgnEn, 0, 0);
            this.tblpJ1939PgnRq.Controls.Add(this.lbCPgn1, 0, 2);
            this.tblpJ1939PgnRq.Controls.Add(this.lbCPgn2, 0, 3);
            this.tblpJ1939PgnRq.Controls.Add(this.lbCPgn3, 0, 4);
            this.tblpJ1939PgnRq.Controls.Add(this.lbCPgn4, 0, 5);
            this.tblpJ1939PgnRq.Controls.Add(this.lbCPgn5, 0, 6);
            this.tblpJ1939PgnRq.Controls.Add(this.tbCPgn1, 1, 2);
            this.tblpJ1939PgnRq.Controls.Add(this.tbCPgn2, 1, 3);
            this.tblpJ1939PgnRq.Controls.Add(this.tbCPgn3, 1, 4);
            this.tblpJ1939PgnRq.Controls.Add(this.tbCPgn4, 1, 5);
            this.tblpJ1939PgnRq.Controls.Add(this.tbCPgn5, 1, 6);
            this.tblpJ1939PgnRq.Controls.Add(this.lbPeriod, 0, 7);
            this.tblpJ1939PgnRq.Controls.Add(this.lbPeriodMs, 2, 7);
            this.tblpJ1939PgnRq.Controls.Add(this.numPgnPeriod, 1, 7);
            this.tblpJ1939PgnRq.Controls.Add(this.lbPgnAddr, 0, 1);
            this.tblpJ1939PgnRq.Controls.Add(this.tbPgnReqAddr, 1, 1);
            this.tblpJ1939PgnRq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpJ1939PgnRq.Location = new System.Drawing.Point(3, 16);
            this.tblpJ1939PgnRq.Name = "tblpJ1939PgnRq";
            this.tblpJ1939PgnRq.RowCount = 8;
            this.tblpJ1939PgnRq.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpJ1939PgnRq.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpJ1939PgnRq.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpJ1939PgnRq.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpJ1939PgnRq.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpJ1939PgnRq.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpJ1939PgnRq.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpJ1939PgnRq.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblpJ1939PgnRq.Size = new System.Drawing.Size(182, 205);
            this.tblpJ1939PgnRq.TabIndex = 0;
            // 
            // cbJ1939PgnEn
            // 
            this.cbJ1939PgnEn.AutoSize = true;
            this.tblpJ1939PgnRq.SetColumnSpan(this.cbJ1939PgnEn, 3);
            this.cbJ1939PgnEn.Location = new System.Drawing.Point(3, 3);
            this.cbJ1939PgnEn.Name = "cbJ1939PgnEn";
            this.cbJ1939PgnEn.Size = new System.Drawing.Size(59, 17);
            this.cbJ1939PgnEn.TabIndex = 0;
            this.cbJ1939PgnEn.Text = "Enable";
            this.cbJ1939PgnEn.UseVisualStyleBackColor = true;
            this.cbJ1939PgnEn.CheckedChanged += new System.EventHandler(this.cbJ1939PgnEn_CheckedChanged);
            // 
            // lbCPgn1
            // 
            this.lbCPgn1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCPgn1.AutoSize = true;
            this.lbCPgn1.Location = new System.Drawing.Point(3, 55);
            this.lbCPgn1.Name = "lbCPgn1";
            this.lbCPgn1.Size = new System.Drawing.Size(39, 13);
            this.lbCPgn1.TabIndex = 1;
            this.lbCPgn1.Text = "PGN-1";
            // 
            // lbCPgn2
            // 
            this.lbCPgn2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCPgn2.AutoSize = true;
            this.lbCPgn2.Location = new System.Drawing.Point(3, 81);
            this.lbCPgn2.Name = "lbCPgn2";
            this.lbCPgn2.Size = new System.Drawing.Size(39, 13);
            this.lbCPgn2.TabIndex = 2;
            this.lbCPgn2.Text = "PGN-2";
            // 
            // lbCPgn3
            // 
            this.lbCPgn3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCPgn3.AutoSize = true;
            this.lbCPgn3.Location = new System.Drawing.Point(3, 107);
            this.lbCPgn3.Name = "lbCPgn3";
            this.lbCPgn3.Size = new System.Drawing.Size(39, 13);
            this.lbCPgn3.TabIndex = 3;
            this.lbCPgn3.Text = "PGN-3";
            // 
            // lbCPgn4
            // 
            this.lbCPgn4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCPgn4.AutoSize = true;
            this.lbCPgn4.Location = new System.Drawing.Point(3, 133);
            this.lbCPgn4.Name = "lbCPgn4";
            this.lbCPgn4.Size = new System.Drawing.Size(39, 13);
            this.lbCPgn4.TabIndex = 4;
            this.lbCPgn4.Text = "PGN-4";
            // 
            // lbCPgn5
            // 
            this.lbCPgn5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCPgn5.AutoSize = true;
            this.lbCPgn5.Location = new System.Drawing.Point(3, 159);
            this.lbCPgn5.Name = "lbCPgn5";
            this.lbCPgn5.Size = new System.Drawing.Size(39, 13);
            this.lbCPgn5.TabIndex = 5;
            this.lbCPgn5.Text = "PGN-5";
            // 
            // tbCPgn1
            // 
            this.tbCPgn1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpJ1939PgnRq.SetColumnSpan(this.tbCPgn1, 2);
            this.tbCPgn1.Location = new System.Drawing.Point(54, 52);
            this.tbCPgn1.MaxLength = 4;
            this.tbCPgn1.Name = "tbCPgn1";
            this.tbCPgn1.Size = new System.Drawing.Size(125, 20);
            this.tbCPgn1.TabIndex = 6;
            this.tbCPgn1.TextChanged += new System.EventHandler(this.tbCPgn1_TextChanged);
            // 
            // tbCPgn2
            // 
            this.tbCPgn2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpJ1939PgnRq.SetColumnSpan(this.tbCPgn2, 2);
            this.tbCPgn2.Location = new System.Drawing.Point(54, 78);
            this.tbCPgn2.MaxLength = 4;
            this.tbCPgn2.Name = "tbCPgn2";
            this.tbCPgn2.Size = new System.Drawing.Size(125, 20);
            this.tbCPgn2.TabIndex = 7;
            this.tbCPgn2.TextChanged += new System.EventHandler(this.tbCPgn2_TextChanged);
            // 
            // tbCPgn3
            // 
            this.tbCPgn3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpJ1939PgnRq.SetColumnSpan(this.tbCPgn3, 2);
            this.tbCPgn3.Location = new System.Drawing.Point(54, 104);
            this.tbCPgn3.MaxLength = 4;
            this.tbCPgn3.Name = "tbCPgn3";
            this.tbCPgn3.Size = new System.Drawing.Size(125, 20);
            this.tbCPgn3.TabIndex = 8;
            this.tbCPgn3.TextChanged += new System.EventHandler(this.tbCPgn3_TextChanged);
            // 
            // tbCPgn4
            // 
            this.tbCPgn4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpJ1939PgnRq.SetColumnSpan(this.tbCPgn4, 2);
            this.tbCPgn4.Location = new System.Drawing.Point(54, 130);
            this.tbCPgn4.MaxLength = 4;
            this.tbCPgn4.Name = "tbCPgn4";
            this.tbCPgn4.Size = new System.Drawing.Size(125, 20);
            this.tbCPgn4.TabIndex = 9;
            this.tbCPgn4.TextChanged += new System.EventHandler(this.tbCPgn4_TextChanged);
            // 
            // tbCPgn5
            // 
            this.tbCPgn5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpJ1939PgnRq.SetColumnSpan(this.tbCPgn5, 2);
            this.tbCPgn5.Location = new System.Drawing.Point(54, 156);
            this.tbCPgn5.MaxLength = 4;
            this.tbCPgn5.Name = "tbCPgn5";
            this.tbCPgn5.Size = new System.Drawing.Size(125, 20);
            this.tbCPgn5.TabIndex = 10;
            this.tbCPgn5.TextChanged += new System.EventHandler(this.tbCPgn5_TextChanged);
            // 
            // lbPeriod
            // 
            this.lbPeriod.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPeriod.AutoSize = true;
            this.lbPeriod.Location = new System.Drawing.Point(3, 185);
            this.lbPeriod.Name = "lbPeriod";
            this.lbPeriod.Size = new System.Drawing.Size(37, 13);
            this.lbPeriod.TabIndex = 11;
            this.lbPeriod.Text = "Period";
            // 
            // lbPeriodMs
            // 
            this.lbPeriodMs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPeriodMs.AutoSize = true;
            this.lbPeriodMs.Location = new System.Drawing.Point(159, 185);
            this.lbPeriodMs.Name = "lbPeriodMs";
            this.lbPeriodMs.Size = new System.Drawing.Size(20, 13);
            this.lbPeriodMs.TabIndex = 12;
            this.lbPeriodMs.Text = "ms";
            // 
            // numPgnPeriod
            // 
            this.numPgnPeriod.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numPgnPeriod.Location = new System.Drawing.Point(54, 182);
            this.numPgnPeriod.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.numPgnPeriod.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPgnPeriod.Name = "numPgnPeriod";
            this.numPgnPeriod.Size = new System.Drawing.Size(99, 20);
            this.numPgnPeriod.TabIndex = 13;
            this.numPgnPeriod.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPgnPeriod.ValueChanged += new System.EventHandler(this.numPgnPeriod_ValueChanged);
            // 
            // lbPgnAddr
            // 
            this.lbPgnAddr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPgnAddr.AutoSize = true;
            this.lbPgnAddr.Location = new System.Drawing.Point(3, 29);
            this.lbPgnAddr.Name = "lbPgnAddr";
            this.lbPgnAddr.Size = new System.Drawing.Size(45, 13);
            this.lbPgnAddr.TabIndex = 14;
            this.lbPgnAddr.Text = "Address";
            // 
            // tbPgnReqAddr
            // 
            this.tbPgnReqAddr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpJ1939PgnRq.SetColumnSpan(this.tbPgnReqAddr, 2);
            this.tbPgnReqAddr.Location = new System.Drawing.Point(54, 26);
            this.tbPgnReqAddr.MaxLength = 2;
            this.tbPgnReqAddr.Name = "tbPgnReqAddr";
            this.tbPgnReqAddr.Size = new System.Drawing.Size(125, 20);
            this.tbPgnReqAddr.TabIndex = 15;
            this.tbPgnReqAddr.TextChanged += new System.EventHandler(this.tbPgnReqAddr_TextChanged);
            // 
            // advancedCAN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(202, 375);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "advancedCAN";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced CAN config";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.advancedCAN_FormClosing);
            this.Load += new System.EventHandler(this.advancedCAN_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gbTerminators.ResumeLayout(false);
            this.gbTerminators.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.gbCANmode.ResumeLayout(false);
            this.gbJ1939PgnReq.ResumeLayout(false);
            this.gbJ1939PgnReq.PerformLayout();
            this.tblpJ1939PgnRq.ResumeLayout(false);
            this.tblpJ1939PgnRq.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPgnPeriod)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox gbTerminators;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.CheckBox cbxCAN1;
        private System.Windows.Forms.CheckBox cbxCAN2;
        private System.Windows.Forms.GroupBox gbCANmode;
        private System.Windows.Forms.ComboBox cbCan2Mode;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.GroupBox gbJ1939PgnReq;
        private System.Windows.Forms.TableLayoutPanel tblpJ1939PgnRq;
        private System.Windows.Forms.CheckBox cbJ1939PgnEn;
        private System.Windows.Forms.Label lbCPgn1;
        private System.Windows.Forms.Label lbCPgn2;
        private System.Windows.Forms.Label lbCPgn3;
        private System.Windows.Forms.Label lbCPgn4;
        private System.Windows.Forms.Label lbCPgn5;
        private System.Windows.Forms.TextBox tbCPgn1;
        private System.Windows.Forms.TextBox tbCPgn2;
        private System.Windows.Forms.TextBox tbCPgn3;
        private System.Windows.Forms.TextBox tbCPgn4;
        private System.Windows.Forms.TextBox tbCPgn5;
        private System.Windows.Forms.Label lbPeriod;
        private System.Windows.Forms.Label lbPeriodMs;
        private System.Windows.Forms.NumericUpDown numPgnPeriod;
        private System.Windows.Forms.Label lbPgnAddr;
        private System.Windows.Forms.TextBox tbPgnReqAddr;
    }
}
