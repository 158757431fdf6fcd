namespace PelmeRa
{
    partial class DoutActivation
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tRollover = new System.Windows.Forms.TableLayoutPanel();
            this.label15 = new System.Windows.Forms.Label();
            this.rbRolloverDeactLevel = new System.Windows.Forms.RadioButton();
            this.rbRolloverDeactTimeout = new System.Windows.Forms.RadioButton();
            this.cbxRolloverOutput = new System.Windows.Forms.ComboBox();
            this.nbRolloverDeactTimeout = new System.Windows.Forms.NumericUpDown();
            this.nbRolloverDebounce = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.cbRollover = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tSpeed = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rbDeactivationSpeed = new System.Windows.Forms.RadioButton();
            this.rbDeactivationTimer = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxOutputChannel = new System.Windows.Forms.ComboBox();
            this.nbSpeedLimit = new System.Windows.Forms.NumericUpDown();
            this.nbActivationSpeed = new System.Windows.Forms.NumericUpDown();
            this.nbDeactivationSpeed = new System.Windows.Forms.NumericUpDown();
            this.nbDeactivationTimeout = new System.Windows.Forms.NumericUpDown();
            this.nbDebounceTimer = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cbSpeed = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tAIN = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cbxAinEdge = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nbAinLimit = new System.Windows.Forms.NumericUpDown();
            this.rbAinDeactVoltage = new System.Windows.Forms.RadioButton();
            this.rbAinDeactTimeout = new System.Windows.Forms.RadioButton();
            this.cbxAinOutput = new System.Windows.Forms.ComboBox();
            this.nbAinDeactTimeout = new System.Windows.Forms.NumericUpDown();
            this.nbAinDebounce = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cbxAinPort = new System.Windows.Forms.ComboBox();
            this.cbAin = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tGSM = new System.Windows.Forms.TableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.lGSMminumumDuration = new System.Windows.Forms.Label();
            this.cbxGSMoutput = new System.Windows.Forms.ComboBox();
            this.nudGSMminDuration = new System.Windows.Forms.NumericUpDown();
            this.nudGSMtimeout = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.cbxActSpeed = new System.Windows.Forms.CheckBox();
            this.nudGSMspeed = new System.Windows.Forms.NumericUpDown();
            this.cbxActTMO = new System.Windows.Forms.CheckBox();
            this.cbxActIgnition = new System.Windows.Forms.CheckBox();
            this.nudGSMactTMO = new System.Windows.Forms.NumericUpDown();
            this.cbGSM = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tDIN = new System.Windows.Forms.TableLayoutPanel();
            this.cbxDinEdge = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.rbDinDeactLevel = new System.Windows.Forms.RadioButton();
            this.rbDinDeactTimeout = new System.Windows.Forms.RadioButton();
            this.cbxDinOutput = new System.Windows.Forms.ComboBox();
            this.nbDinDeactTimeout = new System.Windows.Forms.NumericUpDown();
            this.nbDinDebounce = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cbxDinPort = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbDin = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cbIO = new System.Windows.Forms.CheckBox();
            this.tIO = new System.Windows.Forms.TableLayoutPanel();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cbIOspeed = new System.Windows.Forms.CheckBox();
            this.cbIOactDebounce = new System.Windows.Forms.CheckBox();
            this.cbxIOoutput = new System.Windows.Forms.ComboBox();
            this.cbxIOinput = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.nudIOValue = new System.Windows.Forms.NumericUpDown();
            this.cbxIOValueCondition = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.nudIOspeed = new System.Windows.Forms.NumericUpDown();
            this.cbxIOspeedConditions = new System.Windows.Forms.ComboBox();
            this.nudIOactDebounce = new System.Windows.Forms.NumericUpDown();
            this.lWarningIOinput = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tRollover.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbRolloverDeactTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbRolloverDebounce)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tSpeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbSpeedLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbActivationSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbDeactivationSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbDeactivationTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbDebounceTimer)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tAIN.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbAinLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbAinDeactTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbAinDebounce)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.tGSM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSMminDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSMtimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSMspeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSMactTMO)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tDIN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbDinDeactTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbDinDebounce)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.tIO.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIOValue)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIOspeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIOactDebounce)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.groupBox5, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox4, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox6, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(662, 546);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox5
            // 
            this.groupBox5.AutoSize = true;
            this.groupBox5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox5.Controls.Add(this.tRollover);
            this.groupBox5.Controls.Add(this.cbRollover);
            this.groupBox5.Location = new System.Drawing.Point(3, 372);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(324, 121);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Visible = false;
            // 
            // tRollover
            // 
            this.tRollover.AutoSize = true;
            this.tRollover.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tRollover.ColumnCount = 2;
            this.tRollover.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tRollover.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tRollover.Controls.Add(this.label15, 0, 0);
            this.tRollover.Controls.Add(this.rbRolloverDeactLevel, 0, 1);
            this.tRollover.Controls.Add(this.rbRolloverDeactTimeout, 0, 2);
            this.tRollover.Controls.Add(this.cbxRolloverOutput, 1, 0);
            this.tRollover.Controls.Add(this.nbRolloverDeactTimeout, 1, 2);
            this.tRollover.Controls.Add(this.nbRolloverDebounce, 1, 3);
            this.tRollover.Controls.Add(this.label16, 0, 3);
            this.tRollover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tRollover.Enabled = false;
            this.tRollover.Location = new System.Drawing.Point(3, 16);
            this.tRollover.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.tRollover.Name = "tRollover";
            this.tRollover.RowCount = 4;
            this.tRollover.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tRollover.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tRollover.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tRollover.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tRollover.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tRollover.Size = new System.Drawing.Size(318, 102);
            this.tRollover.TabIndex = 3;
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(19, 7);
            this.label15.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(80, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Output channel";
            // 
            // rbRolloverDeactLevel
            // 
            this.rbRolloverDeactLevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbRolloverDeactLevel.AutoSize = true;
            this.rbRolloverDeactLevel.Checked = true;
            this.tRollover.SetColumnSpan(this.rbRolloverDeactLevel, 2);
            this.rbRolloverDeactLevel.Location = new System.Drawing.Point(3, 30);
            this.rbRolloverDeactLevel.Name = "rbRolloverDeactLevel";
            this.rbRolloverDeactLevel.Size = new System.Drawing.Size(124, 17);
            this.rbRolloverDeactLevel.TabIndex = 2;
            this.rbRolloverDeactLevel.TabStop = true;
            this.rbRolloverDeactLevel.Text = "Deactivation by level";
            this.rbRolloverDeactLevel.UseVisualStyleBackColor = true;
            // 
            // rbRolloverDeactTimeout
            // 
            this.rbRolloverDeactTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbRolloverDeactTimeout.AutoSize = true;
            this.rbRolloverDeactTimeout.Location = new System.Drawing.Point(3, 54);
            this.rbRolloverDeactTimeout.Name = "rbRolloverDeactTimeout";
            this.rbRolloverDeactTimeout.Size = new System.Drawing.Size(133, 17);
            this.rbRolloverDeactTimeout.TabIndex = 3;
            this.rbRolloverDeactTimeout.Text = "Deactivation timeout, s";
            this.rbRolloverDeactTimeout.UseVisualStyleBackColor = true;
            this.rbRolloverDeactTimeout.CheckedChanged += new System.EventHandler(this.rbRolloverDeactTimeout_CheckedChanged);
            // 
            // cbxRolloverOutput
            // 
            this.cbxRolloverOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRolloverOutput.FormattingEnabled = true;
            this.cbxRolloverOutput.Location = new System.Drawing.Point(193, 3);
            this.cbxRolloverOutput.Name = "cbxRolloverOutput";
            this.cbxRolloverOutput.Size = new System.Drawing.Size(121, 21);
            this.cbxRolloverOutput.TabIndex = 5;
            // 
            // nbRolloverDeactTimeout
            // 
            this.nbRolloverDeactTimeout.Enabled = false;
            this.nbRolloverDeactTimeout.Location = new System.Drawing.Point(193, 53);
            this.nbRolloverDeactTimeout.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nbRolloverDeactTimeout.Name = "nbRolloverDeactTimeout";
            this.nbRolloverDeactTimeout.Size = new System.Drawing.Size(120, 20);
            this.nbRolloverDeactTimeout.TabIndex = 9;
            // 
            // nbRolloverDebounce
            // 
            this.nbRolloverDebounce.DecimalPlaces = 1;
            this.nbRolloverDebounce.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nbRolloverDebounce.Location = new System.Drawing.Point(193, 79);
            this.nbRolloverDebounce.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nbRolloverDebounce.Name = "nbRolloverDebounce";
            this.nbRolloverDebounce.Size = new System.Drawing.Size(120, 20);
            this.nbRolloverDebounce.TabIndex = 10;
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(19, 82);
            this.label16.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 13);
            this.label16.TabIndex = 4;
            this.label16.Text = "Debounce timer, s";
            this.label16.Click += new System.EventHandler(this.label16_Click);
            // 
            // cbRollover
            // 
            this.cbRollover.Location = new System.Drawing.Point(6, 0);
            this.cbRollover.Name = "cbRollover";
            this.cbRollover.Size = new System.Drawing.Size(133, 17);
            this.cbRollover.TabIndex = 0;
            this.cbRollover.Text = "Activation by Rollover";
            this.cbRollover.UseVisualStyleBackColor = true;
            this.cbRollover.CheckedChanged += new System.EventHandler(this.cbRollover_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.tSpeed);
            this.groupBox1.Controls.Add(this.cbSpeed);
            this.groupBox1.Location = new System.Drawing.Point(3, 5);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(324, 176);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // tSpeed
            // 
            this.tSpeed.AutoSize = true;
            this.tSpeed.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tSpeed.ColumnCount = 2;
            this.tSpeed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tSpeed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tSpeed.Controls.Add(this.label1, 0, 0);
            this.tSpeed.Controls.Add(this.label2, 0, 1);
            this.tSpeed.Controls.Add(this.rbDeactivationSpeed, 0, 3);
            this.tSpeed.Controls.Add(this.rbDeactivationTimer, 0, 4);
            this.tSpeed.Controls.Add(this.label3, 0, 5);
            this.tSpeed.Controls.Add(this.cbxOutputChannel, 1, 0);
            this.tSpeed.Controls.Add(this.nbSpeedLimit, 1, 1);
            this.tSpeed.Controls.Add(this.nbActivationSpeed, 1, 2);
            this.tSpeed.Controls.Add(this.nbDeactivationSpeed, 1, 3);
            this.tSpeed.Controls.Add(this.nbDeactivationTimeout, 1, 4);
            this.tSpeed.Controls.Add(this.nbDebounceTimer, 1, 5);
            this.tSpeed.Controls.Add(this.label4, 0, 2);
            this.tSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tSpeed.Enabled = false;
            this.tSpeed.Location = new System.Drawing.Point(3, 16);
            this.tSpeed.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.tSpeed.Name = "tSpeed";
            this.tSpeed.RowCount = 6;
            this.tSpeed.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tSpeed.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tSpeed.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tSpeed.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tSpeed.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tSpeed.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tSpeed.Size = new System.Drawing.Size(318, 157);
            this.tSpeed.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Output channel";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 33);
            this.label2.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Speed limit, km/h";
            // 
            // rbDeactivationSpeed
            // 
            this.rbDeactivationSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbDeactivationSpeed.AutoSize = true;
            this.rbDeactivationSpeed.Checked = true;
            this.rbDeactivationSpeed.Location = new System.Drawing.Point(3, 83);
            this.rbDeactivationSpeed.Name = "rbDeactivationSpeed";
            this.rbDeactivationSpeed.Size = new System.Drawing.Size(148, 17);
            this.rbDeactivationSpeed.TabIndex = 2;
            this.rbDeactivationSpeed.TabStop = true;
            this.rbDeactivationSpeed.Text = "Deactivation speed, km/h";
            this.rbDeactivationSpeed.UseVisualStyleBackColor = true;
            this.rbDeactivationSpeed.CheckedChanged += new System.EventHandler(this.rbDeactivationSpeed_CheckedChanged);
            // 
            // rbDeactivationTimer
            // 
            this.rbDeactivationTimer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbDeactivationTimer.AutoSize = true;
            this.rbDeactivationTimer.Location = new System.Drawing.Point(3, 109);
            this.rbDeactivationTimer.Name = "rbDeactivationTimer";
            this.rbDeactivationTimer.Size = new System.Drawing.Size(133, 17);
            this.rbDeactivationTimer.TabIndex = 3;
            this.rbDeactivationTimer.Text = "Deactivation timeout, s";
            this.rbDeactivationTimer.UseVisualStyleBackColor = true;
            this.rbDeactivationTimer.CheckedChanged += new System.EventHandler(this.rbDeactivationTimer_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 137);
            this.label3.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Debounce timer, s";
            // 
            // cbxOutputChannel
            // 
            this.cbxOutputChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOutputChannel.FormattingEnabled = true;
            this.cbxOutputChannel.Location = new System.Drawing.Point(193, 3);
            this.cbxOutputChannel.Name = "cbxOutputChannel";
            this.cbxOutputChannel.Size = new System.Drawing.Size(121, 21);
            this.cbxOutputChannel.TabIndex = 5;
            // 
            // nbSpeedLimit
            // 
            this.nbSpeedLimit.Location = new System.Drawing.Point(193, 30);
            this.nbSpeedLimit.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nbSpeedLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nbSpeedLimit.Name = "nbSpeedLimit";
            this.nbSpeedLimit.Size = new System.Drawing.Size(120, 20);
            this.nbSpeedLimit.TabIndex = 6;
            this.nbSpeedLimit.Value = new decimal(new int[] {
            130,
            0,
            0,
            0});
            this.nbSpeedLimit.ValueChanged += new System.EventHandler(this.nbSpeedLimit_ValueChanged);
            // 
            // nbActivationSpeed
            // 
            this.nbActivationSpeed.Location = new System.Drawing.Point(193, 56);
            this.nbActivationSpeed.Maximum = new decimal(new int[] {
            130,
            0,
            0,
            0});
            this.nbActivationSpeed.Name = "nbActivationSpeed";
            this.nbActivationSpeed.Size = new System.Drawing.Size(120, 20);
            this.nbActivationSpeed.TabIndex = 7;
            this.nbActivationSpeed.ValueChanged += new System.EventHandler(this.nbActivationSpeed_ValueChanged);
            // 
            // nbDeactivationSpeed
            // 
            this.nbDeactivationSpeed.Location = new System.Drawing.Point(193, 82);
            this.nbDeactivationSpeed.Maximum = new decimal(new int[] {
            130,
            0,
            0,
            0});
            this.nbDeactivationSpeed.Name = "nbDeactivationSpeed";
            this.nbDeactivationSpeed.Size = new System.Drawing.Size(120, 20);
            this.nbDeactivationSpeed.TabIndex = 8;
            // 
            // nbDeactivationTimeout
            // 
            this.nbDeactivationTimeout.Enabled = false;
            this.nbDeactivationTimeout.Location = new System.Drawing.Point(193, 108);
            this.nbDeactivationTimeout.Maximum = new decimal(new int[] {
            80000,
            0,
            0,
            0});
            this.nbDeactivationTimeout.Name = "nbDeactivationTimeout";
            this.nbDeactivationTimeout.Size = new System.Drawing.Size(120, 20);
            this.nbDeactivationTimeout.TabIndex = 9;
            // 
            // nbDebounceTimer
            // 
            this.nbDebounceTimer.DecimalPlaces = 1;
            this.nbDebounceTimer.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nbDebounceTimer.Location = new System.Drawing.Point(193, 134);
            this.nbDebounceTimer.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nbDebounceTimer.Name = "nbDebounceTimer";
            this.nbDebounceTimer.Size = new System.Drawing.Size(120, 20);
            this.nbDebounceTimer.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 59);
            this.label4.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Activation speed, km/h";
            // 
            // cbSpeed
            // 
            this.cbSpeed.AutoSize = true;
            this.cbSpeed.Location = new System.Drawing.Point(6, 0);
            this.cbSpeed.Name = "cbSpeed";
            this.cbSpeed.Size = new System.Drawing.Size(119, 17);
            this.cbSpeed.TabIndex = 0;
            this.cbSpeed.Text = "Activation by speed";
            this.cbSpeed.UseVisualStyleBackColor = true;
            this.cbSpeed.CheckedChanged += new System.EventHandler(this.cbSpeed_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox2.Controls.Add(this.tAIN);
            this.groupBox2.Controls.Add(this.cbAin);
            this.groupBox2.Location = new System.Drawing.Point(333, 5);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(324, 175);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // tAIN
            // 
            this.tAIN.AutoSize = true;
            this.tAIN.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tAIN.ColumnCount = 2;
            this.tAIN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tAIN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tAIN.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tAIN.Controls.Add(this.label5, 0, 0);
            this.tAIN.Controls.Add(this.nbAinLimit, 1, 1);
            this.tAIN.Controls.Add(this.rbAinDeactVoltage, 0, 3);
            this.tAIN.Controls.Add(this.rbAinDeactTimeout, 0, 4);
            this.tAIN.Controls.Add(this.cbxAinOutput, 1, 0);
            this.tAIN.Controls.Add(this.nbAinDeactTimeout, 1, 4);
            this.tAIN.Controls.Add(this.nbAinDebounce, 1, 5);
            this.tAIN.Controls.Add(this.label7, 0, 5);
            this.tAIN.Controls.Add(this.label8, 0, 2);
            this.tAIN.Controls.Add(this.cbxAinPort, 1, 2);
            this.tAIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tAIN.Enabled = false;
            this.tAIN.Location = new System.Drawing.Point(3, 16);
            this.tAIN.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.tAIN.Name = "tAIN";
            this.tAIN.RowCount = 6;
            this.tAIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tAIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tAIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tAIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tAIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tAIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tAIN.Size = new System.Drawing.Size(318, 156);
            this.tAIN.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.cbxAinEdge, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 27);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(190, 27);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // cbxAinEdge
            // 
            this.cbxAinEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAinEdge.FormattingEnabled = true;
            this.cbxAinEdge.Items.AddRange(new object[] {
            ">",
            "<"});
            this.cbxAinEdge.Location = new System.Drawing.Point(149, 3);
            this.cbxAinEdge.Name = "cbxAinEdge";
            this.cbxAinEdge.Size = new System.Drawing.Size(38, 21);
            this.cbxAinEdge.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 7);
            this.label6.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Voltage limit, V";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 7);
            this.label5.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Output channel";
            // 
            // nbAinLimit
            // 
            this.nbAinLimit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nbAinLimit.DecimalPlaces = 3;
            this.nbAinLimit.Increment = new decimal(new int[] {
            5,
            0,
            0,
            196608});
            this.nbAinLimit.Location = new System.Drawing.Point(193, 30);
            this.nbAinLimit.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.nbAinLimit.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nbAinLimit.Name = "nbAinLimit";
            this.nbAinLimit.Size = new System.Drawing.Size(120, 20);
            this.nbAinLimit.TabIndex = 6;
            this.nbAinLimit.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // rbAinDeactVoltage
            // 
            this.rbAinDeactVoltage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbAinDeactVoltage.AutoSize = true;
            this.rbAinDeactVoltage.Checked = true;
            this.tAIN.SetColumnSpan(this.rbAinDeactVoltage, 2);
            this.rbAinDeactVoltage.Location = new System.Drawing.Point(3, 84);
            this.rbAinDeactVoltage.Name = "rbAinDeactVoltage";
            this.rbAinDeactVoltage.Size = new System.Drawing.Size(137, 17);
            this.rbAinDeactVoltage.TabIndex = 2;
            this.rbAinDeactVoltage.TabStop = true;
            this.rbAinDeactVoltage.Text = "Deactivation by voltage";
            this.rbAinDeactVoltage.UseVisualStyleBackColor = true;
            // 
            // rbAinDeactTimeout
            // 
            this.rbAinDeactTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbAinDeactTimeout.AutoSize = true;
            this.rbAinDeactTimeout.Location = new System.Drawing.Point(3, 108);
            this.rbAinDeactTimeout.Name = "rbAinDeactTimeout";
            this.rbAinDeactTimeout.Size = new System.Drawing.Size(133, 17);
            this.rbAinDeactTimeout.TabIndex = 3;
            this.rbAinDeactTimeout.Text = "Deactivation timeout, s";
            this.rbAinDeactTimeout.UseVisualStyleBackColor = true;
            this.rbAinDeactTimeout.CheckedChanged += new System.EventHandler(this.rbAinDeactTimeout_CheckedChanged);
            // 
            // cbxAinOutput
            // 
            this.cbxAinOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAinOutput.FormattingEnabled = true;
            this.cbxAinOutput.Location = new System.Drawing.Point(193, 3);
            this.cbxAinOutput.Name = "cbxAinOutput";
            this.cbxAinOutput.Size = new System.Drawing.Size(121, 21);
            this.cbxAinOutput.TabIndex = 5;
            // 
            // nbAinDeactTimeout
            // 
            this.nbAinDeactTimeout.Enabled = false;
            this.nbAinDeactTimeout.Location = new System.Drawing.Point(193, 107);
            this.nbAinDeactTimeout.Maximum = new decimal(new int[] {
            80000,
            0,
            0,
            0});
            this.nbAinDeactTimeout.Name = "nbAinDeactTimeout";
            this.nbAinDeactTimeout.Size = new System.Drawing.Size(120, 20);
            this.nbAinDeactTimeout.TabIndex = 9;
            // 
            // nbAinDebounce
            // 
            this.nbAinDebounce.DecimalPlaces = 1;
            this.nbAinDebounce.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nbAinDebounce.Location = new System.Drawing.Point(193, 133);
            this.nbAinDebounce.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nbAinDebounce.Name = "nbAinDebounce";
            this.nbAinDebounce.Size = new System.Drawing.Size(120, 20);
            this.nbAinDebounce.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 136);
            this.label7.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Debounce timer, s";
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 61);
            this.label8.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "Input";
            // 
            // cbxAinPort
            // 
            this.cbxAinPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAinPort.FormattingEnabled = true;
            this.cbxAinPort.Items.AddRange(new object[] {
            "AIN1",
            "AIN2"});
            this.cbxAinPort.Location = new System.Drawing.Point(193, 57);
            this.cbxAinPort.Name = "cbxAinPort";
            this.cbxAinPort.Size = new System.Drawing.Size(121, 21);
            this.cbxAinPort.TabIndex = 12;
            // 
            // cbAin
            // 
            this.cbAin.AutoSize = true;
            this.cbAin.Location = new System.Drawing.Point(6, 0);
            this.cbAin.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.cbAin.Name = "cbAin";
            this.cbAin.Size = new System.Drawing.Size(108, 17);
            this.cbAin.TabIndex = 0;
            this.cbAin.Text = "Activation by AIN";
            this.cbAin.UseVisualStyleBackColor = true;
            this.cbAin.CheckedChanged += new System.EventHandler(this.cbAin_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.AutoSize = true;
            this.groupBox4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox4.Controls.Add(this.tGSM);
            this.groupBox4.Controls.Add(this.cbGSM);
            this.groupBox4.Location = new System.Drawing.Point(333, 189);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(324, 173);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            // 
            // tGSM
            // 
            this.tGSM.AutoSize = true;
            this.tGSM.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tGSM.ColumnCount = 2;
            this.tGSM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tGSM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tGSM.Controls.Add(this.label13, 0, 0);
            this.tGSM.Controls.Add(this.lGSMminumumDuration, 0, 1);
            this.tGSM.Controls.Add(this.cbxGSMoutput, 1, 0);
            this.tGSM.Controls.Add(this.nudGSMminDuration, 1, 1);
            this.tGSM.Controls.Add(this.nudGSMtimeout, 1, 5);
            this.tGSM.Controls.Add(this.label14, 0, 5);
            this.tGSM.Controls.Add(this.cbxActSpeed, 0, 2);
            this.tGSM.Controls.Add(this.nudGSMspeed, 1, 2);
            this.tGSM.Controls.Add(this.cbxActTMO, 0, 3);
            this.tGSM.Controls.Add(this.cbxActIgnition, 0, 4);
            this.tGSM.Controls.Add(this.nudGSMactTMO, 1, 3);
            this.tGSM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tGSM.Enabled = false;
            this.tGSM.Location = new System.Drawing.Point(3, 16);
            this.tGSM.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.tGSM.Name = "tGSM";
            this.tGSM.RowCount = 6;
            this.tGSM.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tGSM.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tGSM.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tGSM.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tGSM.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tGSM.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tGSM.Size = new System.Drawing.Size(318, 154);
            this.tGSM.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(19, 7);
            this.label13.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Output channel";
            // 
            // lGSMminumumDuration
            // 
            this.lGSMminumumDuration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lGSMminumumDuration.AutoSize = true;
            this.lGSMminumumDuration.Location = new System.Drawing.Point(19, 33);
            this.lGSMminumumDuration.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.lGSMminumumDuration.Name = "lGSMminumumDuration";
            this.lGSMminumumDuration.Size = new System.Drawing.Size(79, 13);
            this.lGSMminumumDuration.TabIndex = 1;
            this.lGSMminumumDuration.Text = "Min. duration, s";
            // 
            // cbxGSMoutput
            // 
            this.cbxGSMoutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGSMoutput.FormattingEnabled = true;
            this.cbxGSMoutput.Location = new System.Drawing.Point(193, 3);
            this.cbxGSMoutput.Name = "cbxGSMoutput";
            this.cbxGSMoutput.Size = new System.Drawing.Size(121, 21);
            this.cbxGSMoutput.TabIndex = 5;
            // 
            // nudGSMminDuration
            // 
            this.nudGSMminDuration.Location = new System.Drawing.Point(193, 30);
            this.nudGSMminDuration.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.nudGSMminDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudGSMminDuration.Name = "nudGSMminDuration";
            this.nudGSMminDuration.Size = new System.Drawing.Size(120, 20);
            this.nudGSMminDuration.TabIndex = 6;
            this.nudGSMminDuration.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // nudGSMtimeout
            // 
            this.nudGSMtimeout.Location = new System.Drawing.Point(193, 131);
            this.nudGSMtimeout.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudGSMtimeout.Name = "nudGSMtimeout";
            this.nudGSMtimeout.Size = new System.Drawing.Size(120, 20);
            this.nudGSMtimeout.TabIndex = 10;
            this.nudGSMtimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(19, 134);
            this.label14.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(115, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "Deactivation timeout, s";
            // 
            // cbxActSpeed
            // 
            this.cbxActSpeed.AutoSize = true;
            this.cbxActSpeed.Location = new System.Drawing.Point(3, 56);
            this.cbxActSpeed.Name = "cbxActSpeed";
            this.cbxActSpeed.Size = new System.Drawing.Size(136, 17);
            this.cbxActSpeed.TabIndex = 15;
            this.cbxActSpeed.Text = "Activation speed, km/h";
            this.cbxActSpeed.UseVisualStyleBackColor = true;
            this.cbxActSpeed.CheckedChanged += new System.EventHandler(this.cbxActSpeed_CheckedChanged);
            // 
            // nudGSMspeed
            // 
            this.nudGSMspeed.Enabled = false;
            this.nudGSMspeed.Location = new System.Drawing.Point(193, 56);
            this.nudGSMspeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudGSMspeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudGSMspeed.Name = "nudGSMspeed";
            this.nudGSMspeed.Size = new System.Drawing.Size(120, 20);
            this.nudGSMspeed.TabIndex = 9;
            this.nudGSMspeed.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cbxActTMO
            // 
            this.cbxActTMO.AutoSize = true;
            this.cbxActTMO.Location = new System.Drawing.Point(3, 82);
            this.cbxActTMO.Name = "cbxActTMO";
            this.cbxActTMO.Size = new System.Drawing.Size(121, 17);
            this.cbxActTMO.TabIndex = 13;
            this.cbxActTMO.Text = "Activation timeout, s";
            this.cbxActTMO.UseVisualStyleBackColor = true;
            this.cbxActTMO.CheckedChanged += new System.EventHandler(this.cbxActTMO_CheckedChanged);
            // 
            // cbxActIgnition
            // 
            this.cbxActIgnition.AutoSize = true;
            this.cbxActIgnition.Location = new System.Drawing.Point(3, 108);
            this.cbxActIgnition.Name = "cbxActIgnition";
            this.cbxActIgnition.Size = new System.Drawing.Size(123, 17);
            this.cbxActIgnition.TabIndex = 14;
            this.cbxActIgnition.Text = "Activation by ignition";
            this.cbxActIgnition.UseVisualStyleBackColor = true;
            // 
            // nudGSMactTMO
            // 
            this.nudGSMactTMO.Enabled = false;
            this.nudGSMactTMO.Location = new System.Drawing.Point(193, 82);
            this.nudGSMactTMO.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudGSMactTMO.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudGSMactTMO.Name = "nudGSMactTMO";
            this.nudGSMactTMO.Size = new System.Drawing.Size(120, 20);
            this.nudGSMactTMO.TabIndex = 8;
            this.nudGSMactTMO.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            // 
            // cbGSM
            // 
            this.cbGSM.AutoSize = true;
            this.cbGSM.Location = new System.Drawing.Point(6, 0);
            this.cbGSM.Name = "cbGSM";
            this.cbGSM.Size = new System.Drawing.Size(155, 17);
            this.cbGSM.TabIndex = 0;
            this.cbGSM.Text = "Activation by GSM jamming";
            this.cbGSM.UseVisualStyleBackColor = true;
            this.cbGSM.CheckedChanged += new System.EventHandler(this.cbGSM_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.AutoSize = true;
            this.groupBox3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox3.Controls.Add(this.tDIN);
            this.groupBox3.Controls.Add(this.cbDin);
            this.groupBox3.Location = new System.Drawing.Point(3, 189);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(324, 175);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // tDIN
            // 
            this.tDIN.AutoSize = true;
            this.tDIN.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tDIN.ColumnCount = 2;
            this.tDIN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tDIN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tDIN.Controls.Add(this.cbxDinEdge, 1, 1);
            this.tDIN.Controls.Add(this.label10, 0, 0);
            this.tDIN.Controls.Add(this.rbDinDeactLevel, 0, 3);
            this.tDIN.Controls.Add(this.rbDinDeactTimeout, 0, 4);
            this.tDIN.Controls.Add(this.cbxDinOutput, 1, 0);
            this.tDIN.Controls.Add(this.nbDinDeactTimeout, 1, 4);
            this.tDIN.Controls.Add(this.nbDinDebounce, 1, 5);
            this.tDIN.Controls.Add(this.label11, 0, 5);
            this.tDIN.Controls.Add(this.label12, 0, 2);
            this.tDIN.Controls.Add(this.cbxDinPort, 1, 2);
            this.tDIN.Controls.Add(this.label9, 0, 1);
            this.tDIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tDIN.Enabled = false;
            this.tDIN.Location = new System.Drawing.Point(3, 16);
            this.tDIN.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.tDIN.Name = "tDIN";
            this.tDIN.RowCount = 6;
            this.tDIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tDIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tDIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tDIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tDIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tDIN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tDIN.Size = new System.Drawing.Size(318, 156);
            this.tDIN.TabIndex = 3;
            // 
            // cbxDinEdge
            // 
            this.cbxDinEdge.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbxDinEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDinEdge.FormattingEnabled = true;
            this.cbxDinEdge.Items.AddRange(new object[] {
            "High",
            "Low"});
            this.cbxDinEdge.Location = new System.Drawing.Point(193, 30);
            this.cbxDinEdge.Name = "cbxDinEdge";
            this.cbxDinEdge.Size = new System.Drawing.Size(121, 21);
            this.cbxDinEdge.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(19, 7);
            this.label10.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Output channel";
            // 
            // rbDinDeactLevel
            // 
            this.rbDinDeactLevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbDinDeactLevel.AutoSize = true;
            this.rbDinDeactLevel.Checked = true;
            this.tDIN.SetColumnSpan(this.rbDinDeactLevel, 2);
            this.rbDinDeactLevel.Location = new System.Drawing.Point(3, 84);
            this.rbDinDeactLevel.Name = "rbDinDeactLevel";
            this.rbDinDeactLevel.Size = new System.Drawing.Size(124, 17);
            this.rbDinDeactLevel.TabIndex = 2;
            this.rbDinDeactLevel.TabStop = true;
            this.rbDinDeactLevel.Text = "Deactivation by level";
            this.rbDinDeactLevel.UseVisualStyleBackColor = true;
            // 
            // rbDinDeactTimeout
            // 
            this.rbDinDeactTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbDinDeactTimeout.AutoSize = true;
            this.rbDinDeactTimeout.Location = new System.Drawing.Point(3, 108);
            this.rbDinDeactTimeout.Name = "rbDinDeactTimeout";
            this.rbDinDeactTimeout.Size = new System.Drawing.Size(133, 17);
            this.rbDinDeactTimeout.TabIndex = 3;
            this.rbDinDeactTimeout.Text = "Deactivation timeout, s";
            this.rbDinDeactTimeout.UseVisualStyleBackColor = true;
            this.rbDinDeactTimeout.CheckedChanged += new System.EventHandler(this.rbDinDeactTimeout_CheckedChanged);
            // 
            // cbxDinOutput
            // 
            this.cbxDinOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDinOutput.FormattingEnabled = true;
            this.cbxDinOutput.Location = new System.Drawing.Point(193, 3);
            this.cbxDinOutput.Name = "cbxDinOutput";
            this.cbxDinOutput.Size = new System.Drawing.Size(121, 21);
            this.cbxDinOutput.TabIndex = 5;
            // 
            // nbDinDeactTimeout
            // 
            this.nbDinDeactTimeout.Enabled = false;
            this.nbDinDeactTimeout.Location = new System.Drawing.Point(193, 107);
            this.nbDinDeactTimeout.Maximum = new decimal(new int[] {
            80000,
            0,
            0,
            0});
            this.nbDinDeactTimeout.Name = "nbDinDeactTimeout";
            this.nbDinDeactTimeout.Size = new System.Drawing.Size(120, 20);
            this.nbDinDeactTimeout.TabIndex = 9;
            // 
            // nbDinDebounce
            // 
            this.nbDinDebounce.DecimalPlaces = 1;
            this.nbDinDebounce.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nbDinDebounce.Location = new System.Drawing.Point(193, 133);
            this.nbDinDebounce.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nbDinDebounce.Name = "nbDinDebounce";
            this.nbDinDebounce.Size = new System.Drawing.Size(120, 20);
            this.nbDinDebounce.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(19, 136);
            this.label11.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(93, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Debounce timer, s";
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(19, 61);
            this.label12.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(31, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "Input";
            // 
            // cbxDinPort
            // 
            this.cbxDinPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDinPort.FormattingEnabled = true;
            this.cbxDinPort.Items.AddRange(new object[] {
            "DIN1",
            "DIN2",
            "DIN3",
            "DIN4",
            "DIN5",
            "DIN6"});
            this.cbxDinPort.Location = new System.Drawing.Point(193, 57);
            this.cbxDinPort.Name = "cbxDinPort";
            this.cbxDinPort.Size = new System.Drawing.Size(121, 21);
            this.cbxDinPort.TabIndex = 12;
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 34);
            this.label9.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(51, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "DIN level";
            // 
            // cbDin
            // 
            this.cbDin.Location = new System.Drawing.Point(6, 0);
            this.cbDin.Name = "cbDin";
            this.cbDin.Size = new System.Drawing.Size(109, 17);
            this.cbDin.TabIndex = 0;
            this.cbDin.Text = "Activation by DIN";
            this.cbDin.UseVisualStyleBackColor = true;
            this.cbDin.CheckedChanged += new System.EventHandler(this.cbDin_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.AutoSize = true;
            this.groupBox6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox6.Controls.Add(this.cbIO);
            this.groupBox6.Controls.Add(this.tIO);
            this.groupBox6.Location = new System.Drawing.Point(333, 372);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(326, 171);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            // 
            // cbIO
            // 
            this.cbIO.AutoSize = true;
            this.cbIO.Location = new System.Drawing.Point(6, 0);
            this.cbIO.Name = "cbIO";
            this.cbIO.Size = new System.Drawing.Size(106, 17);
            this.cbIO.TabIndex = 1;
            this.cbIO.Text = "Activation by I/O";
            this.cbIO.UseVisualStyleBackColor = true;
            this.cbIO.CheckedChanged += new System.EventHandler(this.cbIO_CheckedChanged);
            // 
            // tIO
            // 
            this.tIO.AutoSize = true;
            this.tIO.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tIO.ColumnCount = 2;
            this.tIO.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tIO.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tIO.Controls.Add(this.label17, 0, 0);
            this.tIO.Controls.Add(this.label18, 0, 1);
            this.tIO.Controls.Add(this.label19, 0, 2);
            this.tIO.Controls.Add(this.cbIOspeed, 0, 3);
            this.tIO.Controls.Add(this.cbIOactDebounce, 0, 4);
            this.tIO.Controls.Add(this.cbxIOoutput, 1, 0);
            this.tIO.Controls.Add(this.cbxIOinput, 1, 1);
            this.tIO.Controls.Add(this.tableLayoutPanel3, 1, 2);
            this.tIO.Controls.Add(this.tableLayoutPanel4, 1, 3);
            this.tIO.Controls.Add(this.nudIOactDebounce, 1, 4);
            this.tIO.Controls.Add(this.lWarningIOinput, 0, 5);
            this.tIO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tIO.Enabled = false;
            this.tIO.Location = new System.Drawing.Point(3, 16);
            this.tIO.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.tIO.Name = "tIO";
            this.tIO.RowCount = 6;
            this.tIO.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tIO.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tIO.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tIO.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tIO.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tIO.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tIO.Size = new System.Drawing.Size(320, 152);
            this.tIO.TabIndex = 0;
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(19, 7);
            this.label17.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(80, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Output channel";
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(19, 34);
            this.label18.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(31, 13);
            this.label18.TabIndex = 1;
            this.label18.Text = "Input";
            // 
            // label19
            // 
            this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(19, 60);
            this.label19.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(34, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "Value";
            // 
            // cbIOspeed
            // 
            this.cbIOspeed.AutoSize = true;
            this.cbIOspeed.Location = new System.Drawing.Point(3, 83);
            this.cbIOspeed.Name = "cbIOspeed";
            this.cbIOspeed.Size = new System.Drawing.Size(88, 17);
            this.cbIOspeed.TabIndex = 3;
            this.cbIOspeed.Text = "Speed, km/h";
            this.cbIOspeed.UseVisualStyleBackColor = true;
            this.cbIOspeed.CheckedChanged += new System.EventHandler(this.cbIOspeed_CheckedChanged);
            // 
            // cbIOactDebounce
            // 
            this.cbIOactDebounce.AutoSize = true;
            this.cbIOactDebounce.Location = new System.Drawing.Point(3, 109);
            this.cbIOactDebounce.Name = "cbIOactDebounce";
            this.cbIOactDebounce.Size = new System.Drawing.Size(135, 17);
            this.cbIOactDebounce.TabIndex = 4;
            this.cbIOactDebounce.Text = "Activation debounce, s";
            this.cbIOactDebounce.UseVisualStyleBackColor = true;
            this.cbIOactDebounce.CheckedChanged += new System.EventHandler(this.cbIOactDebounce_CheckedChanged);
            // 
            // cbxIOoutput
            // 
            this.cbxIOoutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxIOoutput.FormattingEnabled = true;
            this.cbxIOoutput.Location = new System.Drawing.Point(195, 3);
            this.cbxIOoutput.Name = "cbxIOoutput";
            this.cbxIOoutput.Size = new System.Drawing.Size(121, 21);
            this.cbxIOoutput.TabIndex = 5;
            // 
            // cbxIOinput
            // 
            this.cbxIOinput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxIOinput.FormattingEnabled = true;
            this.cbxIOinput.Items.AddRange(new object[] {
            "DIN1",
            "DIN2",
            "DIN3",
            "CAN Driver Seat belt state"});
            this.cbxIOinput.Location = new System.Drawing.Point(195, 30);
            this.cbxIOinput.Name = "cbxIOinput";
            this.cbxIOinput.Size = new System.Drawing.Size(121, 21);
            this.cbxIOinput.TabIndex = 6;
            this.cbxIOinput.SelectedIndexChanged += new System.EventHandler(this.cbxIOinput_SelectedIndexChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel3.Controls.Add(this.nudIOValue, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbxIOValueCondition, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(192, 54);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(128, 26);
            this.tableLayoutPanel3.TabIndex = 7;
            // 
            // nudIOValue
            // 
            this.nudIOValue.Location = new System.Drawing.Point(47, 3);
            this.nudIOValue.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nudIOValue.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.nudIOValue.Name = "nudIOValue";
            this.nudIOValue.Size = new System.Drawing.Size(78, 20);
            this.nudIOValue.TabIndex = 0;
            // 
            // cbxIOValueCondition
            // 
            this.cbxIOValueCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxIOValueCondition.FormattingEnabled = true;
            this.cbxIOValueCondition.Items.AddRange(new object[] {
            "=",
            ">",
            "<"});
            this.cbxIOValueCondition.Location = new System.Drawing.Point(3, 3);
            this.cbxIOValueCondition.Name = "cbxIOValueCondition";
            this.cbxIOValueCondition.Size = new System.Drawing.Size(38, 21);
            this.cbxIOValueCondition.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel4.Controls.Add(this.nudIOspeed, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.cbxIOspeedConditions, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(192, 80);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(128, 26);
            this.tableLayoutPanel4.TabIndex = 8;
            // 
            // nudIOspeed
            // 
            this.nudIOspeed.Location = new System.Drawing.Point(47, 3);
            this.nudIOspeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.nudIOspeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudIOspeed.Name = "nudIOspeed";
            this.nudIOspeed.Size = new System.Drawing.Size(78, 20);
            this.nudIOspeed.TabIndex = 3;
            this.nudIOspeed.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cbxIOspeedConditions
            // 
            this.cbxIOspeedConditions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxIOspeedConditions.FormattingEnabled = true;
            this.cbxIOspeedConditions.Items.AddRange(new object[] {
            ">",
            "<"});
            this.cbxIOspeedConditions.Location = new System.Drawing.Point(3, 3);
            this.cbxIOspeedConditions.Name = "cbxIOspeedConditions";
            this.cbxIOspeedConditions.Size = new System.Drawing.Size(38, 21);
            this.cbxIOspeedConditions.TabIndex = 2;
            // 
            // nudIOactDebounce
            // 
            this.nudIOactDebounce.DecimalPlaces = 1;
            this.nudIOactDebounce.Location = new System.Drawing.Point(195, 109);
            this.nudIOactDebounce.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.nudIOactDebounce.Name = "nudIOactDebounce";
            this.nudIOactDebounce.Size = new System.Drawing.Size(120, 20);
            this.nudIOactDebounce.TabIndex = 9;
            // 
            // lWarningIOinput
            // 
            this.lWarningIOinput.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lWarningIOinput.AutoSize = true;
            this.tIO.SetColumnSpan(this.lWarningIOinput, 2);
            this.lWarningIOinput.ForeColor = System.Drawing.Color.Red;
            this.lWarningIOinput.Location = new System.Drawing.Point(19, 135);
            this.lWarningIOinput.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.lWarningIOinput.Name = "lWarningIOinput";
            this.lWarningIOinput.Size = new System.Drawing.Size(10, 13);
            this.lWarningIOinput.TabIndex = 10;
            this.lWarningIOinput.Text = "-";
            this.lWarningIOinput.Visible = false;
            // 
            // DoutActivation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(667, 553);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DoutActivation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DOUT activation under conditions";
            this.Load += new System.EventHandler(this.DoutActivation_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tRollover.ResumeLayout(false);
            this.tRollover.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbRolloverDeactTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbRolloverDebounce)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tSpeed.ResumeLayout(false);
            this.tSpeed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbSpeedLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbActivationSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbDeactivationSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbDeactivationTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbDebounceTimer)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tAIN.ResumeLayout(false);
            this.tAIN.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbAinLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbAinDeactTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbAinDebounce)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tGSM.ResumeLayout(false);
            this.tGSM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSMminDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSMtimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSMspeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGSMactTMO)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tDIN.ResumeLayout(false);
            this.tDIN.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbDinDeactTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nbDinDebounce)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tIO.ResumeLayout(false);
            this.tIO.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudIOValue)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudIOspeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIOactDebounce)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbSpeed;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbAin;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox cbDin;
        private System.Windows.Forms.TableLayoutPanel tSpeed;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbDeactivationSpeed;
        private System.Windows.Forms.RadioButton rbDeactivationTimer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxOutputChannel;
        private System.Windows.Forms.NumericUpDown nbSpeedLimit;
        private System.Windows.Forms.NumericUpDown nbActivationSpeed;
        private System.Windows.Forms.NumericUpDown nbDeactivationSpeed;
        private System.Windows.Forms.NumericUpDown nbDeactivationTimeout;
        private System.Windows.Forms.NumericUpDown nbDebounceTimer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tAIN;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton rbAinDeactVoltage;
        private System.Windows.Forms.RadioButton rbAinDeactTimeout;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbxAinOutput;
        private System.Windows.Forms.NumericUpDown nbAinLimit;
        private System.Windows.Forms.NumericUpDown nbAinDeactTimeout;
        private System.Windows.Forms.NumericUpDown nbAinDebounce;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ComboBox cbxAinEdge;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbxAinPort;
        private System.Windows.Forms.TableLayoutPanel tDIN;
        private System.Windows.Forms.ComboBox cbxDinEdge;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton rbDinDeactLevel;
        private System.Windows.Forms.RadioButton rbDinDeactTimeout;
        private System.Windows.Forms.ComboBox cbxDinOutput;
        private System.Windows.Forms.NumericUpDown nbDinDeactTimeout;
        private System.Windows.Forms.NumericUpDown nbDinDebounce;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbxDinPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TableLayoutPanel tGSM;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lGSMminumumDuration;
        private System.Windows.Forms.ComboBox cbxGSMoutput;
        private System.Windows.Forms.NumericUpDown nudGSMminDuration;
        private System.Windows.Forms.NumericUpDown nudGSMactTMO;
        private System.Windows.Forms.NumericUpDown nudGSMspeed;
        private System.Windows.Forms.NumericUpDown nudGSMtimeout;
        private System.Windows.Forms.CheckBox cbGSM;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox cbxActIgnition;
        private System.Windows.Forms.CheckBox cbxActSpeed;
        private System.Windows.Forms.CheckBox cbxActTMO;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TableLayoutPanel tRollover;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton rbRolloverDeactLevel;
        private System.Windows.Forms.RadioButton rbRolloverDeactTimeout;
        private System.Windows.Forms.ComboBox cbxRolloverOutput;
        private System.Windows.Forms.NumericUpDown nbRolloverDeactTimeout;
        private System.Windows.Forms.NumericUpDown nbRolloverDebounce;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox cbRollover;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox cbIO;
        private System.Windows.Forms.TableLayoutPanel tIO;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox cbIOspeed;
        private System.Windows.Forms.CheckBox cbIOactDebounce;
        private System.Windows.Forms.ComboBox cbxIOoutput;
        private System.Windows.Forms.ComboBox cbxIOinput;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.NumericUpDown nudIOValue;
        private System.Windows.Forms.ComboBox cbxIOValueCondition;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.NumericUpDown nudIOspeed;
        private System.Windows.Forms.ComboBox cbxIOspeedConditions;
        private System.Windows.Forms.NumericUpDown nudIOactDebounce;
        private System.Windows.Forms.Label lWarningIOinput;
    }
}
