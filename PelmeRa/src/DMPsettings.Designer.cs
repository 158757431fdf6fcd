namespace PelmeRa
{
    partial class DMPsettings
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.rbTwiceADay = new System.Windows.Forms.RadioButton();
            this.lConnectionFrequency = new System.Windows.Forms.Label();
            this.lInactivityTMO = new System.Windows.Forms.Label();
            this.nudConnectionFrequency = new System.Windows.Forms.NumericUpDown();
            this.nudInactivityTMO = new System.Windows.Forms.NumericUpDown();
            this.lConnectionFrequncyS = new System.Windows.Forms.Label();
            this.lInactivityTMOS = new System.Windows.Forms.Label();
            this.cbEnable = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cbEnableMQTTIoT = new System.Windows.Forms.CheckBox();
            this.gbIoTMqtt = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lbIoTSSL = new System.Windows.Forms.Label();
            this.nudIoTPort = new System.Windows.Forms.NumericUpDown();
            this.tbIoTEndpoint = new System.Windows.Forms.TextBox();
            this.lbIoTPort = new System.Windows.Forms.Label();
            this.lbIoTEndpoint = new System.Windows.Forms.Label();
            this.lbMqttPwd = new System.Windows.Forms.Label();
            this.lbMqttUsr = new System.Windows.Forms.Label();
            this.lbMQTTClientId = new System.Windows.Forms.Label();
            this.tbMQTTClientId = new System.Windows.Forms.TextBox();
            this.tbMQTTUseName = new System.Windows.Forms.TextBox();
            this.tbMqttPassword = new System.Windows.Forms.TextBox();
            this.cbEnableSSL = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudConnectionFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInactivityTMO)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.gbIoTMqtt.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIoTPort)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(311, 140);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbCustom, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.rbTwiceADay, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lConnectionFrequency, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lInactivityTMO, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.nudConnectionFrequency, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.nudInactivityTMO, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lConnectionFrequncyS, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lInactivityTMOS, 2, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(305, 121);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Connection frequency";
            // 
            // rbCustom
            // 
            this.rbCustom.AutoSize = true;
            this.rbCustom.Location = new System.Drawing.Point(3, 49);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(60, 17);
            this.rbCustom.TabIndex = 3;
            this.rbCustom.TabStop = true;
            this.rbCustom.Text = "Custom";
            this.rbCustom.UseVisualStyleBackColor = true;
            this.rbCustom.CheckedChanged += new System.EventHandler(this.rbCustom_CheckedChanged);
            // 
            // rbTwiceADay
            // 
            this.rbTwiceADay.AutoSize = true;
            this.rbTwiceADay.Location = new System.Drawing.Point(3, 26);
            this.rbTwiceADay.Name = "rbTwiceADay";
            this.rbTwiceADay.Size = new System.Drawing.Size(83, 17);
            this.rbTwiceADay.TabIndex = 2;
            this.rbTwiceADay.TabStop = true;
            this.rbTwiceADay.Text = "Twice a day";
            this.rbTwiceADay.UseVisualStyleBackColor = true;
            this.rbTwiceADay.CheckedChanged += new System.EventHandler(this.rbTwiceADay_CheckedChanged);
            // 
            // lConnectionFrequency
            // 
            this.lConnectionFrequency.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lConnectionFrequency.AutoSize = true;
            this.lConnectionFrequency.Location = new System.Drawing.Point(3, 75);
            this.lConnectionFrequency.Name = "lConnectionFrequency";
            this.lConnectionFrequency.Size = new System.Drawing.Size(111, 13);
            this.lConnectionFrequency.TabIndex = 4;
            this.lConnectionFrequency.Text = "Connection frequency";
            // 
            // lInactivityTMO
            // 
            this.lInactivityTMO.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lInactivityTMO.AutoSize = true;
            this.lInactivityTMO.Location = new System.Drawing.Point(3, 101);
            this.lInactivityTMO.Name = "lInactivityTMO";
            this.lInactivityTMO.Size = new System.Drawing.Size(86, 13);
            this.lInactivityTMO.TabIndex = 5;
            this.lInactivityTMO.Text = "Inactivity timeout";
            // 
            // nudConnectionFrequency
            // 
            this.nudConnectionFrequency.Location = new System.Drawing.Point(120, 72);
            this.nudConnectionFrequency.Maximum = new decimal(new int[] {
            2419200,
            0,
            0,
            0});
            this.nudConnectionFrequency.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudConnectionFrequency.Name = "nudConnectionFrequency";
            this.nudConnectionFrequency.Size = new System.Drawing.Size(98, 20);
            this.nudConnectionFrequency.TabIndex = 6;
            this.nudConnectionFrequency.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // nudInactivityTMO
            // 
            this.nudInactivityTMO.Location = new System.Drawing.Point(120, 98);
            this.nudInactivityTMO.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudInactivityTMO.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudInactivityTMO.Name = "nudInactivityTMO";
            this.nudInactivityTMO.Size = new System.Drawing.Size(98, 20);
            this.nudInactivityTMO.TabIndex = 7;
            this.nudInactivityTMO.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // lConnectionFrequncyS
            // 
            this.lConnectionFrequncyS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lConnectionFrequncyS.AutoSize = true;
            this.lConnectionFrequncyS.Location = new System.Drawing.Point(224, 75);
            this.lConnectionFrequncyS.Name = "lConnectionFrequncyS";
            this.lConnectionFrequncyS.Size = new System.Drawing.Size(12, 13);
            this.lConnectionFrequncyS.TabIndex = 8;
            this.lConnectionFrequncyS.Text = "s";
            // 
            // lInactivityTMOS
            // 
            this.lInactivityTMOS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lInactivityTMOS.AutoSize = true;
            this.lInactivityTMOS.Location = new System.Drawing.Point(224, 101);
            this.lInactivityTMOS.Name = "lInactivityTMOS";
            this.lInactivityTMOS.Size = new System.Drawing.Size(12, 13);
            this.lInactivityTMOS.TabIndex = 9;
            this.lInactivityTMOS.Text = "s";
            // 
            // cbEnable
            // 
            this.cbEnable.AutoSize = true;
            this.cbEnable.Enabled = false;
            this.cbEnable.Location = new System.Drawing.Point(3, 3);
            this.cbEnable.Name = "cbEnable";
            this.cbEnable.Size = new System.Drawing.Size(86, 17);
            this.cbEnable.TabIndex = 0;
            this.cbEnable.Text = "Enable DMP";
            this.cbEnable.UseVisualStyleBackColor = true;
            this.cbEnable.CheckedChanged += new System.EventHandler(this.cbEnable_CheckedChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.cbEnable, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbEnableMQTTIoT, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.gbIoTMqtt, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(317, 370);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // cbEnableMQTTIoT
            // 
            this.cbEnableMQTTIoT.AutoSize = true;
            this.cbEnableMQTTIoT.Location = new System.Drawing.Point(3, 172);
            this.cbEnableMQTTIoT.Name = "cbEnableMQTTIoT";
            this.cbEnableMQTTIoT.Size = new System.Drawing.Size(93, 17);
            this.cbEnableMQTTIoT.TabIndex = 0;
            this.cbEnableMQTTIoT.Text = "Enable MQTT";
            this.cbEnableMQTTIoT.UseVisualStyleBackColor = true;
            this.cbEnableMQTTIoT.CheckedChanged += new System.EventHandler(this.cbEnableMQTTIoT_CheckedChanged);
            // 
            // gbIoTMqtt
            // 
            this.gbIoTMqtt.AutoSize = true;
            this.gbIoTMqtt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbIoTMqtt.Controls.Add(this.tableLayoutPanel3);
            this.gbIoTMqtt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbIoTMqtt.Location = new System.Drawing.Point(3, 195);
            this.gbIoTMqtt.Name = "gbIoTMqtt";
            this.gbIoTMqtt.Size = new System.Drawing.Size(311, 172);
            this.gbIoTMqtt.TabIndex = 1;
            this.gbIoTMqtt.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.lbIoTSSL, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.nudIoTPort, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.tbIoTEndpoint, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lbIoTPort, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lbIoTEndpoint, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lbMqttPwd, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.lbMqttUsr, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.lbMQTTClientId, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.tbMQTTClientId, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.tbMQTTUseName, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.tbMqttPassword, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.cbEnableSSL, 1, 2);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 6;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(305, 153);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // lbIoTSSL
            // 
            this.lbIoTSSL.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbIoTSSL.AutoSize = true;
            this.lbIoTSSL.Location = new System.Drawing.Point(3, 57);
            this.lbIoTSSL.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lbIoTSSL.Name = "lbIoTSSL";
            this.lbIoTSSL.Size = new System.Drawing.Size(63, 13);
            this.lbIoTSSL.TabIndex = 19;
            this.lbIoTSSL.Text = "Enable SSL";
            // 
            // nudIoTPort
            // 
            this.nudIoTPort.Location = new System.Drawing.Point(101, 29);
            this.nudIoTPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudIoTPort.Name = "nudIoTPort";
            this.nudIoTPort.Size = new System.Drawing.Size(201, 20);
            this.nudIoTPort.TabIndex = 18;
            this.nudIoTPort.Value = new decimal(new int[] {
            8883,
            0,
            0,
            0});
            // 
            // tbIoTEndpoint
            // 
            this.tbIoTEndpoint.Location = new System.Drawing.Point(101, 3);
            this.tbIoTEndpoint.MaxLength = 100;
            this.tbIoTEndpoint.Name = "tbIoTEndpoint";
            this.tbIoTEndpoint.Size = new System.Drawing.Size(201, 20);
            this.tbIoTEndpoint.TabIndex = 17;
            this.tbIoTEndpoint.TextChanged += new System.EventHandler(this.tbIoTEndpoint_TextChanged);
            // 
            // lbIoTPort
            // 
            this.lbIoTPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbIoTPort.AutoSize = true;
            this.lbIoTPort.Location = new System.Drawing.Point(3, 32);
            this.lbIoTPort.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lbIoTPort.Name = "lbIoTPort";
            this.lbIoTPort.Size = new System.Drawing.Size(45, 13);
            this.lbIoTPort.TabIndex = 16;
            this.lbIoTPort.Text = "IoT Port";
            // 
            // lbIoTEndpoint
            // 
            this.lbIoTEndpoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbIoTEndpoint.AutoSize = true;
            this.lbIoTEndpoint.Location = new System.Drawing.Point(3, 6);
            this.lbIoTEndpoint.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lbIoTEndpoint.Name = "lbIoTEndpoint";
            this.lbIoTEndpoint.Size = new System.Drawing.Size(68, 13);
            this.lbIoTEndpoint.TabIndex = 15;
            this.lbIoTEndpoint.Text = "IoT Endpoint";
            // 
            // lbMqttPwd
            // 
            this.lbMqttPwd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMqttPwd.AutoSize = true;
            this.lbMqttPwd.Location = new System.Drawing.Point(3, 133);
            this.lbMqttPwd.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lbMqttPwd.Name = "lbMqttPwd";
            this.lbMqttPwd.Size = new System.Drawing.Size(87, 13);
            this.lbMqttPwd.TabIndex = 11;
            this.lbMqttPwd.Text = "MQTT Password";
            // 
            // lbMqttUsr
            // 
            this.lbMqttUsr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMqttUsr.AutoSize = true;
            this.lbMqttUsr.Location = new System.Drawing.Point(3, 107);
            this.lbMqttUsr.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lbMqttUsr.Name = "lbMqttUsr";
            this.lbMqttUsr.Size = new System.Drawing.Size(92, 13);
            this.lbMqttUsr.TabIndex = 10;
            this.lbMqttUsr.Text = "MQTT User-name";
            // 
            // lbMQTTClientId
            // 
            this.lbMQTTClientId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMQTTClientId.AutoSize = true;
            this.lbMQTTClientId.Location = new System.Drawing.Point(3, 81);
            this.lbMQTTClientId.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.lbMQTTClientId.Name = "lbMQTTClientId";
            this.lbMQTTClientId.Size = new System.Drawing.Size(81, 13);
            this.lbMQTTClientId.TabIndex = 0;
            this.lbMQTTClientId.Text = "MQTT Client-ID";
            // 
            // tbMQTTClientId
            // 
            this.tbMQTTClientId.Location = new System.Drawing.Point(101, 78);
            this.tbMQTTClientId.MaxLength = 23;
            this.tbMQTTClientId.Name = "tbMQTTClientId";
            this.tbMQTTClientId.Size = new System.Drawing.Size(201, 20);
            this.tbMQTTClientId.TabIndex = 12;
            this.tbMQTTClientId.TextChanged += new System.EventHandler(this.tbMQTTClientId_TextChanged);
            // 
            // tbMQTTUseName
            // 
            this.tbMQTTUseName.Location = new System.Drawing.Point(101, 104);
            this.tbMQTTUseName.MaxLength = 23;
            this.tbMQTTUseName.Name = "tbMQTTUseName";
            this.tbMQTTUseName.Size = new System.Drawing.Size(201, 20);
            this.tbMQTTUseName.TabIndex = 13;
            this.tbMQTTUseName.TextChanged += new System.EventHandler(this.tbMQTTUseName_TextChanged);
            // 
            // tbMqttPassword
            // 
            this.tbMqttPassword.Location = new System.Drawing.Point(101, 130);
            this.tbMqttPassword.MaxLength = 23;
            this.tbMqttPassword.Name = "tbMqttPassword";
            this.tbMqttPassword.Size = new System.Drawing.Size(201, 20);
            this.tbMqttPassword.TabIndex = 14;
            this.tbMqttPassword.TextChanged += new System.EventHandler(this.tbMqttPassword_TextChanged);
            // 
            // cbEnableSSL
            // 
            this.cbEnableSSL.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbEnableSSL.AutoSize = true;
            this.cbEnableSSL.Location = new System.Drawing.Point(101, 56);
            this.cbEnableSSL.Name = "cbEnableSSL";
            this.cbEnableSSL.Size = new System.Drawing.Size(15, 14);
            this.cbEnableSSL.TabIndex = 20;
            this.cbEnableSSL.UseVisualStyleBackColor = true;
            // 
            // DMPsettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(327, 380);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DMPsettings";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DMP Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DMPsettings_FormClosing);
            this.Load += new System.EventHandler(this.DMPsettings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudConnectionFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInactivityTMO)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.gbIoTMqtt.ResumeLayout(false);
            this.gbIoTMqtt.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIoTPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbEnable;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbCustom;
        private System.Windows.Forms.RadioButton rbTwiceADay;
        private System.Windows.Forms.Label lConnectionFrequency;
        private System.Windows.Forms.Label lInactivityTMO;
        private System.Windows.Forms.NumericUpDown nudConnectionFrequency;
        private System.Windows.Forms.NumericUpDown nudInactivityTMO;
        private System.Windows.Forms.Label lConnectionFrequncyS;
        private System.Windows.Forms.Label lInactivityTMOS;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox gbIoTMqtt;
        private System.Windows.Forms.CheckBox cbEnableMQTTIoT;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label lbMQTTClientId;
        private System.Windows.Forms.Label lbMqttUsr;
        private System.Windows.Forms.Label lbMqttPwd;
        private System.Windows.Forms.TextBox tbMQTTClientId;
        private System.Windows.Forms.TextBox tbMQTTUseName;
        private System.Windows.Forms.TextBox tbMqttPassword;
        private System.Windows.Forms.NumericUpDown nudIoTPort;
        private System.Windows.Forms.TextBox tbIoTEndpoint;
        private System.Windows.Forms.Label lbIoTPort;
        private System.Windows.Forms.Label lbIoTEndpoint;
        private System.Windows.Forms.Label lbIoTSSL;
        private System.Windows.Forms.CheckBox cbEnableSSL;
    }
}
