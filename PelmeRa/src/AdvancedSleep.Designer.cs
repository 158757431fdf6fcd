namespace PelmeRa
{
    partial class AdvancedSleep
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedSleep));
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.l_InvalidateTs = new System.Windows.Forms.Label();
            this.cmbBatCharge = new System.Windows.Forms.ComboBox();
            this.lBatCharge = new System.Windows.Forms.Label();
            this.cB_InvalidateTs = new System.Windows.Forms.CheckBox();
            this.lbl_mode = new System.Windows.Forms.Label();
            this.lbl_led_indication = new System.Windows.Forms.Label();
            this.cb_led_indication = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_PowerSupplyConditions = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.nudWakeUpVoltageHigh = new System.Windows.Forms.NumericUpDown();
            this.nudWakeUpVoltageLow = new System.Windows.Forms.NumericUpDown();
            this.cb_UseWakeUpVoltageHigh = new System.Windows.Forms.CheckBox();
            this.cb_UseWakeUpVoltageLow = new System.Windows.Forms.CheckBox();
            this.label_mV_4 = new System.Windows.Forms.Label();
            this.label_mV_5 = new System.Windows.Forms.Label();
            this.cmbDIN6 = new System.Windows.Forms.ComboBox();
            this.cmbDIN5 = new System.Windows.Forms.ComboBox();
            this.labelDIN6 = new System.Windows.Forms.Label();
            this.labelDIN5 = new System.Windows.Forms.Label();
            this.cmbDIN4 = new System.Windows.Forms.ComboBox();
            this.cmbDIN2 = new System.Windows.Forms.ComboBox();
            this.cmbDIN1 = new System.Windows.Forms.ComboBox();
            this.cmbMovement = new System.Windows.Forms.ComboBox();
            this.labelDIN4 = new System.Windows.Forms.Label();
            this.labelDIN2 = new System.Windows.Forms.Label();
            this.labelDIN1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelDIN3 = new System.Windows.Forms.Label();
            this.cmbDIN3 = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.nudPeriodWakeUp = new System.Windows.Forms.NumericUpDown();
            this.bClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.gb_PowerSupplyConditions.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWakeUpVoltageHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWakeUpVoltageLow)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPeriodWakeUp)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBox3, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.tableLayoutPanel2.SetColumnSpan(this.groupBox2, 2);
            this.groupBox2.Controls.Add(this.tableLayoutPanel3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.cmbMode, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.l_InvalidateTs, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.cmbBatCharge, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.lBatCharge, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cB_InvalidateTs, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.lbl_mode, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lbl_led_indication, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.cb_led_indication, 1, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cmbMode
            // 
            resources.ApplyResources(this.cmbMode, "cmbMode");
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.FormattingEnabled = true;
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
            // 
            // l_InvalidateTs
            // 
            resources.ApplyResources(this.l_InvalidateTs, "l_InvalidateTs");
            this.l_InvalidateTs.Name = "l_InvalidateTs";
            // 
            // cmbBatCharge
            // 
            resources.ApplyResources(this.cmbBatCharge, "cmbBatCharge");
            this.cmbBatCharge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBatCharge.FormattingEnabled = true;
            this.cmbBatCharge.Name = "cmbBatCharge";
            // 
            // lBatCharge
            // 
            resources.ApplyResources(this.lBatCharge, "lBatCharge");
            this.lBatCharge.Name = "lBatCharge";
            // 
            // cB_InvalidateTs
            // 
            resources.ApplyResources(this.cB_InvalidateTs, "cB_InvalidateTs");
            this.cB_InvalidateTs.Name = "cB_InvalidateTs";
            this.cB_InvalidateTs.UseVisualStyleBackColor = true;
            // 
            // lbl_mode
            // 
            resources.ApplyResources(this.lbl_mode, "lbl_mode");
            this.lbl_mode.Name = "lbl_mode";
            // 
            // lbl_led_indication
            // 
            resources.ApplyResources(this.lbl_led_indication, "lbl_led_indication");
            this.lbl_led_indication.Name = "lbl_led_indication";
            // 
            // cb_led_indication
            // 
            resources.ApplyResources(this.cb_led_indication, "cb_led_indication");
            this.cb_led_indication.Name = "cb_led_indication";
            this.cb_led_indication.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.tableLayoutPanel2.SetColumnSpan(this.groupBox3, 2);
            this.groupBox3.Controls.Add(this.tableLayoutPanel4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.cmbDIN6, 1, 7);
            this.tableLayoutPanel4.Controls.Add(this.cmbDIN5, 1, 6);
            this.tableLayoutPanel4.Controls.Add(this.labelDIN6, 0, 7);
            this.tableLayoutPanel4.Controls.Add(this.labelDIN5, 0, 6);
            this.tableLayoutPanel4.Controls.Add(this.cmbDIN4, 1, 5);
            this.tableLayoutPanel4.Controls.Add(this.cmbDIN2, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.cmbDIN1, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.cmbMovement, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelDIN4, 0, 5);
            this.tableLayoutPanel4.Controls.Add(this.labelDIN2, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.labelDIN1, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelDIN3, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.cmbDIN3, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.gb_PowerSupplyConditions, 0, 8);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // gb_PowerSupplyConditions
            // 
            resources.ApplyResources(this.gb_PowerSupplyConditions, "gb_PowerSupplyConditions");
            this.tableLayoutPanel4.SetColumnSpan(this.gb_PowerSupplyConditions, 2);
            this.gb_PowerSupplyConditions.Controls.Add(this.tableLayoutPanel6);
            this.gb_PowerSupplyConditions.Name = "gb_PowerSupplyConditions";
            this.gb_PowerSupplyConditions.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.nudWakeUpVoltageHigh, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.nudWakeUpVoltageLow, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.cb_UseWakeUpVoltageHigh, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.cb_UseWakeUpVoltageLow, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.label_mV_4, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.label_mV_5, 2, 1);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // nudWakeUpVoltageHigh
            // 
            resources.ApplyResources(this.nudWakeUpVoltageHigh, "nudWakeUpVoltageHigh");
            this.nudWakeUpVoltageHigh.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudWakeUpVoltageHigh.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.nudWakeUpVoltageHigh.Minimum = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            this.nudWakeUpVoltageHigh.Name = "nudWakeUpVoltageHigh";
            this.nudWakeUpVoltageHigh.Value = new decimal(new int[] {
            13300,
            0,
            0,
            0});
            this.nudWakeUpVoltageHigh.ValueChanged += new System.EventHandler(this.nudWakeUpVoltageHigh_ValueChanged);
            // 
            // nudWakeUpVoltageLow
            // 
            resources.ApplyResources(this.nudWakeUpVoltageLow, "nudWakeUpVoltageLow");
            this.nudWakeUpVoltageLow.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudWakeUpVoltageLow.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.nudWakeUpVoltageLow.Minimum = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            this.nudWakeUpVoltageLow.Name = "nudWakeUpVoltageLow";
            this.nudWakeUpVoltageLow.Value = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            this.nudWakeUpVoltageLow.ValueChanged += new System.EventHandler(this.nudWakeUpVoltageLow_ValueChanged);
            // 
            // cb_UseWakeUpVoltageHigh
            // 
            resources.ApplyResources(this.cb_UseWakeUpVoltageHigh, "cb_UseWakeUpVoltageHigh");
            this.cb_UseWakeUpVoltageHigh.Name = "cb_UseWakeUpVoltageHigh";
            this.cb_UseWakeUpVoltageHigh.UseVisualStyleBackColor = true;
            this.cb_UseWakeUpVoltageHigh.CheckedChanged += new System.EventHandler(this.cb_UseWakeUpVoltageHigh_CheckedChanged);
            // 
            // cb_UseWakeUpVoltageLow
            // 
            resources.ApplyResources(this.cb_UseWakeUpVoltageLow, "cb_UseWakeUpVoltageLow");
            this.cb_UseWakeUpVoltageLow.Name = "cb_UseWakeUpVoltageLow";
            this.cb_UseWakeUpVoltageLow.UseVisualStyleBackColor = true;
            this.cb_UseWakeUpVoltageLow.CheckedChanged += new System.EventHandler(this.cb_UseWakeUpVoltageLow_CheckedChanged);
            // 
            // label_mV_4
            // 
            resources.ApplyResources(this.label_mV_4, "label_mV_4");
            this.label_mV_4.Name = "label_mV_4";
            // 
            // label_mV_5
            // 
            resources.ApplyResources(this.label_mV_5, "label_mV_5");
            this.label_mV_5.Name = "label_mV_5";
            // 
            // cmbDIN6
            // 
            resources.ApplyResources(this.cmbDIN6, "cmbDIN6");
            this.cmbDIN6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDIN6.FormattingEnabled = true;
            this.cmbDIN6.Name = "cmbDIN6";
            // 
            // cmbDIN5
            // 
            resources.ApplyResources(this.cmbDIN5, "cmbDIN5");
            this.cmbDIN5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDIN5.FormattingEnabled = true;
            this.cmbDIN5.Name = "cmbDIN5";
            // 
            // labelDIN6
            // 
            resources.ApplyResources(this.labelDIN6, "labelDIN6");
            this.labelDIN6.Name = "labelDIN6";
            // 
            // labelDIN5
            // 
            resources.ApplyResources(this.labelDIN5, "labelDIN5");
            this.labelDIN5.Name = "labelDIN5";
            // 
            // cmbDIN4
            // 
            resources.ApplyResources(this.cmbDIN4, "cmbDIN4");
            this.cmbDIN4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDIN4.FormattingEnabled = true;
            this.cmbDIN4.Name = "cmbDIN4";
            // 
            // cmbDIN2
            // 
            resources.ApplyResources(this.cmbDIN2, "cmbDIN2");
            this.cmbDIN2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDIN2.FormattingEnabled = true;
            this.cmbDIN2.Name = "cmbDIN2";
            // 
            // cmbDIN1
            // 
            resources.ApplyResources(this.cmbDIN1, "cmbDIN1");
            this.cmbDIN1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDIN1.FormattingEnabled = true;
            this.cmbDIN1.Name = "cmbDIN1";
            // 
            // cmbMovement
            // 
            resources.ApplyResources(this.cmbMovement, "cmbMovement");
            this.cmbMovement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMovement.FormattingEnabled = true;
            this.cmbMovement.Name = "cmbMovement";
            // 
            // labelDIN4
            // 
            resources.ApplyResources(this.labelDIN4, "labelDIN4");
            this.labelDIN4.Name = "labelDIN4";
            // 
            // labelDIN2
            // 
            resources.ApplyResources(this.labelDIN2, "labelDIN2");
            this.labelDIN2.Name = "labelDIN2";
            // 
            // labelDIN1
            // 
            resources.ApplyResources(this.labelDIN1, "labelDIN1");
            this.labelDIN1.Name = "labelDIN1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelDIN3
            // 
            resources.ApplyResources(this.labelDIN3, "labelDIN3");
            this.labelDIN3.Name = "labelDIN3";
            // 
            // cmbDIN3
            // 
            resources.ApplyResources(this.cmbDIN3, "cmbDIN3");
            this.cmbDIN3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDIN3.FormattingEnabled = true;
            this.cmbDIN3.Name = "cmbDIN3";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.nudPeriodWakeUp, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // nudPeriodWakeUp
            // 
            resources.ApplyResources(this.nudPeriodWakeUp, "nudPeriodWakeUp");
            this.nudPeriodWakeUp.Maximum = new decimal(new int[] {
            10080,
            0,
            0,
            0});
            this.nudPeriodWakeUp.Name = "nudPeriodWakeUp";
            this.nudPeriodWakeUp.Value = new decimal(new int[] {
            240,
            0,
            0,
            0});
            // 
            // bClose
            // 
            resources.ApplyResources(this.bClose, "bClose");
            this.bClose.Name = "bClose";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.bClose, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // AdvancedSleep
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedSleep";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomSleep_FormClosing);
            this.Load += new System.EventHandler(this.CustomSleep_Load);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.gb_PowerSupplyConditions.ResumeLayout(false);
            this.gb_PowerSupplyConditions.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWakeUpVoltageHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWakeUpVoltageLow)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPeriodWakeUp)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lBatCharge;
        private System.Windows.Forms.ComboBox cmbBatCharge;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label l_InvalidateTs;
        private System.Windows.Forms.CheckBox cB_InvalidateTs;
        private System.Windows.Forms.ComboBox cmbMode;
        private System.Windows.Forms.Label lbl_mode;
        private System.Windows.Forms.Label lbl_led_indication;
        private System.Windows.Forms.CheckBox cb_led_indication;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.ComboBox cmbDIN6;
        private System.Windows.Forms.ComboBox cmbDIN5;
        private System.Windows.Forms.Label labelDIN6;
        private System.Windows.Forms.Label labelDIN5;
        private System.Windows.Forms.ComboBox cmbDIN4;
        private System.Windows.Forms.ComboBox cmbDIN2;
        private System.Windows.Forms.ComboBox cmbDIN1;
        private System.Windows.Forms.ComboBox cmbMovement;
        private System.Windows.Forms.Label labelDIN4;
        private System.Windows.Forms.Label labelDIN2;
        private System.Windows.Forms.Label labelDIN1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelDIN3;
        private System.Windows.Forms.ComboBox cmbDIN3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudPeriodWakeUp;
        private System.Windows.Forms.GroupBox gb_PowerSupplyConditions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.NumericUpDown nudWakeUpVoltageHigh;
        private System.Windows.Forms.NumericUpDown nudWakeUpVoltageLow;
        private System.Windows.Forms.CheckBox cb_UseWakeUpVoltageHigh;
        private System.Windows.Forms.CheckBox cb_UseWakeUpVoltageLow;
        private System.Windows.Forms.Label label_mV_4;
        private System.Windows.Forms.Label label_mV_5;
    }
}
