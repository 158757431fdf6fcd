/*
 * Edits the custom ignition settings of the device profile in a fixed-size dialog. The constructor
 * takes the sleep mode. The Load handler reads bit flags and threshold values from the shared
 * profile memory at fixed offsets and uses them to set the checkboxes and number fields. It also
 * hides controls the hardware lacks and limits sources in custom sleep. While the user edits, the
 * checkbox handlers enable the matching number field and recompute which sleep modes the chosen
 * sources rule out. Closing writes everything back into the same profile memory, in the same bit
 * layout, and can refuse the close on some hardware.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GALRALIN
{
	public partial class CustomIgnition : System.Windows.Forms.Form
	{
        /// <summary>
        /// Grid of the source rows: OBD pin in row 0, DIN1 to DIN6 in rows 1 to 6, movement in 7,
        /// thresholds with their units in 8 to 11, CAN options in 12 to 14, and the two red
        /// warnings in 15 and 16.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox checkBox_DIN1;
        private System.Windows.Forms.CheckBox checkBox_DIN2;
        private System.Windows.Forms.CheckBox checkBox_DIN3;
        private System.Windows.Forms.CheckBox checkBox_DIN4;
        private System.Windows.Forms.CheckBox checkBox_MovSens;
        private System.Windows.Forms.CheckBox checkBox_PowerSupply;
        private System.Windows.Forms.CheckBox checkBox_GPSSpeed;
        private System.Windows.Forms.CheckBox checkBox_RPM;
        private System.Windows.Forms.CheckBox checkBox_WheelSpeed;
        private System.Windows.Forms.NumericUpDown numericUpDown_PowerSupply;
        private System.Windows.Forms.NumericUpDown numericUpDown_GPSSpeed;
        private System.Windows.Forms.NumericUpDown numericUpDown_RPM;
        private System.Windows.Forms.NumericUpDown numericUpDown_WheelSpeed;
        private System.Windows.Forms.Label label_PowerMV;
        private System.Windows.Forms.Label label_GPSkmh;
        private System.Windows.Forms.Label label_RPM;
        private System.Windows.Forms.Label label_WheelKmh;
        private System.Windows.Forms.Label label_SleepMode;
        private System.Windows.Forms.NumericUpDown numericUpDown_StateDuration;
        private System.Windows.Forms.CheckBox checkBox_StateDuration;
        private System.Windows.Forms.Label label_StateDuration;
        /// <summary>
        /// Holds the OR and AND radio buttons. Only OR has a bit (1024) in the source word, so AND
        /// is stored as that bit being clear.
        /// </summary>
        private System.Windows.Forms.GroupBox grbLogicSelection;
        private System.Windows.Forms.RadioButton rbOR;
        private System.Windows.Forms.RadioButton rbAND;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private GroupBox groupBox3;
        private CheckBox cbCANignition;
        private CheckBox cbxCLspeed;
        private CheckBox cbxCLignition;
        private NumericUpDown nudCLspeed;
        private Label lCLspeed;
        private CheckBox checkBox_OBD_PIN1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label lAdvancedSleepWarning;
        /// <summary>
        /// DIN5 and DIN6 are not in the main source word. They have their own logic word, and their
        /// visibility depends on IO availability.
        /// </summary>
        private CheckBox checkBox_DIN6;
        private CheckBox checkBox_DIN5;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// The sleep mode is kept only for Load; a value of 3 limits which sources can be chosen.
		/// </summary>
		public CustomIgnition(int sleepMode)
		{
            // Set before InitializeComponent so sleepMode is ready before any designer-wired
            // handlers run.
            this.sleepMode = sleepMode;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.Icon = PelmeRa.AppStyleS.AppIcon;
		}

		/// <summary>
		/// Disposes the designer component container when disposing is true, then lets the base
		/// Form release the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Text, positions and sizes come from the form's resources. Only value ranges are set in
        /// code: hold time 0..65535, wheel and GPS speed 5..250 defaulting to 5, RPM 0..8031,
        /// supply 500..65535 defaulting to 500, and CAN speed 0..255. Load and FormClosing are
        /// wired to the form here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomIgnition));
            this.grbLogicSelection = new System.Windows.Forms.GroupBox();
            this.rbOR = new System.Windows.Forms.RadioButton();
            this.rbAND = new System.Windows.Forms.RadioButton();
            this.label_StateDuration = new System.Windows.Forms.Label();
            this.checkBox_StateDuration = new System.Windows.Forms.CheckBox();
            this.numericUpDown_StateDuration = new System.Windows.Forms.NumericUpDown();
            this.label_SleepMode = new System.Windows.Forms.Label();
            this.label_WheelKmh = new System.Windows.Forms.Label();
            this.label_RPM = new System.Windows.Forms.Label();
            this.label_GPSkmh = new System.Windows.Forms.Label();
            this.label_PowerMV = new System.Windows.Forms.Label();
            this.numericUpDown_WheelSpeed = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_RPM = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_GPSSpeed = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_PowerSupply = new System.Windows.Forms.NumericUpDown();
            this.checkBox_WheelSpeed = new System.Windows.Forms.CheckBox();
            this.checkBox_RPM = new System.Windows.Forms.CheckBox();
            this.checkBox_GPSSpeed = new System.Windows.Forms.CheckBox();
            this.checkBox_PowerSupply = new System.Windows.Forms.CheckBox();
            this.checkBox_MovSens = new System.Windows.Forms.CheckBox();
            this.checkBox_DIN4 = new System.Windows.Forms.CheckBox();
            this.checkBox_DIN3 = new System.Windows.Forms.CheckBox();
            this.checkBox_DIN2 = new System.Windows.Forms.CheckBox();
            this.checkBox_DIN1 = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox_DIN6 = new System.Windows.Forms.CheckBox();
            this.checkBox_DIN5 = new System.Windows.Forms.CheckBox();
            this.cbCANignition = new System.Windows.Forms.CheckBox();
            this.cbxCLspeed = new System.Windows.Forms.CheckBox();
            this.cbxCLignition = new System.Windows.Forms.CheckBox();
            this.nudCLspeed = new System.Windows.Forms.NumericUpDown();
            this.lCLspeed = new System.Windows.Forms.Label();
            this.checkBox_OBD_PIN1 = new System.Windows.Forms.CheckBox();
            this.lAdvancedSleepWarning = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.grbLogicSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StateDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_WheelSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RPM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GPSSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PowerSupply)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCLspeed)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbLogicSelection
            // 
            this.grbLogicSelection.Controls.Add(this.rbOR);
            this.grbLogicSelection.Controls.Add(this.rbAND);
            resources.ApplyResources(this.grbLogicSelection, "grbLogicSelection");
            this.grbLogicSelection.Name = "grbLogicSelection";
            this.grbLogicSelection.TabStop = false;
            // 
            // rbOR
            // 
            resources.ApplyResources(this.rbOR, "rbOR");
            this.rbOR.Name = "rbOR";
            this.rbOR.TabStop = true;
            this.rbOR.UseVisualStyleBackColor = true;
            // 
            // rbAND
            // 
            resources.ApplyResources(this.rbAND, "rbAND");
            this.rbAND.Name = "rbAND";
            this.rbAND.TabStop = true;
            this.rbAND.UseVisualStyleBackColor = true;
            // 
            // label_StateDuration
            // 
            resources.ApplyResources(this.label_StateDuration, "label_StateDuration");
            this.label_StateDuration.Name = "label_StateDuration";
            // 
            // checkBox_StateDuration
            // 
            resources.ApplyResources(this.checkBox_StateDuration, "checkBox_StateDuration");
            this.checkBox_StateDuration.Name = "checkBox_StateDuration";
            this.checkBox_StateDuration.UseVisualStyleBackColor = true;
            this.checkBox_StateDuration.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // numericUpDown_StateDuration
            // 
            resources.ApplyResources(this.numericUpDown_StateDuration, "numericUpDown_StateDuration");
            this.numericUpDown_StateDuration.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_StateDuration.Name = "numericUpDown_StateDuration";
            // 
            // label_SleepMode
            // 
            resources.ApplyResources(this.label_SleepMode, "label_SleepMode");
            this.tableLayoutPanel1.SetColumnSpan(this.label_SleepMode, 3);
            this.label_SleepMode.ForeColor = System.Drawing.Color.Red;
            this.label_SleepMode.Name = "label_SleepMode";
            // 
            // label_WheelKmh
            // 
            resources.ApplyResources(this.label_WheelKmh, "label_WheelKmh");
            this.label_WheelKmh.Name = "label_WheelKmh";
            // 
            // label_RPM
            // 
            resources.ApplyResources(this.label_RPM, "label_RPM");
            this.label_RPM.Name = "label_RPM";
            // 
            // label_GPSkmh
            // 
            resources.ApplyResources(this.label_GPSkmh, "label_GPSkmh");
            this.label_GPSkmh.Name = "label_GPSkmh";
            // 
            // label_PowerMV
            // 
            resources.ApplyResources(this.label_PowerMV, "label_PowerMV");
            this.label_PowerMV.Name = "label_PowerMV";
            // 
            // numericUpDown_WheelSpeed
            // 
            resources.ApplyResources(this.numericUpDown_WheelSpeed, "numericUpDown_WheelSpeed");
            this.numericUpDown_WheelSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDown_WheelSpeed.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown_WheelSpeed.Name = "numericUpDown_WheelSpeed";
            this.numericUpDown_WheelSpeed.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // numericUpDown_RPM
            // 
            resources.ApplyResources(this.numericUpDown_RPM, "numericUpDown_RPM");
            this.numericUpDown_RPM.Maximum = new decimal(new int[] {
            8031,
            0,
            0,
            0});
            this.numericUpDown_RPM.Name = "numericUpDown_RPM";
            // 
            // numericUpDown_GPSSpeed
            // 
            resources.ApplyResources(this.numericUpDown_GPSSpeed, "numericUpDown_GPSSpeed");
            this.numericUpDown_GPSSpeed.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDown_GPSSpeed.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown_GPSSpeed.Name = "numericUpDown_GPSSpeed";
            this.numericUpDown_GPSSpeed.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // numericUpDown_PowerSupply
            // 
            resources.ApplyResources(this.numericUpDown_PowerSupply, "numericUpDown_PowerSupply");
            this.numericUpDown_PowerSupply.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_PowerSupply.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDown_PowerSupply.Name = "numericUpDown_PowerSupply";
            this.numericUpDown_PowerSupply.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // checkBox_WheelSpeed
            // 
            resources.ApplyResources(this.checkBox_WheelSpeed, "checkBox_WheelSpeed");
            this.checkBox_WheelSpeed.Name = "checkBox_WheelSpeed";
            this.checkBox_WheelSpeed.UseVisualStyleBackColor = true;
            this.checkBox_WheelSpeed.CheckedChanged += new System.EventHandler(this.checkBox_WheelSpeed_CheckedChanged);
            // 
            // checkBox_RPM
            // 
            resources.ApplyResources(this.checkBox_RPM, "checkBox_RPM");
            this.checkBox_RPM.Name = "checkBox_RPM";
            this.checkBox_RPM.UseVisualStyleBackColor = true;
            this.checkBox_RPM.CheckedChanged += new System.EventHandler(this.checkBox_RPM_CheckedChanged);
            // 
            // checkBox_GPSSpeed
            // 
            resources.ApplyResources(this.checkBox_GPSSpeed, "checkBox_GPSSpeed");
            this.checkBox_GPSSpeed.Name = "checkBox_GPSSpeed";
            this.checkBox_GPSSpeed.UseVisualStyleBackColor = true;
            this.checkBox_GPSSpeed.CheckedChanged += new System.EventHandler(this.checkBox_GPSSpeed_CheckedChanged);
            // 
            // checkBox_PowerSupply
            // 
            resources.ApplyResources(this.checkBox_PowerSupply, "checkBox_PowerSupply");
            this.checkBox_PowerSupply.Name = "checkBox_PowerSupply";
            this.checkBox_PowerSupply.UseVisualStyleBackColor = true;
            this.checkBox_PowerSupply.CheckedChanged += new System.EventHandler(this.checkBox_PowerSupply_CheckedChanged);
            // 
            // checkBox_MovSens
            // 
            resources.ApplyResources(this.checkBox_MovSens, "checkBox_MovSens");
            this.checkBox_MovSens.Name = "checkBox_MovSens";
            this.checkBox_MovSens.UseVisualStyleBackColor = true;
            // 
            // checkBox_DIN4
            // 
            resources.ApplyResources(this.checkBox_DIN4, "checkBox_DIN4");
            this.checkBox_DIN4.Name = "checkBox_DIN4";
            this.checkBox_DIN4.UseVisualStyleBackColor = true;
            // 
            // checkBox_DIN3
            // 
            resources.ApplyResources(this.checkBox_DIN3, "checkBox_DIN3");
            this.checkBox_DIN3.Name = "checkBox_DIN3";
            this.checkBox_DIN3.UseVisualStyleBackColor = true;
            // 
            // checkBox_DIN2
            // 
            resources.ApplyResources(this.checkBox_DIN2, "checkBox_DIN2");
            this.checkBox_DIN2.Name = "checkBox_DIN2";
            this.checkBox_DIN2.UseVisualStyleBackColor = true;
            // 
            // checkBox_DIN1
            // 
            resources.ApplyResources(this.checkBox_DIN1, "checkBox_DIN1");
            this.checkBox_DIN1.Name = "checkBox_DIN1";
            this.checkBox_DIN1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.checkBox_DIN6, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_DIN5, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_DIN1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_DIN2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_DIN3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_DIN4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_MovSens, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_PowerSupply, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_GPSSpeed, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_RPM, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_WheelSpeed, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown_PowerSupply, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown_GPSSpeed, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown_RPM, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown_WheelSpeed, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.label_PowerMV, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.label_GPSkmh, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.label_RPM, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.label_WheelKmh, 2, 11);
            this.tableLayoutPanel1.Controls.Add(this.cbCANignition, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.cbxCLspeed, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.cbxCLignition, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.nudCLspeed, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.lCLspeed, 2, 13);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_OBD_PIN1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label_SleepMode, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.lAdvancedSleepWarning, 0, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // checkBox_DIN6
            // 
            resources.ApplyResources(this.checkBox_DIN6, "checkBox_DIN6");
            this.checkBox_DIN6.Name = "checkBox_DIN6";
            this.checkBox_DIN6.UseVisualStyleBackColor = true;
            this.checkBox_DIN6.CheckedChanged += new System.EventHandler(this.checkBox_DIN6_CheckedChanged);
            // 
            // checkBox_DIN5
            // 
            resources.ApplyResources(this.checkBox_DIN5, "checkBox_DIN5");
            this.checkBox_DIN5.Name = "checkBox_DIN5";
            this.checkBox_DIN5.UseVisualStyleBackColor = true;
            this.checkBox_DIN5.CheckedChanged += new System.EventHandler(this.checkBox_DIN5_CheckedChanged);
            // 
            // cbCANignition
            // 
            resources.ApplyResources(this.cbCANignition, "cbCANignition");
            this.cbCANignition.Name = "cbCANignition";
            this.cbCANignition.UseVisualStyleBackColor = true;
            this.cbCANignition.CheckedChanged += new System.EventHandler(this.cbCANignition_CheckedChanged);
            // 
            // cbxCLspeed
            // 
            resources.ApplyResources(this.cbxCLspeed, "cbxCLspeed");
            this.cbxCLspeed.Name = "cbxCLspeed";
            this.cbxCLspeed.UseVisualStyleBackColor = true;
            this.cbxCLspeed.CheckedChanged += new System.EventHandler(this.cbxCLspeed_CheckedChanged);
            // 
            // cbxCLignition
            // 
            resources.ApplyResources(this.cbxCLignition, "cbxCLignition");
            this.cbxCLignition.Name = "cbxCLignition";
            this.cbxCLignition.UseVisualStyleBackColor = true;
            // 
            // nudCLspeed
            // 
            resources.ApplyResources(this.nudCLspeed, "nudCLspeed");
            this.nudCLspeed.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudCLspeed.Name = "nudCLspeed";
            // 
            // lCLspeed
            // 
            resources.ApplyResources(this.lCLspeed, "lCLspeed");
            this.lCLspeed.Name = "lCLspeed";
            // 
            // checkBox_OBD_PIN1
            // 
            resources.ApplyResources(this.checkBox_OBD_PIN1, "checkBox_OBD_PIN1");
            this.checkBox_OBD_PIN1.Name = "checkBox_OBD_PIN1";
            this.checkBox_OBD_PIN1.UseVisualStyleBackColor = true;
            // 
            // lAdvancedSleepWarning
            // 
            resources.ApplyResources(this.lAdvancedSleepWarning, "lAdvancedSleepWarning");
            this.tableLayoutPanel1.SetColumnSpan(this.lAdvancedSleepWarning, 3);
            this.lAdvancedSleepWarning.ForeColor = System.Drawing.Color.Red;
            this.lAdvancedSleepWarning.Name = "lAdvancedSleepWarning";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.grbLogicSelection);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.checkBox_StateDuration);
            this.groupBox3.Controls.Add(this.numericUpDown_StateDuration);
            this.groupBox3.Controls.Add(this.label_StateDuration);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBox3, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // CustomIgnition
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomIgnition";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomIgnition_FormClosing);
            this.Load += new System.EventHandler(this.CustomIgnition_Load);
            this.grbLogicSelection.ResumeLayout(false);
            this.grbLogicSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StateDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_WheelSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RPM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GPSSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PowerSupply)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCLspeed)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		#region Warnings
		/// <summary>
		/// Ordered from least to most restrictive: Sleep means both Sleep and Deep Sleep are
		/// unavailable, and DeepSleep means only Deep Sleep is.
		/// </summary>
		public enum Warning
		{
			None,
			Sleep,
			DeepSleep,
		}

		/// <summary>
		/// Recomputed from the live checkbox states and hardware on every read, with nothing
		/// cached, so it is accurate after any change.
		/// </summary>
		public Warning CurrentWarning
		{
			get
			{
				// Order matters: GPS on hardware with normal sleep returns Sleep even when RPM,
				// wheel or CAN is also checked, because Sleep also rules out Deep Sleep.
				if (checkBox_GPSSpeed.Checked && PelmeRa.HardwareVersion.Current.HasNormalSleep())
					return Warning.Sleep;

				// DIN6 only raises a warning on hardware without normal sleep.
				if (((checkBox_GPSSpeed.Checked || checkBox_DIN6.Checked) && !PelmeRa.HardwareVersion.Current.HasNormalSleep())
					|| checkBox_RPM.Checked
					|| checkBox_WheelSpeed.Checked
					|| cbCANignition.Checked
                    )
				{
					return Warning.DeepSleep;
				}

				return Warning.None;
			}
		}
		
		/// <summary>
		/// Hides the red label for None. Otherwise it shows which sleep modes the chosen sources
		/// rule out.
		/// </summary>
		private void ShowWarning(Warning warn)
		{
			switch (warn)
			{
				case Warning.None :
					this.label_SleepMode.Text = "";
					this.label_SleepMode.Visible = false;
					break;
				case Warning.Sleep :
					this.label_SleepMode.Text = "Warning: You will not be able to select \"Deep Sleep\" or \"Sleep\" mode.";
					this.label_SleepMode.Visible = true;
					break;
				case Warning.DeepSleep :
					this.label_SleepMode.Text = "Warning: You will not be able to select \"Deep Sleep\" mode.";
					this.label_SleepMode.Visible = true;
					break;
			}
		}

		/// <summary>
		/// Called at the end of Load and from most checkbox handlers so the red label follows each
		/// edit.
		/// </summary>
		private void UpdateWarning()
		{
			ShowWarning(CurrentWarning);
		}
		#endregion

		private unsafe bool isAdvancedSleepEnabled()
		{
			// Sleep type 5 in the profile is treated as advanced sleep.
			return *(Module1.profile_for_config + (int)Utils.PROFILE.SLEEP_TYPE) == 5;
		}

		/// <summary>
		/// Written only by the constructor and read by Load and IsEnabledInCustomSleep.
		/// </summary>
		private unsafe int sleepMode;

		private unsafe bool IsEnabledInCustomSleep(int index)
		{
			// True only in sleep mode 3 when the profile byte at 1811 + index equals 1.
			return sleepMode == 3 && *(Module1.profile_for_config + (int)Utils.PROFILE.CUSTOM_SLEEP_SOURCES + index) == 1;
		}

		/// <summary>
		/// Shows the profile's custom ignition, bit for bit as the closing writes it. In custom
		/// sleep only the sources that stay awake there (DIN1 to GPS, bits 0 to 8) can be chosen.
		/// </summary>
		private unsafe void CustomIgnition_Load(object sender, System.EventArgs e)
		{
			// Each array index equals the bit position of that source in the profile word; for
			// example, GPS at index 8 is bit 256. Index 10 is null because the OR bit belongs to
			// the radio buttons, and index 14 is null because bit 16384 has no control.
			CheckBox[] sources = { checkBox_DIN1, checkBox_DIN2, checkBox_DIN3, checkBox_DIN4, checkBox_MovSens, checkBox_PowerSupply,
				checkBox_RPM, checkBox_WheelSpeed, checkBox_GPSSpeed, checkBox_StateDuration, null, cbCANignition, cbxCLspeed, cbxCLignition, null, checkBox_OBD_PIN1 };
			ushort src = *(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_SRC);
			ushort dinLogic = *(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_DIN_LOGIC);
			for (int i = 0; i < sources.Length; i++)
			{
				if (sources[i] == null)
					continue;
				// Setting Checked can fire the CheckedChanged handlers, which may run before the
				// thresholds below are loaded.
				sources[i].Checked = (src & (1 << i)) != 0;
				// Only sources 0 to 8 are affected. For example, DIN3 (index 2) stays enabled only
				// if the custom sleep source byte at offset +2 is 1. A disabled box keeps its
				// loaded Checked state, and closing writes that state back.
				if (sleepMode == 3 && i <= 8)
					sources[i].Enabled = IsEnabledInCustomSleep(i);
			}
			// rbAND is set as the inverse so that exactly one of the two radio buttons is checked.
			rbOR.Checked = (src & 1024) != 0;
			rbAND.Checked = !rbOR.Checked;
			checkBox_DIN5.Checked = (dinLogic & 1) != 0;
			checkBox_DIN6.Checked = (dinLogic & 2) != 0;
			// These rows are hidden when the IO element or the hardware feature is absent, but
			// their Checked state is still written on close.
			checkBox_DIN5.Visible = IO_id.IsAvailable(988);
			checkBox_DIN6.Visible = IO_id.IsAvailable(989);
			checkBox_OBD_PIN1.Visible = PelmeRa.HardwareVersion.Current.HasOBD();
			cbCANignition.Visible = IO_id.IsAvailable(522);
			// The CAN speed controls appear only on the two listed hardware types. Their
			// visibility also decides below which field the shared current-speed value goes into.
			cbxCLspeed.Visible = cbxCLignition.Visible = nudCLspeed.Visible = lCLspeed.Visible =
				PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.FMBT_1204, PelmeRa.HW.QUALEBEX_BT_2014);

			// One profile value serves both the CAN speed field and the wheel speed field.
			decimal speed = *(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_CURR_SPEED);
			SetValue(numericUpDown_GPSSpeed, *(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_GPS_STOP_SPEED_IN_KPH));
			SetValue(numericUpDown_PowerSupply, PelmeRa.Utils.ParamToVoltage(*(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_VBATT_IN_mV)));
			// The stored RPM is divided by RpmCoef for display. For example, with a coefficient of
			// 4, a stored 4000 shows as 1000.
			SetValue(numericUpDown_RPM, *(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_RPM) / (decimal)FMConfig.FMConfigData.RpmCoef);
			// CAN speed is shown unscaled. Wheel speed is divided by WheelCoef, which is the
			// inverse of the multiplication done on close.
			if (nudCLspeed.Visible)
				SetValue(nudCLspeed, speed);
			else
				SetValue(numericUpDown_WheelSpeed, speed / (decimal)FMConfig.FMConfigData.WheelCoef);
			SetValue(numericUpDown_StateDuration, *(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_DURATION_SEC));

			// Each field is enabled directly, because the handlers fire only when Checked actually
			// changes and a box loaded as unchecked never triggers one.
			numericUpDown_PowerSupply.Enabled = checkBox_PowerSupply.Checked;
			numericUpDown_GPSSpeed.Enabled = checkBox_GPSSpeed.Checked;
			numericUpDown_RPM.Enabled = checkBox_RPM.Checked;
			numericUpDown_WheelSpeed.Enabled = checkBox_WheelSpeed.Checked;
			numericUpDown_StateDuration.Enabled = checkBox_StateDuration.Checked;
			nudCLspeed.Enabled = cbxCLspeed.Checked;
			// This second red label depends only on the profile's sleep type, not on the sources
			// chosen here.
			lAdvancedSleepWarning.Visible = isAdvancedSleepEnabled();
			UpdateWarning();
		}

		/// <summary>
		/// A stored value outside the field's range shows as the nearest limit.
		/// </summary>
		private static void SetValue(NumericUpDown field, decimal value)
		{
			// Math.Round uses banker's rounding by default, so 6.5 becomes 6 and 7.5 becomes 8.
			// The result is then clamped: a stored GPS speed of 0 displays as the minimum of 5.
			field.Value = Math.Max(field.Minimum, Math.Min(field.Maximum, Math.Round(value)));
		}

		/// <summary>
		/// Runs on every close and writes the choices straight into the device profile. Ignition
		/// sources go in as one bit each: DIN1=1, DIN2=2, DIN3=4, DIN4=8, movement=16, supply=32,
		/// RPM=64, wheel=128, GPS=256, hold time=512, OR logic=1024, CAN=2048, CAN speed=4096, CAN
		/// ignition=8192, OBD pin=32768. Bit 16384 is never set. DIN5 and DIN6 go to a separate
		/// logic word as bits 1 and 2.
		/// </summary>
		private unsafe void CustomIgnition_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			*(short*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_SRC) =
				(short)((this.checkBox_DIN1.Checked ? 1 : 0) |
						(this.checkBox_DIN2.Checked ? 2 : 0) |
						(this.checkBox_DIN3.Checked ? 4 : 0) |
						(this.checkBox_DIN4.Checked ? 8 : 0) |
						(this.checkBox_MovSens.Checked ? 16 : 0) |
						(this.checkBox_PowerSupply.Checked ? 32 : 0) |
						(this.checkBox_RPM.Checked ? 64 : 0) |
						(this.checkBox_WheelSpeed.Checked ? 128 : 0) |
						(this.checkBox_GPSSpeed.Checked ? 256 : 0) |
						(this.checkBox_StateDuration.Checked ? 512 : 0) |
						(this.rbOR.Checked ? 1024 : 0) |
						(this.cbCANignition.Checked ? 2048 : 0) |
						(this.cbxCLspeed.Checked ? 4096 : 0) |
						(this.cbxCLignition.Checked ? 8192 : 0) |
						(this.checkBox_OBD_PIN1.Checked ? 32768 : 0)
				);
			*(short*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_DIN_LOGIC) =
				(short)((this.checkBox_DIN5.Checked ? 1 : 0) |
						(this.checkBox_DIN6.Checked ? 2 : 0));

			// The source word is read back as ushort because bit 32768 makes the short negative.
			// The mask 0xFDFF clears the hold-time bit (512), so a hold time alone does not count
			// as a source. Example: only the hold time checked gives 512 & 0xFDFF = 0, and the
			// close is refused. On refusal the source and DIN logic words are already written, but
			// the thresholds below are not.
			if ((PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.QUALEBEX_FMU_1206, PelmeRa.HW.QUALEBEX_FMB_1206, 
																	  PelmeRa.HW.QUALEBEX_FMI_1206,
																	  PelmeRa.HW.QUALEBEX_FMU_918, PelmeRa.HW.QUALEBEX_FMB_918,
                                                                      PelmeRa.HW.QUALEBEX_FMI_918)) && ((*(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_SRC)) & 0xFDFF) == 0)
			{
                
				// Shown only for the six listed hardware types.
				messageBoxHelperCPP.msgBoxShow(this, "At least one source should be selected!", "Error", MessageBoxButtons.OK, MessageBoxIcon.None);
				// Cancelling keeps the dialog open so the user can pick a source and close again.
				e.Cancel = true;
				return;
			}

			// The byte cast is lossless because the field is limited to 5..250 km/h.
			decimal spd = numericUpDown_GPSSpeed.Value;
			*(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_GPS_STOP_SPEED_IN_KPH) = (byte)(spd);
			// The field is limited to 500..65535 and goes through VoltageToParam before storing.
			var voltage = numericUpDown_PowerSupply.Value;
			*(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_VBATT_IN_mV) = (PelmeRa.Utils.VoltageToParam((int)voltage));
            

			// The RPM value is scaled by the configured coefficient, then truncated to ushort. The
			// field allows up to 8031 before scaling.
			var rpm = (decimal)FMConfig.FMConfigData.RpmCoef * numericUpDown_RPM.Value;
			*(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_RPM) = ((ushort)rpm);

			// The CAN speed field is stored only when it is visible and the hardware matches.
			// Otherwise the wheel speed, scaled by its coefficient, fills the same profile field.
			if (nudCLspeed.Visible && PelmeRa.HardwareVersion.Current.IsAnyOf(PelmeRa.HW.FMBT_1204, PelmeRa.HW.QUALEBEX_BT_2014))
			{
				// No coefficient is applied here; the value is written exactly as entered, within
				// 0..255.
				var cspd = nudCLspeed.Value;
				*(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_CURR_SPEED) = ((ushort)cspd);
			}
			else
			{
				// With a WheelCoef of 2, an entered 50 is stored as 100, and Load divides it back
				// to 50.
				var wspd = (decimal)FMConfig.FMConfigData.WheelCoef * numericUpDown_WheelSpeed.Value;
				*(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_CURR_SPEED) = ((ushort)wspd);
			}

            // The field maximum of 65535 matches the ushort it is stored in.
            var v1 = numericUpDown_StateDuration.Value;
            *(ushort*)(Module1.profile_for_config + (int)Utils.PROFILE.CUST_SLEEP_IGN_LESS_DURATION_SEC) = ((ushort)v1);
        }
		#region Events
		/// <summary>
		/// The supply threshold does not affect the sleep warning, so this handler only enables the
		/// field.
		/// </summary>
		private void checkBox_PowerSupply_CheckedChanged(object sender, System.EventArgs e)
		{
			this.numericUpDown_PowerSupply.Enabled = this.checkBox_PowerSupply.Checked;
		}

		private void checkBox_GPSSpeed_CheckedChanged(object sender, System.EventArgs e)
		{
			this.numericUpDown_GPSSpeed.Enabled = this.checkBox_GPSSpeed.Checked;

			UpdateWarning();
		}

		/// <summary>
		/// Handles the hold-time checkbox: it enables the duration field and refreshes the warning.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			numericUpDown_StateDuration.Enabled = checkBox_StateDuration.Checked;
			UpdateWarning();
		}

        /// <summary>
        /// Enables the CAN speed field to match its checkbox.
        /// </summary>
        private void cbxCLspeed_CheckedChanged(object sender, EventArgs e)
        {
            nudCLspeed.Enabled = cbxCLspeed.Checked;
            UpdateWarning();
        }

        /// <summary>
        /// DIN6 counts toward DeepSleep only on hardware without normal sleep, so the result
        /// depends on the current hardware.
        /// </summary>
        private void checkBox_DIN6_CheckedChanged(object sender, EventArgs e)
        {
            UpdateWarning();
        }

		private void checkBox_DIN5_CheckedChanged(object sender, EventArgs e)
        {
            UpdateWarning();
        }

		/// <summary>
		/// RPM always leads to the DeepSleep warning unless GPS on normal-sleep hardware has
		/// already produced Sleep.
		/// </summary>
		private void checkBox_RPM_CheckedChanged(object sender, EventArgs e)
		{
			numericUpDown_RPM.Enabled = checkBox_RPM.Checked;
			UpdateWarning();
		}

		/// <summary>
		/// Wheel speed follows the same warning rule as RPM.
		/// </summary>
		private void checkBox_WheelSpeed_CheckedChanged(object sender, EventArgs e)
		{
			numericUpDown_WheelSpeed.Enabled = checkBox_WheelSpeed.Checked;
			UpdateWarning();
		}

		/// <summary>
		/// CAN ignition has no threshold field, so this handler only refreshes the warning.
		/// </summary>
		private void cbCANignition_CheckedChanged(object sender, EventArgs e)
		{
			UpdateWarning();
		}
		#endregion
	}
}
