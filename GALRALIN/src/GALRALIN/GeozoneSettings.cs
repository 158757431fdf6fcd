/*
 * Edits the geozone settings of one profile group at a time by reading and writing a fixed-layout
 * GeoConfig record in place, through a raw pointer into the profile buffer. On Load the form
 * builds the output-channel helper and the comparison text maps, fills the group list and selects
 * the first group. Each later group change saves the record currently pointed to, repoints
 * geoConfig at the chosen group, and lets loadParameters decode that record into parameter objects
 * and controls. saveParameters reverses this: it first pushes control state into the parameter
 * objects and then packs them back into the record. CheckedChanged handlers keep dependent panels
 * and output lists in step with the enable boxes, and loadParameters relies on Load having created
 * outputChan and the comparison maps first.
 */
using PelmeRa;
using AdvancedConfigurator;
using FMConfiguration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace GALRALIN
{
	public partial class GeozoneSettings : Form
	{
		/// <summary>
		/// Builds the controls and the four output combo/label pairs. No record is read here; the
		/// first one is read when Load selects a group.
		/// </summary>
		public unsafe GeozoneSettings()
		{
			// The ResourceManager is created before InitializeComponent so that "Blocking" lookups
			// in the entering/leaving handlers work once any handler fires.
			this.rm = new ResourceManager("GALRALIN.Messages", base.GetType().Assembly);
			try
			{
				// groupingEnabled is only ever set to true here, so GeozoneList is always opened
				// with grouping on.
				this.groupingEnabled = true;
				this.InitializeComponent();
				// Pairs each output combo with its caption label, in the order border, DIN, AIN,
				// additional parameter.
				this.outputControls = new ComboBoxWithLabel[]
				{
					new ComboBoxWithLabel(this.label1, this.comboBox_borderOutput),
					new ComboBoxWithLabel(this.label2, this.comboBox_dinOutput),
					new ComboBoxWithLabel(this.label5, this.comboBox_ainOutput),
					new ComboBoxWithLabel(this.label7, this.comboBox_additionalOutput)
				};
			}
			catch
			{
				// If building the controls throws, the form is disposed before rethrowing, so
				// controls that were already created get released.
				base.Dispose(true);
				// A bare throw rethrows the original exception with its stack trace intact.
				throw;
			}
		}

		/// <summary>
		/// Standard dispose pattern: base.Dispose still runs even if disposing the designer
		/// components throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// With disposing true, the designer container is released first. The finally block
			// makes sure the form's own disposal still runs if that throws.
			if (disposing)
			{
				try
				{
					if (this.components != null)
					{
						this.components.Dispose();
					}
				}
				finally
				{
					base.Dispose(true);
				}
				// Returning here keeps base.Dispose from running a second time with false.
				return;
			}
			// Finalizer path: managed components are not touched, and only the base form's cleanup
			// runs.
			base.Dispose(false);
		}

		/// <summary>
		/// Creates every control, suspends layout, applies localized properties from the form's
		/// resources and attaches handlers. The enable checkboxes are set to Checked before their
		/// CheckedChanged handlers are attached, so nothing fires here and all dependent panels
		/// start enabled. Later loads fire a handler only when a loaded value differs from the
		/// current state. The numeric ranges set here (timer 0..65535, ignition 1..3600, AIN
		/// 0..30000, speed 0..200) bound what loadParameters may write into Value.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(GeozoneSettings));
			this.groupBox_border = new GroupBox();
			this.lDOutTimer = new Label();
			this.nudDoutTimer = new NumericUpDown();
			this.panel_borderInOut = new Panel();
			this.checkBox_entering = new CheckBox();
			this.comboBox_borderOutput = new ComboBox();
			this.checkBox_leaving = new CheckBox();
			this.label1 = new Label();
			this.checkBox_borderEnable = new CheckBox();
			this.groupBox_din = new GroupBox();
			this.panel_din = new Panel();
			this.checkBox_din6 = new CheckBox();
			this.panel_din6 = new Panel();
			this.radioButton_din6Low = new RadioButton();
			this.radioButton_din6High = new RadioButton();
			this.panel_din5 = new Panel();
			this.radioButton_din5Low = new RadioButton();
			this.radioButton_din5High = new RadioButton();
			this.checkBox_din5 = new CheckBox();
			this.ignition_warning = new Label();
			this.panel_ignition = new Panel();
			this.ignition_duration = new NumericUpDown();
			this.DOUT_duration = new Label();
			this.DOUT_activation_delay = new Label();
			this.ignition_enable_duration = new CheckBox();
			this.ignition_once = new CheckBox();
			this.ignition_delay = new NumericUpDown();
			this.ignition_enable_delay = new CheckBox();
			this.panel_ignition_on = new Panel();
			this.ignition_off = new RadioButton();
			this.ignition_on = new RadioButton();
			this.checkbox_ignition = new CheckBox();
			this.panel_din4 = new Panel();
			this.radioButton_din4Low = new RadioButton();
			this.radioButton_din4High = new RadioButton();
			this.panel_din3 = new Panel();
			this.radioButton_din3High = new RadioButton();
			this.radioButton_din3Low = new RadioButton();
			this.panel_din2 = new Panel();
			this.radioButton_din2High = new RadioButton();
			this.radioButton_din2Low = new RadioButton();
			this.panel_din1 = new Panel();
			this.radioButton_din1High = new RadioButton();
			this.radioButton_din1Low = new RadioButton();
			this.checkBox_din4 = new CheckBox();
			this.checkBox_din3 = new CheckBox();
			this.checkBox_din2 = new CheckBox();
			this.checkBox_din1 = new CheckBox();
			this.comboBox_dinOutput = new ComboBox();
			this.label2 = new Label();
			this.panel_dinInOut = new Panel();
			this.radioButton_dinOutside = new RadioButton();
			this.radioButton_dinInside = new RadioButton();
			this.groupBox_ain = new GroupBox();
			this.panel_ain = new Panel();
			this.panel_ain2 = new Panel();
			this.numericUpDown_ain2 = new NumericUpDown();
			this.label4 = new Label();
			this.comboBox_ain2Comparison = new ComboBox();
			this.panel_ain1 = new Panel();
			this.numericUpDown_ain1 = new NumericUpDown();
			this.label3 = new Label();
			this.comboBox_ain1Comparison = new ComboBox();
			this.checkBox_ain2 = new CheckBox();
			this.checkBox_ain1 = new CheckBox();
			this.comboBox_ainOutput = new ComboBox();
			this.label5 = new Label();
			this.panel_ainInOut = new Panel();
			this.radioButton_ainOutside = new RadioButton();
			this.radioButton_ainInside = new RadioButton();
			this.groupBox_additionalParam = new GroupBox();
			this.panel_additional = new Panel();
			this.label6 = new Label();
			this.comboBox_additionalParam = new ComboBox();
			this.numericUpDown_speed = new NumericUpDown();
			this.comboBox_additionalComparison = new ComboBox();
			this.comboBox_additionalOutput = new ComboBox();
			this.label7 = new Label();
			this.panel_additionalInOut = new Panel();
			this.radioButton_additionalOutside = new RadioButton();
			this.radioButton_additionalInside = new RadioButton();
			this.checkBox_additionalEnable = new CheckBox();
			this.button_geozoneList = new Button();
			this.button_close = new Button();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.tableLayoutPanel_group = new TableLayoutPanel();
			this.label8 = new Label();
			this.comboBox_group = new ComboBox();
			this.panel1 = new Panel();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.bEnableIO = new Button();
			this.groupBox_border.SuspendLayout();
			((ISupportInitialize)this.nudDoutTimer).BeginInit();
			this.panel_borderInOut.SuspendLayout();
			this.groupBox_din.SuspendLayout();
			this.panel_din.SuspendLayout();
			this.panel_din6.SuspendLayout();
			this.panel_din5.SuspendLayout();
			this.panel_ignition.SuspendLayout();
			((ISupportInitialize)this.ignition_duration).BeginInit();
			((ISupportInitialize)this.ignition_delay).BeginInit();
			this.panel_ignition_on.SuspendLayout();
			this.panel_din4.SuspendLayout();
			this.panel_din3.SuspendLayout();
			this.panel_din2.SuspendLayout();
			this.panel_din1.SuspendLayout();
			this.panel_dinInOut.SuspendLayout();
			this.groupBox_ain.SuspendLayout();
			this.panel_ain.SuspendLayout();
			this.panel_ain2.SuspendLayout();
			((ISupportInitialize)this.numericUpDown_ain2).BeginInit();
			this.panel_ain1.SuspendLayout();
			((ISupportInitialize)this.numericUpDown_ain1).BeginInit();
			this.panel_ainInOut.SuspendLayout();
			this.groupBox_additionalParam.SuspendLayout();
			this.panel_additional.SuspendLayout();
			((ISupportInitialize)this.numericUpDown_speed).BeginInit();
			this.panel_additionalInOut.SuspendLayout();
			this.tableLayoutPanel.SuspendLayout();
			this.tableLayoutPanel_group.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			base.SuspendLayout();
			this.groupBox_border.Controls.Add(this.lDOutTimer);
			this.groupBox_border.Controls.Add(this.nudDoutTimer);
			this.groupBox_border.Controls.Add(this.panel_borderInOut);
			this.groupBox_border.Controls.Add(this.checkBox_borderEnable);
			resources.ApplyResources(this.groupBox_border, "groupBox_border");
			this.groupBox_border.Name = "groupBox_border";
			this.groupBox_border.TabStop = false;
			resources.ApplyResources(this.lDOutTimer, "lDOutTimer");
			this.lDOutTimer.Name = "lDOutTimer";
			resources.ApplyResources(this.nudDoutTimer, "nudDoutTimer");
			this.nudDoutTimer.Maximum = new decimal(new int[]
			{
				65535,
				0,
				0,
				0
			});
			this.nudDoutTimer.Name = "nudDoutTimer";
			this.panel_borderInOut.Controls.Add(this.checkBox_entering);
			this.panel_borderInOut.Controls.Add(this.comboBox_borderOutput);
			this.panel_borderInOut.Controls.Add(this.checkBox_leaving);
			this.panel_borderInOut.Controls.Add(this.label1);
			resources.ApplyResources(this.panel_borderInOut, "panel_borderInOut");
			this.panel_borderInOut.Name = "panel_borderInOut";
			resources.ApplyResources(this.checkBox_entering, "checkBox_entering");
			this.checkBox_entering.Name = "checkBox_entering";
			this.checkBox_entering.UseVisualStyleBackColor = true;
			this.checkBox_entering.CheckedChanged += new EventHandler(this.checkBox_entering_CheckedChanged);
			this.comboBox_borderOutput.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_borderOutput.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_borderOutput, "comboBox_borderOutput");
			this.comboBox_borderOutput.Name = "comboBox_borderOutput";
			resources.ApplyResources(this.checkBox_leaving, "checkBox_leaving");
			this.checkBox_leaving.Name = "checkBox_leaving";
			this.checkBox_leaving.UseVisualStyleBackColor = true;
			this.checkBox_leaving.CheckedChanged += new EventHandler(this.checkBox_leaving_CheckedChanged);
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.checkBox_borderEnable, "checkBox_borderEnable");
			this.checkBox_borderEnable.Checked = true;
			this.checkBox_borderEnable.CheckState = CheckState.Checked;
			this.checkBox_borderEnable.Name = "checkBox_borderEnable";
			this.checkBox_borderEnable.UseVisualStyleBackColor = true;
			this.checkBox_borderEnable.CheckedChanged += new EventHandler(this.checkBox_borderEnable_CheckedChanged);
			this.groupBox_din.Controls.Add(this.panel_din);
			resources.ApplyResources(this.groupBox_din, "groupBox_din");
			this.groupBox_din.Name = "groupBox_din";
			this.groupBox_din.TabStop = false;
			this.panel_din.Controls.Add(this.checkBox_din6);
			this.panel_din.Controls.Add(this.panel_din6);
			this.panel_din.Controls.Add(this.panel_din5);
			this.panel_din.Controls.Add(this.checkBox_din5);
			this.panel_din.Controls.Add(this.ignition_warning);
			this.panel_din.Controls.Add(this.panel_ignition);
			this.panel_din.Controls.Add(this.panel_ignition_on);
			this.panel_din.Controls.Add(this.checkbox_ignition);
			this.panel_din.Controls.Add(this.panel_din4);
			this.panel_din.Controls.Add(this.panel_din3);
			this.panel_din.Controls.Add(this.panel_din2);
			this.panel_din.Controls.Add(this.panel_din1);
			this.panel_din.Controls.Add(this.checkBox_din4);
			this.panel_din.Controls.Add(this.checkBox_din3);
			this.panel_din.Controls.Add(this.checkBox_din2);
			this.panel_din.Controls.Add(this.checkBox_din1);
			this.panel_din.Controls.Add(this.comboBox_dinOutput);
			this.panel_din.Controls.Add(this.label2);
			this.panel_din.Controls.Add(this.panel_dinInOut);
			resources.ApplyResources(this.panel_din, "panel_din");
			this.panel_din.Name = "panel_din";
			resources.ApplyResources(this.checkBox_din6, "checkBox_din6");
			this.checkBox_din6.Checked = true;
			this.checkBox_din6.CheckState = CheckState.Checked;
			this.checkBox_din6.Name = "checkBox_din6";
			this.checkBox_din6.UseVisualStyleBackColor = true;
			this.checkBox_din6.CheckedChanged += new EventHandler(this.checkBox_din6_CheckedChanged);
			this.panel_din6.Controls.Add(this.radioButton_din6Low);
			this.panel_din6.Controls.Add(this.radioButton_din6High);
			resources.ApplyResources(this.panel_din6, "panel_din6");
			this.panel_din6.Name = "panel_din6";
			resources.ApplyResources(this.radioButton_din6Low, "radioButton_din6Low");
			this.radioButton_din6Low.Name = "radioButton_din6Low";
			this.radioButton_din6Low.TabStop = true;
			this.radioButton_din6Low.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.radioButton_din6High, "radioButton_din6High");
			this.radioButton_din6High.Name = "radioButton_din6High";
			this.radioButton_din6High.TabStop = true;
			this.radioButton_din6High.UseVisualStyleBackColor = true;
			this.panel_din5.Controls.Add(this.radioButton_din5Low);
			this.panel_din5.Controls.Add(this.radioButton_din5High);
			resources.ApplyResources(this.panel_din5, "panel_din5");
			this.panel_din5.Name = "panel_din5";
			resources.ApplyResources(this.radioButton_din5Low, "radioButton_din5Low");
			this.radioButton_din5Low.Name = "radioButton_din5Low";
			this.radioButton_din5Low.TabStop = true;
			this.radioButton_din5Low.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.radioButton_din5High, "radioButton_din5High");
			this.radioButton_din5High.Name = "radioButton_din5High";
			this.radioButton_din5High.TabStop = true;
			this.radioButton_din5High.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.checkBox_din5, "checkBox_din5");
			this.checkBox_din5.Checked = true;
			this.checkBox_din5.CheckState = CheckState.Checked;
			this.checkBox_din5.Name = "checkBox_din5";
			this.checkBox_din5.UseVisualStyleBackColor = true;
			this.checkBox_din5.CheckedChanged += new EventHandler(this.checkBox_din5_CheckedChanged);
			resources.ApplyResources(this.ignition_warning, "ignition_warning");
			this.ignition_warning.ForeColor = Color.Red;
			this.ignition_warning.Name = "ignition_warning";
			this.panel_ignition.Controls.Add(this.ignition_duration);
			this.panel_ignition.Controls.Add(this.DOUT_duration);
			this.panel_ignition.Controls.Add(this.DOUT_activation_delay);
			this.panel_ignition.Controls.Add(this.ignition_enable_duration);
			this.panel_ignition.Controls.Add(this.ignition_once);
			this.panel_ignition.Controls.Add(this.ignition_delay);
			this.panel_ignition.Controls.Add(this.ignition_enable_delay);
			resources.ApplyResources(this.panel_ignition, "panel_ignition");
			this.panel_ignition.Name = "panel_ignition";
			resources.ApplyResources(this.ignition_duration, "ignition_duration");
			this.ignition_duration.Maximum = new decimal(new int[]
			{
				3600,
				0,
				0,
				0
			});
			this.ignition_duration.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.ignition_duration.Name = "ignition_duration";
			this.ignition_duration.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			resources.ApplyResources(this.DOUT_duration, "DOUT_duration");
			this.DOUT_duration.Name = "DOUT_duration";
			resources.ApplyResources(this.DOUT_activation_delay, "DOUT_activation_delay");
			this.DOUT_activation_delay.Name = "DOUT_activation_delay";
			resources.ApplyResources(this.ignition_enable_duration, "ignition_enable_duration");
			this.ignition_enable_duration.Checked = true;
			this.ignition_enable_duration.CheckState = CheckState.Checked;
			this.ignition_enable_duration.Name = "ignition_enable_duration";
			this.ignition_enable_duration.UseVisualStyleBackColor = true;
			this.ignition_enable_duration.CheckedChanged += new EventHandler(this.ignition_enable_duration_CheckedChanged);
			resources.ApplyResources(this.ignition_once, "ignition_once");
			this.ignition_once.Name = "ignition_once";
			this.ignition_once.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.ignition_delay, "ignition_delay");
			this.ignition_delay.Maximum = new decimal(new int[]
			{
				3600,
				0,
				0,
				0
			});
			this.ignition_delay.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.ignition_delay.Name = "ignition_delay";
			this.ignition_delay.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			resources.ApplyResources(this.ignition_enable_delay, "ignition_enable_delay");
			this.ignition_enable_delay.Checked = true;
			this.ignition_enable_delay.CheckState = CheckState.Checked;
			this.ignition_enable_delay.Name = "ignition_enable_delay";
			this.ignition_enable_delay.UseVisualStyleBackColor = true;
			this.ignition_enable_delay.CheckedChanged += new EventHandler(this.ignition_enable_delay_CheckedChanged);
			this.panel_ignition_on.Controls.Add(this.ignition_off);
			this.panel_ignition_on.Controls.Add(this.ignition_on);
			resources.ApplyResources(this.panel_ignition_on, "panel_ignition_on");
			this.panel_ignition_on.Name = "panel_ignition_on";
			resources.ApplyResources(this.ignition_off, "ignition_off");
			this.ignition_off.Name = "ignition_off";
			this.ignition_off.TabStop = true;
			this.ignition_off.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.ignition_on, "ignition_on");
			this.ignition_on.Name = "ignition_on";
			this.ignition_on.TabStop = true;
			this.ignition_on.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.checkbox_ignition, "checkbox_ignition");
			this.checkbox_ignition.Checked = true;
			this.checkbox_ignition.CheckState = CheckState.Checked;
			this.checkbox_ignition.Name = "checkbox_ignition";
			this.checkbox_ignition.UseVisualStyleBackColor = true;
			this.checkbox_ignition.CheckedChanged += new EventHandler(this.checkbox_ignition_CheckedChanged);
			this.panel_din4.Controls.Add(this.radioButton_din4Low);
			this.panel_din4.Controls.Add(this.radioButton_din4High);
			resources.ApplyResources(this.panel_din4, "panel_din4");
			this.panel_din4.Name = "panel_din4";
			resources.ApplyResources(this.radioButton_din4Low, "radioButton_din4Low");
			this.radioButton_din4Low.Name = "radioButton_din4Low";
			this.radioButton_din4Low.TabStop = true;
			this.radioButton_din4Low.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.radioButton_din4High, "radioButton_din4High");
			this.radioButton_din4High.Name = "radioButton_din4High";
			this.radioButton_din4High.TabStop = true;
			this.radioButton_din4High.UseVisualStyleBackColor = true;
			this.panel_din3.Controls.Add(this.radioButton_din3High);
			this.panel_din3.Controls.Add(this.radioButton_din3Low);
			resources.ApplyResources(this.panel_din3, "panel_din3");
			this.panel_din3.Name = "panel_din3";
			resources.ApplyResources(this.radioButton_din3High, "radioButton_din3High");
			this.radioButton_din3High.Name = "radioButton_din3High";
			this.radioButton_din3High.TabStop = true;
			this.radioButton_din3High.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.radioButton_din3Low, "radioButton_din3Low");
			this.radioButton_din3Low.Name = "radioButton_din3Low";
			this.radioButton_din3Low.TabStop = true;
			this.radioButton_din3Low.UseVisualStyleBackColor = true;
			this.panel_din2.Controls.Add(this.radioButton_din2High);
			this.panel_din2.Controls.Add(this.radioButton_din2Low);
			resources.ApplyResources(this.panel_din2, "panel_din2");
			this.panel_din2.Name = "panel_din2";
			resources.ApplyResources(this.radioButton_din2High, "radioButton_din2High");
			this.radioButton_din2High.Name = "radioButton_din2High";
			this.radioButton_din2High.TabStop = true;
			this.radioButton_din2High.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.radioButton_din2Low, "radioButton_din2Low");
			this.radioButton_din2Low.Name = "radioButton_din2Low";
			this.radioButton_din2Low.TabStop = true;
			this.radioButton_din2Low.UseVisualStyleBackColor = true;
			this.panel_din1.Controls.Add(this.radioButton_din1High);
			this.panel_din1.Controls.Add(this.radioButton_din1Low);
			resources.ApplyResources(this.panel_din1, "panel_din1");
			this.panel_din1.Name = "panel_din1";
			resources.ApplyResources(this.radioButton_din1High, "radioButton_din1High");
			this.radioButton_din1High.Name = "radioButton_din1High";
			this.radioButton_din1High.TabStop = true;
			this.radioButton_din1High.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.radioButton_din1Low, "radioButton_din1Low");
			this.radioButton_din1Low.Name = "radioButton_din1Low";
			this.radioButton_din1Low.TabStop = true;
			this.radioButton_din1Low.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.checkBox_din4, "checkBox_din4");
			this.checkBox_din4.Checked = true;
			this.checkBox_din4.CheckState = CheckState.Checked;
			this.checkBox_din4.Name = "checkBox_din4";
			this.checkBox_din4.UseVisualStyleBackColor = true;
			this.checkBox_din4.CheckedChanged += new EventHandler(this.checkBox_din4_CheckedChanged);
			resources.ApplyResources(this.checkBox_din3, "checkBox_din3");
			this.checkBox_din3.Checked = true;
			this.checkBox_din3.CheckState = CheckState.Checked;
			this.checkBox_din3.Name = "checkBox_din3";
			this.checkBox_din3.UseVisualStyleBackColor = true;
			this.checkBox_din3.CheckedChanged += new EventHandler(this.checkBox_din3_CheckedChanged);
			resources.ApplyResources(this.checkBox_din2, "checkBox_din2");
			this.checkBox_din2.Checked = true;
			this.checkBox_din2.CheckState = CheckState.Checked;
			this.checkBox_din2.Name = "checkBox_din2";
			this.checkBox_din2.UseVisualStyleBackColor = true;
			this.checkBox_din2.CheckedChanged += new EventHandler(this.checkBox_din2_CheckedChanged);
			resources.ApplyResources(this.checkBox_din1, "checkBox_din1");
			this.checkBox_din1.Checked = true;
			this.checkBox_din1.CheckState = CheckState.Checked;
			this.checkBox_din1.Name = "checkBox_din1";
			this.checkBox_din1.UseVisualStyleBackColor = true;
			this.checkBox_din1.CheckedChanged += new EventHandler(this.checkBox_din1_CheckedChanged);
			this.comboBox_dinOutput.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_dinOutput.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_dinOutput, "comboBox_dinOutput");
			this.comboBox_dinOutput.Name = "comboBox_dinOutput";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.panel_dinInOut.BorderStyle = BorderStyle.FixedSingle;
			this.panel_dinInOut.Controls.Add(this.radioButton_dinOutside);
			this.panel_dinInOut.Controls.Add(this.radioButton_dinInside);
			resources.ApplyResources(this.panel_dinInOut, "panel_dinInOut");
			this.panel_dinInOut.Name = "panel_dinInOut";
			resources.ApplyResources(this.radioButton_dinOutside, "radioButton_dinOutside");
			this.radioButton_dinOutside.Name = "radioButton_dinOutside";
			this.radioButton_dinOutside.TabStop = true;
			this.radioButton_dinOutside.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.radioButton_dinInside, "radioButton_dinInside");
			this.radioButton_dinInside.Name = "radioButton_dinInside";
			this.radioButton_dinInside.TabStop = true;
			this.radioButton_dinInside.UseVisualStyleBackColor = true;
			this.groupBox_ain.Controls.Add(this.panel_ain);
			resources.ApplyResources(this.groupBox_ain, "groupBox_ain");
			this.groupBox_ain.Name = "groupBox_ain";
			this.groupBox_ain.TabStop = false;
			this.panel_ain.Controls.Add(this.panel_ain2);
			this.panel_ain.Controls.Add(this.panel_ain1);
			this.panel_ain.Controls.Add(this.checkBox_ain2);
			this.panel_ain.Controls.Add(this.checkBox_ain1);
			this.panel_ain.Controls.Add(this.comboBox_ainOutput);
			this.panel_ain.Controls.Add(this.label5);
			this.panel_ain.Controls.Add(this.panel_ainInOut);
			resources.ApplyResources(this.panel_ain, "panel_ain");
			this.panel_ain.Name = "panel_ain";
			this.panel_ain2.Controls.Add(this.numericUpDown_ain2);
			this.panel_ain2.Controls.Add(this.label4);
			this.panel_ain2.Controls.Add(this.comboBox_ain2Comparison);
			resources.ApplyResources(this.panel_ain2, "panel_ain2");
			this.panel_ain2.Name = "panel_ain2";
			resources.ApplyResources(this.numericUpDown_ain2, "numericUpDown_ain2");
			this.numericUpDown_ain2.Maximum = new decimal(new int[]
			{
				30000,
				0,
				0,
				0
			});
			this.numericUpDown_ain2.Name = "numericUpDown_ain2";
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.comboBox_ain2Comparison.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_ain2Comparison.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_ain2Comparison, "comboBox_ain2Comparison");
			this.comboBox_ain2Comparison.Name = "comboBox_ain2Comparison";
			this.panel_ain1.Controls.Add(this.numericUpDown_ain1);
			this.panel_ain1.Controls.Add(this.label3);
			this.panel_ain1.Controls.Add(this.comboBox_ain1Comparison);
			resources.ApplyResources(this.panel_ain1, "panel_ain1");
			this.panel_ain1.Name = "panel_ain1";
			resources.ApplyResources(this.numericUpDown_ain1, "numericUpDown_ain1");
			this.numericUpDown_ain1.Maximum = new decimal(new int[]
			{
				30000,
				0,
				0,
				0
			});
			this.numericUpDown_ain1.Name = "numericUpDown_ain1";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.comboBox_ain1Comparison.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_ain1Comparison.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_ain1Comparison, "comboBox_ain1Comparison");
			this.comboBox_ain1Comparison.Name = "comboBox_ain1Comparison";
			resources.ApplyResources(this.checkBox_ain2, "checkBox_ain2");
			this.checkBox_ain2.Checked = true;
			this.checkBox_ain2.CheckState = CheckState.Checked;
			this.checkBox_ain2.Name = "checkBox_ain2";
			this.checkBox_ain2.UseVisualStyleBackColor = true;
			this.checkBox_ain2.CheckedChanged += new EventHandler(this.checkBox_ain2_CheckedChanged);
			resources.ApplyResources(this.checkBox_ain1, "checkBox_ain1");
			this.checkBox_ain1.Checked = true;
			this.checkBox_ain1.CheckState = CheckState.Checked;
			this.checkBox_ain1.Name = "checkBox_ain1";
			this.checkBox_ain1.UseVisualStyleBackColor = true;
			this.checkBox_ain1.CheckedChanged += new EventHandler(this.checkBox_ain1_CheckedChanged);
			this.comboBox_ainOutput.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_ainOutput.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_ainOutput, "comboBox_ainOutput");
			this.comboBox_ainOutput.Name = "comboBox_ainOutput";
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.panel_ainInOut.BorderStyle = BorderStyle.FixedSingle;
			this.panel_ainInOut.Controls.Add(this.radioButton_ainOutside);
			this.panel_ainInOut.Controls.Add(this.radioButton_ainInside);
			resources.ApplyResources(this.panel_ainInOut, "panel_ainInOut");
			this.panel_ainInOut.Name = "panel_ainInOut";
			resources.ApplyResources(this.radioButton_ainOutside, "radioButton_ainOutside");
			this.radioButton_ainOutside.Name = "radioButton_ainOutside";
			this.radioButton_ainOutside.TabStop = true;
			this.radioButton_ainOutside.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.radioButton_ainInside, "radioButton_ainInside");
			this.radioButton_ainInside.Name = "radioButton_ainInside";
			this.radioButton_ainInside.TabStop = true;
			this.radioButton_ainInside.UseVisualStyleBackColor = true;
			this.groupBox_additionalParam.Controls.Add(this.panel_additional);
			this.groupBox_additionalParam.Controls.Add(this.checkBox_additionalEnable);
			resources.ApplyResources(this.groupBox_additionalParam, "groupBox_additionalParam");
			this.groupBox_additionalParam.Name = "groupBox_additionalParam";
			this.groupBox_additionalParam.TabStop = false;
			this.panel_additional.Controls.Add(this.label6);
			this.panel_additional.Controls.Add(this.comboBox_additionalParam);
			this.panel_additional.Controls.Add(this.numericUpDown_speed);
			this.panel_additional.Controls.Add(this.comboBox_additionalComparison);
			this.panel_additional.Controls.Add(this.comboBox_additionalOutput);
			this.panel_additional.Controls.Add(this.label7);
			this.panel_additional.Controls.Add(this.panel_additionalInOut);
			resources.ApplyResources(this.panel_additional, "panel_additional");
			this.panel_additional.Name = "panel_additional";
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			this.comboBox_additionalParam.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_additionalParam.FormattingEnabled = true;
			this.comboBox_additionalParam.Items.AddRange(new object[]
			{
				resources.GetString("comboBox_additionalParam.Items")
			});
			resources.ApplyResources(this.comboBox_additionalParam, "comboBox_additionalParam");
			this.comboBox_additionalParam.Name = "comboBox_additionalParam";
			resources.ApplyResources(this.numericUpDown_speed, "numericUpDown_speed");
			this.numericUpDown_speed.Maximum = new decimal(new int[]
			{
				200,
				0,
				0,
				0
			});
			this.numericUpDown_speed.Name = "numericUpDown_speed";
			this.comboBox_additionalComparison.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_additionalComparison.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_additionalComparison, "comboBox_additionalComparison");
			this.comboBox_additionalComparison.Name = "comboBox_additionalComparison";
			this.comboBox_additionalOutput.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_additionalOutput.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_additionalOutput, "comboBox_additionalOutput");
			this.comboBox_additionalOutput.Name = "comboBox_additionalOutput";
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			this.panel_additionalInOut.BorderStyle = BorderStyle.FixedSingle;
			this.panel_additionalInOut.Controls.Add(this.radioButton_additionalOutside);
			this.panel_additionalInOut.Controls.Add(this.radioButton_additionalInside);
			resources.ApplyResources(this.panel_additionalInOut, "panel_additionalInOut");
			this.panel_additionalInOut.Name = "panel_additionalInOut";
			resources.ApplyResources(this.radioButton_additionalOutside, "radioButton_additionalOutside");
			this.radioButton_additionalOutside.Name = "radioButton_additionalOutside";
			this.radioButton_additionalOutside.TabStop = true;
			this.radioButton_additionalOutside.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.radioButton_additionalInside, "radioButton_additionalInside");
			this.radioButton_additionalInside.Name = "radioButton_additionalInside";
			this.radioButton_additionalInside.TabStop = true;
			this.radioButton_additionalInside.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.checkBox_additionalEnable, "checkBox_additionalEnable");
			this.checkBox_additionalEnable.Checked = true;
			this.checkBox_additionalEnable.CheckState = CheckState.Checked;
			this.checkBox_additionalEnable.Name = "checkBox_additionalEnable";
			this.checkBox_additionalEnable.UseVisualStyleBackColor = true;
			this.checkBox_additionalEnable.CheckedChanged += new EventHandler(this.checkBox_additionalEnable_CheckedChanged);
			resources.ApplyResources(this.button_geozoneList, "button_geozoneList");
			this.button_geozoneList.Name = "button_geozoneList";
			this.button_geozoneList.UseVisualStyleBackColor = true;
			this.button_geozoneList.Click += new EventHandler(this.button_geozoneList_Click);
			resources.ApplyResources(this.button_close, "button_close");
			this.button_close.Name = "button_close";
			this.button_close.UseVisualStyleBackColor = true;
			this.button_close.Click += new EventHandler(this.button_close_Click);
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel_group, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.panel1, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.button_close, 0, 3);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			resources.ApplyResources(this.tableLayoutPanel_group, "tableLayoutPanel_group");
			this.tableLayoutPanel_group.Controls.Add(this.label8, 0, 0);
			this.tableLayoutPanel_group.Controls.Add(this.comboBox_group, 1, 0);
			this.tableLayoutPanel_group.Name = "tableLayoutPanel_group";
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			this.comboBox_group.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_group.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_group, "comboBox_group");
			this.comboBox_group.Name = "comboBox_group";
			this.comboBox_group.SelectedIndexChanged += new EventHandler(this.comboBox_group_SelectedIndexChanged);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.tableLayoutPanel2);
			this.panel1.Name = "panel1";
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.groupBox_border, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.groupBox_din, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.groupBox_ain, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.groupBox_additionalParam, 0, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.bEnableIO, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.button_geozoneList, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			resources.ApplyResources(this.bEnableIO, "bEnableIO");
			this.bEnableIO.Name = "bEnableIO";
			this.bEnableIO.UseVisualStyleBackColor = true;
			this.bEnableIO.Click += new EventHandler(this.bEnableIO_Click);
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.tableLayoutPanel);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "GeozoneSettings";
			base.FormClosing += new FormClosingEventHandler(this.GeozoneSettings_FormClosing);
			base.Load += new EventHandler(this.GeozoneSettings_Load);
			this.groupBox_border.ResumeLayout(false);
			this.groupBox_border.PerformLayout();
			((ISupportInitialize)this.nudDoutTimer).EndInit();
			this.panel_borderInOut.ResumeLayout(false);
			this.panel_borderInOut.PerformLayout();
			this.groupBox_din.ResumeLayout(false);
			this.panel_din.ResumeLayout(false);
			this.panel_din.PerformLayout();
			this.panel_din6.ResumeLayout(false);
			this.panel_din6.PerformLayout();
			this.panel_din5.ResumeLayout(false);
			this.panel_din5.PerformLayout();
			this.panel_ignition.ResumeLayout(false);
			this.panel_ignition.PerformLayout();
			((ISupportInitialize)this.ignition_duration).EndInit();
			((ISupportInitialize)this.ignition_delay).EndInit();
			this.panel_ignition_on.ResumeLayout(false);
			this.panel_ignition_on.PerformLayout();
			this.panel_din4.ResumeLayout(false);
			this.panel_din4.PerformLayout();
			this.panel_din3.ResumeLayout(false);
			this.panel_din3.PerformLayout();
			this.panel_din2.ResumeLayout(false);
			this.panel_din2.PerformLayout();
			this.panel_din1.ResumeLayout(false);
			this.panel_din1.PerformLayout();
			this.panel_dinInOut.ResumeLayout(false);
			this.panel_dinInOut.PerformLayout();
			this.groupBox_ain.ResumeLayout(false);
			this.panel_ain.ResumeLayout(false);
			this.panel_ain.PerformLayout();
			this.panel_ain2.ResumeLayout(false);
			this.panel_ain2.PerformLayout();
			((ISupportInitialize)this.numericUpDown_ain2).EndInit();
			this.panel_ain1.ResumeLayout(false);
			this.panel_ain1.PerformLayout();
			((ISupportInitialize)this.numericUpDown_ain1).EndInit();
			this.panel_ainInOut.ResumeLayout(false);
			this.panel_ainInOut.PerformLayout();
			this.groupBox_additionalParam.ResumeLayout(false);
			this.groupBox_additionalParam.PerformLayout();
			this.panel_additional.ResumeLayout(false);
			this.panel_additional.PerformLayout();
			((ISupportInitialize)this.numericUpDown_speed).EndInit();
			this.panel_additionalInOut.ResumeLayout(false);
			this.panel_additionalInOut.PerformLayout();
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.tableLayoutPanel_group.ResumeLayout(false);
			this.tableLayoutPanel_group.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Copies one GeoConfig record into the controls. geoConfig must point to a valid record
		/// first. Layout: 0 border, 2 and 24 DIN low and high halves, 4/8/12 AIN1/AIN2/speed, 16
		/// DOUT timer, 18 ignition flags, 20 ignition delay, 22 ignition duration.
		/// </summary>
		private unsafe void loadParameters()
		{
			// The output lists are refilled before loadGeoParam, which selects items by name and
			// would otherwise find nothing.
			this.addChannelNames(this.comboBox_borderOutput);
			this.addChannelNames(this.comboBox_dinOutput);
			this.addChannelNames(this.comboBox_ainOutput);
			this.addChannelNames(this.comboBox_additionalOutput);
			// The border word is the ushort at offset 0 of the record.
			this.borderParam = new GeozoneBorderParameter(*(ushort*)this.geoConfig);
			this.checkBox_entering.Checked = this.borderParam.entering;
			this.checkBox_leaving.Checked = this.borderParam.leaving;
			// The DIN word is 32 bits split into two halves: low 0x0012 at offset 2 and high
			// 0x0003 at offset 24 give 0x00030012. saveParameters splits it back the same way.
			this.dinParam = new GeozoneDinParameter((uint)(*(ushort*)((IntPtr)this.geoConfig + 2) | (int)(*(ushort*)((IntPtr)this.geoConfig + 24)) << 16));
			// Each analog word is a 32-bit field read as int and reinterpreted as uint, so the
			// sign bit becomes bit 31 of the config.
			this.ain1Param = new GeozoneAnalogParameter((uint)(*(int*)((IntPtr)this.geoConfig + 4)));
			this.ain2Param = new GeozoneAnalogParameter((uint)(*(int*)((IntPtr)this.geoConfig + 8)));
			this.speedParam = new GeozoneAnalogParameter((uint)(*(int*)((IntPtr)this.geoConfig + 12)));
			// The control's maximum of 65535 matches the ushort field, so any stored value fits.
			this.nudDoutTimer.Value = *(ushort*)((IntPtr)this.geoConfig + 16);
			// The border section has no inside/outside choice, so only its output and enable box
			// are loaded.
			this.loadGeoParam(this.borderParam, this.checkBox_borderEnable, this.comboBox_borderOutput, null, null);
			// Indexes 0 to 5 of the DIN word map to DIN1 to DIN6.
			this.loadDin(0, this.checkBox_din1, this.radioButton_din1High, this.radioButton_din1Low);
			this.loadDin(1, this.checkBox_din2, this.radioButton_din2High, this.radioButton_din2Low);
			this.loadDin(2, this.checkBox_din3, this.radioButton_din3High, this.radioButton_din3Low);
			this.loadDin(3, this.checkBox_din4, this.radioButton_din4High, this.radioButton_din4Low);
			this.loadDin(4, this.checkBox_din5, this.radioButton_din5High, this.radioButton_din5Low);
			this.loadDin(5, this.checkBox_din6, this.radioButton_din6High, this.radioButton_din6Low);
			// DIN has no single enable box. Whether its output is editable follows from the
			// individual DIN and ignition checkboxes, through updateDINStatus.
			this.loadGeoParam(this.dinParam, null, this.comboBox_dinOutput, this.radioButton_dinInside, this.radioButton_dinOutside);
			// Both are reset on every load, so a previous group's ignition state is not carried
			// over before the hardware checks decide again.
			this.checkbox_ignition.Enabled = false;
			this.ignition_warning.Visible = false;
			// Group 0 never offers the ignition condition. Its ignition fields are overwritten in
			// the record itself (flags 0, delay 60, duration 12) before they are read below.
			if (this.comboBox_group.SelectedIndex == 0)
			{
				*(sbyte*)((IntPtr)this.geoConfig + 18) = 0;
				*(short*)((IntPtr)this.geoConfig + 20) = 60;
				*(short*)((IntPtr)this.geoConfig + 22) = 12;
			}
			else if (HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TDP3_v3,
				HW.MT300T2_V2_3,
				HW.MT550_CH,
				HW.Oika,
				HW.Oika_Eco,
				HW.HCV4_5,
				HW.VISTA_11,
				HW.VISTA_11_Mining,
				HW.Vista_111,
				HW.ELA111,
				HW.ELA111_Mining
			}) || HardwareVersion.Current.IsTrace5ESP())
			{
				// Enabled is turned on only here. The warning branch below may turn it off again
				// for the same group.
				this.checkbox_ignition.Enabled = true;
			}
			// On the listed hardware, in a non-zero group, a zero profile byte at offset 1832
			// forces the ignition condition off and shows the warning. Otherwise bit 0 of the
			// flags decides.
			if (this.comboBox_group.SelectedIndex != 0 && (HardwareVersion.Current.IsAnyOf(new HW[]
			{
				HW.TDP3_v3,
				HW.MT300T2_V2_3,
				HW.MT550_CH,
				HW.Oika,
				HW.Oika_Eco,
				HW.HCV4_5,
				HW.VISTA_11,
				HW.VISTA_11_Mining,
				HW.Vista_111,
				HW.ELA111,
				HW.ELA111_Mining
			}) || HardwareVersion.Current.IsTrace5ESP()) && *(byte*)((IntPtr)Module1.profile_for_config + (int)Utils.PROFILE.OSTATE_ON) == 0)
			{
				this.ignition_warning.Visible = true;
				this.checkbox_ignition.Enabled = false;
				// Unchecking fires checkbox_ignition_CheckedChanged, which restores the full DIN
				// output list.
				this.checkbox_ignition.Checked = false;
			}
			else
			{
				this.checkbox_ignition.Checked = ((*(byte*)((IntPtr)this.geoConfig + 18) & 1) != 0);
			}
			// Flag bits at offset 18: 1 ignition condition, 2 ignition off (clear means on), 4
			// delay enabled, 8 duration enabled, 16 once. For example, 0x0D means condition on,
			// ignition on, delay and duration enabled.
			this.ignition_on.Checked = ((*(byte*)((IntPtr)this.geoConfig + 18) & 2) == 0);
			// Both radios are set from the same bit, so exactly one of them ends up checked.
			this.ignition_off.Checked = ((*(byte*)((IntPtr)this.geoConfig + 18) & 2) != 0);
			this.ignition_enable_delay.Checked = ((*(byte*)((IntPtr)this.geoConfig + 18) & 4) != 0);
			this.ignition_enable_duration.Checked = ((*(byte*)((IntPtr)this.geoConfig + 18) & 8) != 0);
			this.ignition_once.Checked = ((*(byte*)((IntPtr)this.geoConfig + 18) & 16) != 0);
			// Stored delay and duration must lie in 1..3600, the range of these controls;
			// NumericUpDown rejects a Value outside its range.
			this.ignition_delay.Value = *(ushort*)((IntPtr)this.geoConfig + 20);
			this.ignition_duration.Value = *(ushort*)((IntPtr)this.geoConfig + 22);
			// AIN1 and AIN2 share one output combo and one inside/outside pair. The loaded values
			// come from AIN1; AIN2 contributes only its enabled state.
			this.loadGeoParam(this.ain1Param, this.checkBox_ain1, this.comboBox_ainOutput, this.radioButton_ainInside, this.radioButton_ainOutside);
			// Calling loadGeoParam for AIN2 would overwrite the shared controls, so AIN2 only sets
			// its own checkbox.
			this.checkBox_ain2.Checked = this.ain2Param.enabled;
			this.loadGeoParam(this.speedParam, this.checkBox_additionalEnable, this.comboBox_additionalOutput, this.radioButton_additionalInside, this.radioButton_additionalOutside);
			// Each parameter fills its own comparison combo and numeric box.
			this.loadAnalogParam(this.ain1Param, this.comboBox_ain1Comparison, this.numericUpDown_ain1);
			this.loadAnalogParam(this.ain2Param, this.comboBox_ain2Comparison, this.numericUpDown_ain2);
			this.loadAnalogParam(this.speedParam, this.comboBox_additionalComparison, this.numericUpDown_speed);
			// comboBox_additionalParam holds a single item.
			this.comboBox_additionalParam.SelectedIndex = 0;
			// On Trace5 the DIN and AIN groups are hidden but still loaded. They are written back
			// unchanged on close.
			if (HardwareVersion.Current.DeviceType == HW.Trace5)
			{
				this.groupBox_din.Visible = false;
				this.groupBox_ain.Visible = false;
			}
		}

		/// <summary>
		/// Rebuilds a channel list from scratch. Any earlier selection in the box is lost, and the
		/// caller must set it again.
		/// </summary>
		private void addChannelNames(ComboBox box)
		{
			box.Items.Clear();
			// None is always entry 0, which the index-0 fallbacks in loadGeoParam and
			// loadAnalogParam rely on.
			box.Items.Add(this.outputChan.getChannelName(OutputChannel.Channel.None));
			// Geo channel names follow None, in the order getGeoChannelNames returns them.
			box.Items.AddRange(this.outputChan.getGeoChannelNames());
		}

		private void GeozoneSettings_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Every close path saves, and the values are written straight into the record. There
			// is no way to discard edits.
			this.saveParameters();
		}

		/// <summary>
		/// Reads the controls back into the current record, so geoConfig must still point at the
		/// group whose values are shown. The ignition flag byte at offset 18 is cleared and rebuilt
		/// bit by bit; with every box ticked and ignition off chosen it becomes 1|2|4|8|16 = 31.
		/// Delay and duration pass through Convert.ToUInt16, which cannot overflow here because
		/// those controls stop at 3600.
		/// </summary>
		private unsafe void saveParameters()
		{
			// The output and enable state are saved before the entering and leaving flags. All
			// three end up in borderParam.config, which is packed at the end.
			this.saveGeoParam(this.borderParam, this.checkBox_borderEnable, this.comboBox_borderOutput, null);
			this.borderParam.entering = this.checkBox_entering.Checked;
			this.borderParam.leaving = this.checkBox_leaving.Checked;
			// Passing null as the enable box leaves dinParam.enabled as it was loaded.
			this.saveGeoParam(this.dinParam, null, this.comboBox_dinOutput, this.radioButton_dinOutside);
			// Only the low radio is passed, so low unchecked is stored as high.
			this.saveDin(0, this.checkBox_din1, this.radioButton_din1Low);
			this.saveDin(1, this.checkBox_din2, this.radioButton_din2Low);
			this.saveDin(2, this.checkBox_din3, this.radioButton_din3Low);
			this.saveDin(3, this.checkBox_din4, this.radioButton_din4Low);
			this.saveDin(4, this.checkBox_din5, this.radioButton_din5Low);
			this.saveDin(5, this.checkBox_din6, this.radioButton_din6Low);
			*(sbyte*)((IntPtr)this.geoConfig + 18) = 0;
			*(byte*)((IntPtr)this.geoConfig + 18) |= (byte)(this.checkbox_ignition.Checked ? 1 : 0);
			*(byte*)((IntPtr)this.geoConfig + 18) |= (byte)(this.ignition_off.Checked ? 2 : 0);
			*(byte*)((IntPtr)this.geoConfig + 18) |= (byte)(this.ignition_enable_delay.Checked ? 4 : 0);
			*(byte*)((IntPtr)this.geoConfig + 18) |= (byte)(this.ignition_enable_duration.Checked ? 8 : 0);
			*(byte*)((IntPtr)this.geoConfig + 18) |= (byte)(this.ignition_once.Checked ? 16 : 0);
			*(ushort*)((IntPtr)this.geoConfig + 20) = Convert.ToUInt16(this.ignition_delay.Value);
			*(ushort*)((IntPtr)this.geoConfig + 22) = Convert.ToUInt16(this.ignition_duration.Value);
			// Both AIN parameters get the same output channel and inside/outside setting, taken
			// from the shared controls.
			this.saveGeoParam(this.ain1Param, this.checkBox_ain1, this.comboBox_ainOutput, this.radioButton_ainOutside);
			this.saveGeoParam(this.ain2Param, this.checkBox_ain2, this.comboBox_ainOutput, this.radioButton_ainOutside);
			this.saveAnalogParam(this.ain1Param, this.comboBox_ain1Comparison, this.numericUpDown_ain1);
			this.saveAnalogParam(this.ain2Param, this.comboBox_ain2Comparison, this.numericUpDown_ain2);
			// Each param object must be fully updated before its config is packed back below.
			this.saveAnalogParam(this.speedParam, this.comboBox_additionalComparison, this.numericUpDown_speed);
			this.saveGeoParam(this.speedParam, this.checkBox_additionalEnable, this.comboBox_additionalOutput, this.radioButton_additionalOutside);
			*(short*)this.geoConfig = (short)this.borderParam.config;
			// The reverse of the split on load: low 16 bits go to offset 2, high 16 bits to offset
			// 24.
			uint config = this.dinParam.config;
			*(short*)((IntPtr)this.geoConfig + 2) = (short)(config & 65535U);
			*(short*)((IntPtr)this.geoConfig + 24) = (short)((config & 4294901760U) >> 16);
			*(int*)((IntPtr)this.geoConfig + 4) = (int)this.ain1Param.longConfig;
			*(int*)((IntPtr)this.geoConfig + 8) = (int)this.ain2Param.longConfig;
			*(int*)((IntPtr)this.geoConfig + 12) = (int)this.speedParam.longConfig;
			*(ushort*)((IntPtr)this.geoConfig + 16) = Convert.ToUInt16(this.nudDoutTimer.Value);
		}

		/// <summary>
		/// Copies one DIN entry into its checkbox and radio pair.
		/// </summary>
		private void loadDin(int index, CheckBox enable, RadioButton high, RadioButton low)
		{
			DinConfig din_setting = this.dinParam.getDinConfig(index);
			// Both radios share one panel, so checking one clears the other.
			if (din_setting.low)
			{
				low.Checked = true;
			}
			else
			{
				high.Checked = true;
			}
			// Setting enable last may fire that DIN's CheckedChanged, which enables or disables
			// its panel and refreshes the DIN output state.
			enable.Checked = din_setting.enabled;
		}

		private void saveDin(int index, CheckBox enable, RadioButton low)
		{
			this.dinParam.setDinConfig(index, new DinConfig(enable.Checked, low.Checked));
		}

		/// <summary>
		/// Shared by all sections. A null enable box or null radio leaves that control untouched,
		/// which is how the border and DIN sections skip the parts they lack.
		/// </summary>
		private void loadGeoParam(GeozoneParameter param, CheckBox enable, ComboBox outputChannel, RadioButton inside, RadioButton outside)
		{
			try
			{
				// If the lookup throws, the selection falls back to None at index 0.
				outputChannel.SelectedItem = this.outputChan.getChannelName(param.outputChannel);
			}
			catch (Exception)
			{
				outputChannel.SelectedIndex = 0;
			}
			// When outside is set but the outside radio is null, nothing changes, so the section
			// keeps whichever radio was checked before.
			if (param.outside)
			{
				if (outside != null)
				{
					outside.Checked = true;
				}
			}
			else if (inside != null)
			{
				inside.Checked = true;
			}
			if (enable != null)
			{
				enable.Checked = param.enabled;
			}
		}

		/// <summary>
		/// Mirrors loadGeoParam, but reads only the outside radio because the inside radio is its
		/// complement. A null enable or outside argument leaves that field of param as it was.
		/// </summary>
		private void saveGeoParam(GeozoneParameter param, CheckBox enable, ComboBox outputChannel, RadioButton outside)
		{
			try
			{
				// An empty selection makes SelectedItem null. The resulting exception is caught
				// and stored as None.
				param.outputChannel = this.outputChan.getChannel(outputChannel.SelectedItem.ToString());
			}
			catch (Exception)
			{
				param.outputChannel = OutputChannel.Channel.None;
			}
			if (enable != null)
			{
				param.enabled = enable.Checked;
			}
			if (outside != null)
			{
				param.outside = outside.Checked;
			}
		}

		/// <summary>
		/// The comparison list is rebuilt on each load from comparisonValues, so its order is that
		/// of the comparisonItems map.
		/// </summary>
		private void loadAnalogParam(GeozoneAnalogParameter param, ComboBox comparison, NumericUpDown threshold)
		{
			comparison.Items.Clear();
			comparison.Items.AddRange(this.comparisonValues);
			try
			{
				// A comparison value missing from the map throws KeyNotFoundException and falls
				// back to the first entry.
				comparison.SelectedItem = this.comparisonItems[param.comparison];
			}
			catch (Exception)
			{
				comparison.SelectedIndex = 0;
			}
			// Only the upper bound is clamped. For example, a stored 35000 shows as 30000 on an
			// AIN control and is saved back as 30000.
			decimal threshold_value = threshold.Maximum;
			// ParamToVoltage converts the stored threshold to the displayed unit before clamping,
			// and saveAnalogParam converts it back with VoltageToParam.
			threshold.Value = Math.Min((decimal)PelmeRa.Utils.ParamToVoltage(param.threshold), threshold_value);
		}

		/// <summary>
		/// Reverse of loadAnalogParam: comparisonItemsInv turns the shown text back into a
		/// Comparison.
		/// </summary>
		private void saveAnalogParam(GeozoneAnalogParameter param, ComboBox comparison, NumericUpDown threshold)
		{
			// This needs a selected item, which loadAnalogParam always sets.
			param.comparison = this.comparisonItemsInv[comparison.SelectedItem.ToString()];
			// The cast drops any fractional part.
			int thresholdValue = (int)threshold.Value;
			// The threshold, now in whole display units, is converted back into the stored
			// parameter form.
			param.threshold = PelmeRa.Utils.VoltageToParam(thresholdValue);
		}

		/// <summary>
		/// Closing raises FormClosing, which saves the current group.
		/// </summary>
		private void button_close_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void button_geozoneList_Click(object sender, EventArgs e)
		{
			// Opens GeozoneList modally and passes it the grouping flag set in the constructor.
			new GeozoneList(this.groupingEnabled).ShowDialog();
		}

		/// <summary>
		/// The sender must be a CheckBox; the cast throws for any other control.
		/// </summary>
		private void processEnableChanged(object checkBox, Control control)
		{
			CheckBox cb = (CheckBox)checkBox;
			control.Enabled = cb.Checked;
		}

		/// <summary>
		/// Every DIN and ignition handler calls this, so the output combo and inside/outside panel
		/// reflect the current set of checked conditions.
		/// </summary>
		private void updateDINStatus()
		{
			// Ignition counts as a DIN condition, so the output stays editable when only ignition
			// is checked.
			bool enabled = this.checkBox_din1.Checked || this.checkBox_din2.Checked || this.checkBox_din3.Checked || this.checkBox_din4.Checked || this.checkBox_din5.Checked || this.checkBox_din6.Checked || this.checkbox_ignition.Checked;
			this.comboBox_dinOutput.Enabled = enabled;
			this.panel_dinInOut.Enabled = enabled;
		}

		private void updateAINStatus()
		{
			// While either AIN is checked, the shared output and inside/outside controls stay
			// editable.
			bool enabled = this.checkBox_ain1.Checked || this.checkBox_ain2.Checked;
			this.comboBox_ainOutput.Enabled = enabled;
			this.panel_ainInOut.Enabled = enabled;
		}

		/// <summary>
		/// The border enable box governs both the entering/leaving panel and the output timer.
		/// </summary>
		private void checkBox_borderEnable_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.panel_borderInOut);
			this.nudDoutTimer.Enabled = this.checkBox_borderEnable.Checked;
			this.lDOutTimer.Enabled = this.checkBox_borderEnable.Checked;
		}

		private void checkBox_additionalEnable_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.panel_additional);
		}

		private void checkBox_din1_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.panel_din1);
			this.updateDINStatus();
		}

		private void checkBox_din2_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.panel_din2);
			this.updateDINStatus();
		}

		private void checkBox_din3_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.panel_din3);
			this.updateDINStatus();
		}

		private void checkBox_din4_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.panel_din4);
			this.updateDINStatus();
		}

		private void checkBox_din5_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.panel_din5);
			this.updateDINStatus();
		}

		private void checkBox_din6_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.panel_din6);
			this.updateDINStatus();
		}

		private void checkBox_ain1_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.panel_ain1);
			this.updateAINStatus();
		}

		private void checkBox_ain2_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.panel_ain2);
			this.updateAINStatus();
		}

		private void checkBox_leaving_CheckedChanged(object sender, EventArgs e)
		{
			this.enteringLeavingCheckedChanged();
		}

		private void checkBox_entering_CheckedChanged(object sender, EventArgs e)
		{
			this.enteringLeavingCheckedChanged();
		}

		private void enteringLeavingCheckedChanged()
		{
			// With both entering and leaving checked, "Blocking" cannot be chosen. Remove does
			// nothing if it is absent.
			if (this.checkBox_entering.Checked && this.checkBox_leaving.Checked)
			{
				// Items.Remove matches by equality, so only an entry whose text equals the
				// localized string is removed.
				this.comboBox_borderOutput.Items.Remove(this.rm.GetString("Blocking"));
				return;
			}
			// "Blocking" is re-added only if the channel list offers it, and it goes to the end of
			// the list.
			if (!this.comboBox_borderOutput.Items.Contains(this.rm.GetString("Blocking")))
			{
				List<string> geoChannelNames = new List<string>(this.outputChan.getGeoChannelNames());
				if (geoChannelNames.Contains(this.rm.GetString("Blocking")))
				{
					this.comboBox_borderOutput.Items.Add(this.rm.GetString("Blocking"));
				}
			}
		}

		/// <summary>
		/// Toggling ignition enables or disables its two panels and swaps the DIN output list
		/// between the restricted and full sets.
		/// </summary>
		private void checkbox_ignition_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.panel_ignition_on);
			this.processEnableChanged(sender, this.panel_ignition);
			// The selection is captured before Items.Clear, which resets it.
			object prevSelectedItem = this.comboBox_dinOutput.SelectedItem;
			if (this.checkbox_ignition.Checked)
			{
				// With ignition checked, only None and, where available, Block are offered.
				this.comboBox_dinOutput.Items.Clear();
				this.comboBox_dinOutput.Items.Add(this.outputChan.getChannelName(OutputChannel.Channel.None));
				if (this.outputChan.isChannelAvailable(OutputChannel.Channel.Block))
				{
					this.comboBox_dinOutput.Items.Add(this.outputChan.getChannelName(OutputChannel.Channel.Block));
				}
			}
			else
			{
				// Unchecking restores None plus every geo channel name.
				this.addChannelNames(this.comboBox_dinOutput);
			}
			// The previous choice is kept if it is still offered; otherwise the selection falls
			// back to None.
			if (prevSelectedItem != null && this.comboBox_dinOutput.Items.Contains(prevSelectedItem))
			{
				this.comboBox_dinOutput.SelectedItem = prevSelectedItem;
			}
			else
			{
				this.comboBox_dinOutput.SelectedItem = this.outputChan.getChannelName(OutputChannel.Channel.None);
			}
			this.updateDINStatus();
		}

		private void ignition_enable_delay_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.ignition_delay);
		}

		private void ignition_enable_duration_CheckedChanged(object sender, EventArgs e)
		{
			this.processEnableChanged(sender, this.ignition_duration);
		}

		/// <summary>
		/// Runs once, before any group is shown. outputChan and the comparison maps must exist
		/// before the first loadParameters, which the SelectedIndex assignment below triggers.
		/// </summary>
		private void GeozoneSettings_Load(object sender, EventArgs e)
		{
			this.outputChan = new OutputChannel();
			this.comparisonItems = new Dictionary<GeozoneAnalogParameter.Comparison, string>
			{
				{ GeozoneAnalogParameter.Comparison.Equals, this.rm.GetString("Equal") },
				{ GeozoneAnalogParameter.Comparison.LessThan, this.rm.GetString("LessThan") },
				{ GeozoneAnalogParameter.Comparison.GreaterThan, this.rm.GetString("GreaterThan") }
			};
			// The inverse map is keyed by the localized text, so the three strings must differ;
			// ToDictionary throws ArgumentException on a duplicate key.
			this.comparisonItemsInv = this.comparisonItems.ToDictionary(item => item.Value, item => item.Key);
			this.comparisonValues = this.comparisonItems.Values.ToArray();
			// Groups are labelled from 1, so combo index i stands for group i + 1 and selects
			// record i.
			for (int group = 1; group <= Module1.GEOZONE_GROUPS; group++)
			{
				this.comboBox_group.Items.Add(string.Format(this.rm.GetString("GeozoneGroup"), group));
			}
			// Selecting the first group loads its record.
			this.comboBox_group.SelectedIndex = 0;
		}

		/// <summary>
		/// Keeps what was set for the previous group, then shows the record of the selected one.
		/// </summary>
		private unsafe void comboBox_group_SelectedIndexChanged(object sender, EventArgs e)
		{
			// geoConfig is null on the first selection, so nothing is saved before the first load.
			if (this.geoConfig != null)
			{
				this.saveParameters();
			}
			// Pointer arithmetic on GeoConfig* steps whole records: index 2 points two record
			// sizes past the GEOZONES offset in the profile buffer.
			this.geoConfig = (GeoConfig*)(Module1.profile_for_config + (int)Utils.PROFILE.GEOZONES) + this.comboBox_group.SelectedIndex;
			this.loadParameters();
		}

		/// <summary>
		/// Opens the preset I/O dialog with the geofencing and geozone group I/O entries.
		/// </summary>
		private void bEnableIO_Click(object sender, EventArgs e)
		{
			List<autoIOfill.eIOlist> geozoneIOs = new List<autoIOfill.eIOlist>();
			geozoneIOs.Add(autoIOfill.eIOlist.Geofencing);
			geozoneIOs.Add(autoIOfill.eIOlist.GeozoneGroup);
			new addPresetIO(geozoneIOs, 0).ShowDialog(this);
		}

		/// <summary>
		/// Localized lookups for the comparison texts, the group captions and the "Blocking" entry.
		/// </summary>
		private ResourceManager rm;

		/// <summary>
		/// Maps each comparison to its localized display text.
		/// </summary>
		private Dictionary<GeozoneAnalogParameter.Comparison, string> comparisonItems;

		/// <summary>
		/// Maps display text back to a comparison; saveAnalogParam uses it.
		/// </summary>
		private Dictionary<string, GeozoneAnalogParameter.Comparison> comparisonItemsInv;

		/// <summary>
		/// Decoded parameter objects for the current group. loadParameters replaces them and
		/// saveParameters packs them back.
		/// </summary>
		private GeozoneBorderParameter borderParam;

		private GeozoneDinParameter dinParam;

		private GeozoneAnalogParameter ain1Param;

		private GeozoneAnalogParameter ain2Param;

		private GeozoneAnalogParameter speedParam;

		private bool groupingEnabled;

		/// <summary>
		/// Display order of the comparison combos.
		/// </summary>
		private string[] comparisonValues;

		/// <summary>
		/// Converts between output channels and their display names; created in Load.
		/// </summary>
		private OutputChannel outputChan;

		/// <summary>
		/// Points into the profile buffer at the selected group's record, and is null until the
		/// first selection.
		/// </summary>
		private unsafe GeoConfig* geoConfig;

		private Label lDOutTimer;

		private NumericUpDown nudDoutTimer;

		private TableLayoutPanel tableLayoutPanel1;

		private Button bEnableIO;

		private CheckBox checkbox_ignition;

		private Panel panel_ignition_on;

		private RadioButton ignition_off;

		private RadioButton ignition_on;

		private Label DOUT_duration;

		private Label DOUT_activation_delay;

		private NumericUpDown ignition_duration;

		private NumericUpDown ignition_delay;

		private CheckBox ignition_once;

		private CheckBox ignition_enable_duration;

		private CheckBox ignition_enable_delay;

		private ComboBox comboBox_dinOutput;

		private Panel panel_ignition;

		private Label ignition_warning;

		private CheckBox checkBox_din6;

		private Panel panel_din6;

		private RadioButton radioButton_din6Low;

		private RadioButton radioButton_din6High;

		private Panel panel_din5;

		private RadioButton radioButton_din5Low;

		private RadioButton radioButton_din5High;

		private CheckBox checkBox_din5;

		private Panel panel1;

		private TableLayoutPanel tableLayoutPanel2;

		/// <summary>
		/// Output combos paired with their labels, filled in the constructor.
		/// </summary>
		private ComboBoxWithLabel[] outputControls;

		private GroupBox groupBox_border;

		private ComboBox comboBox_borderOutput;

		private Label label1;

		private CheckBox checkBox_borderEnable;

		private GroupBox groupBox_din;

		private GroupBox groupBox_ain;

		private GroupBox groupBox_additionalParam;

		private ComboBox comboBox_additionalOutput;

		private Label label7;

		private Panel panel_additionalInOut;

		private RadioButton radioButton_additionalOutside;

		private RadioButton radioButton_additionalInside;

		private Label label6;

		private ComboBox comboBox_additionalComparison;

		private ComboBox comboBox_additionalParam;

		private CheckBox checkBox_additionalEnable;

		private Button button_geozoneList;

		private Button button_close;

		private NumericUpDown numericUpDown_speed;

		private Panel panel_borderInOut;

		private CheckBox checkBox_entering;

		private CheckBox checkBox_leaving;

		private Panel panel_din;

		private Label label2;

		private Panel panel_dinInOut;

		private RadioButton radioButton_dinOutside;

		private RadioButton radioButton_dinInside;

		private Panel panel_ain;

		private ComboBox comboBox_ainOutput;

		private Label label5;

		private Panel panel_ainInOut;

		private RadioButton radioButton_ainOutside;

		private RadioButton radioButton_ainInside;

		private Panel panel_additional;

		private TableLayoutPanel tableLayoutPanel;

		private Panel panel_din4;

		private RadioButton radioButton_din4Low;

		private RadioButton radioButton_din4High;

		private Panel panel_din3;

		private RadioButton radioButton_din3High;

		private RadioButton radioButton_din3Low;

		private Panel panel_din2;

		private RadioButton radioButton_din2High;

		private RadioButton radioButton_din2Low;

		private Panel panel_din1;

		private RadioButton radioButton_din1High;

		private RadioButton radioButton_din1Low;

		private CheckBox checkBox_din4;

		private CheckBox checkBox_din3;

		private CheckBox checkBox_din2;

		private CheckBox checkBox_din1;

		private Panel panel_ain2;

		private NumericUpDown numericUpDown_ain2;

		private Label label4;

		private ComboBox comboBox_ain2Comparison;

		private Panel panel_ain1;

		private NumericUpDown numericUpDown_ain1;

		private Label label3;

		private ComboBox comboBox_ain1Comparison;

		private CheckBox checkBox_ain2;

		private CheckBox checkBox_ain1;

		private TableLayoutPanel tableLayoutPanel_group;

		private Label label8;

		private ComboBox comboBox_group;

		private IContainer components;
	}
}
