namespace PelmeRa
{
    partial class GNSSsettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbGPS = new System.Windows.Forms.CheckBox();
            this.cbGLONASS = new System.Windows.Forms.CheckBox();
            this.cbGALILEO = new System.Windows.Forms.CheckBox();
            this.gbAntennaSelection = new System.Windows.Forms.GroupBox();
            this.cmbAntennaSelection = new System.Windows.Forms.ComboBox();
            this.cbxAssistNow = new System.Windows.Forms.CheckBox();
            this.lWarningAssistNow = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbBeiDou = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbAntennaSelection.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bClose
            // 
            this.bClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanel1.SetColumnSpan(this.bClose, 2);
            this.bClose.Location = new System.Drawing.Point(120, 139);
            this.bClose.Margin = new System.Windows.Forms.Padding(3, 10, 3, 5);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 0;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.bClose, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbGPS, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbGLONASS, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbGALILEO, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbAntennaSelection, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbxAssistNow, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lWarningAssistNow, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbBeiDou, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(316, 172);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // cbGPS
            // 
            this.cbGPS.AutoSize = true;
            this.cbGPS.Location = new System.Drawing.Point(3, 3);
            this.cbGPS.Name = "cbGPS";
            this.cbGPS.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.cbGPS.Size = new System.Drawing.Size(48, 27);
            this.cbGPS.TabIndex = 1;
            this.cbGPS.Text = "GPS";
            this.cbGPS.UseVisualStyleBackColor = true;
            this.cbGPS.CheckedChanged += new System.EventHandler(this.cbGPS_CheckedChanged);
            // 
            // cbGLONASS
            // 
            this.cbGLONASS.AutoSize = true;
            this.cbGLONASS.Location = new System.Drawing.Point(82, 3);
            this.cbGLONASS.Name = "cbGLONASS";
            this.cbGLONASS.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.cbGLONASS.Size = new System.Drawing.Size(73, 27);
            this.cbGLONASS.TabIndex = 2;
            this.cbGLONASS.Text = "GLONASS";
            this.cbGLONASS.UseVisualStyleBackColor = true;
            this.cbGLONASS.CheckedChanged += new System.EventHandler(this.cbGLONASS_CheckedChanged);
            // 
            // cbGALILEO
            // 
            this.cbGALILEO.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbGALILEO.AutoSize = true;
            this.cbGALILEO.Location = new System.Drawing.Point(162, 3);
            this.cbGALILEO.Name = "cbGALILEO";
            this.cbGALILEO.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.cbGALILEO.Size = new System.Drawing.Size(71, 27);
            this.cbGALILEO.TabIndex = 3;
            this.cbGALILEO.Text = "GALILEO";
            this.cbGALILEO.UseVisualStyleBackColor = true;
            this.cbGALILEO.CheckedChanged += new System.EventHandler(this.cbGALILEO_CheckedChanged);
            // 
            // gbAntennaSelection
            // 
            this.gbAntennaSelection.AutoSize = true;
            this.gbAntennaSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.gbAntennaSelection, 4);
            this.gbAntennaSelection.Controls.Add(this.cmbAntennaSelection);
            this.gbAntennaSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAntennaSelection.Location = new System.Drawing.Point(3, 36);
            this.gbAntennaSelection.Name = "gbAntennaSelection";
            this.gbAntennaSelection.Padding = new System.Windows.Forms.Padding(0);
            this.gbAntennaSelection.Size = new System.Drawing.Size(310, 53);
            this.gbAntennaSelection.TabIndex = 4;
            this.gbAntennaSelection.TabStop = false;
            this.gbAntennaSelection.Text = "Antenna selection";
            // 
            // cmbAntennaSelection
            // 
            this.cmbAntennaSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAntennaSelection.FormattingEnabled = true;
            this.cmbAntennaSelection.Items.AddRange(new object[] {
            "Auto",
            "Internal",
            "External"});
            this.cmbAntennaSelection.Location = new System.Drawing.Point(6, 19);
            this.cmbAntennaSelection.Margin = new System.Windows.Forms.Padding(0);
            this.cmbAntennaSelection.Name = "cmbAntennaSelection";
            this.cmbAntennaSelection.Size = new System.Drawing.Size(121, 21);
            this.cmbAntennaSelection.TabIndex = 0;
            // 
            // cbxAssistNow
            // 
            this.cbxAssistNow.AutoSize = true;
            this.cbxAssistNow.Location = new System.Drawing.Point(3, 95);
            this.cbxAssistNow.Name = "cbxAssistNow";
            this.cbxAssistNow.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.cbxAssistNow.Size = new System.Drawing.Size(73, 27);
            this.cbxAssistNow.TabIndex = 4;
            this.cbxAssistNow.Text = "Assisted GNSS";
            this.cbxAssistNow.UseVisualStyleBackColor = true;
            this.cbxAssistNow.CheckedChanged += new System.EventHandler(this.cbxAssistNow_CheckedChanged);
            // 
            // lWarningAssistNow
            // 
            this.lWarningAssistNow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lWarningAssistNow.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lWarningAssistNow, 3);
            this.lWarningAssistNow.ForeColor = System.Drawing.Color.Red;
            this.lWarningAssistNow.Location = new System.Drawing.Point(82, 102);
            this.lWarningAssistNow.Name = "lWarningAssistNow";
            this.lWarningAssistNow.Size = new System.Drawing.Size(94, 13);
            this.lWarningAssistNow.TabIndex = 5;
            this.lWarningAssistNow.Text = "warning_text_here";
            this.lWarningAssistNow.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(322, 191);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // cbBeiDou
            // 
            this.cbBeiDou.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbBeiDou.AutoSize = true;
            this.cbBeiDou.Location = new System.Drawing.Point(246, 3);
            this.cbBeiDou.Name = "cbBeiDou";
            this.cbBeiDou.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.cbBeiDou.Size = new System.Drawing.Size(61, 27);
            this.cbBeiDou.TabIndex = 6;
            this.cbBeiDou.Text = "BeiDou";
            this.cbBeiDou.UseVisualStyleBackColor = true;
            this.cbBeiDou.Visible = false;
            this.cbBeiDou.CheckedChanged += new System.EventHandler(this.cbBeiDou_CheckedChanged);
            // 
            // GNSSsettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(322, 191);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GNSSsettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GNSS Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GNSSsettings_FormClosing);
            this.Load += new System.EventHandler(this.GNSSsettings_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GNSSsettings_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gbAntennaSelection.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox cbGPS;
        private System.Windows.Forms.CheckBox cbGLONASS;
        private System.Windows.Forms.CheckBox cbGALILEO;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gbAntennaSelection;
        private System.Windows.Forms.ComboBox cmbAntennaSelection;
        private System.Windows.Forms.CheckBox cbxAssistNow;
        private System.Windows.Forms.Label lWarningAssistNow;
        private System.Windows.Forms.CheckBox cbBeiDou;
    }
}
