namespace GALRALIN
{
    partial class RegistrationSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Clean up any resources being used.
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


        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationSettings));
            this.checkBox_reset = new System.Windows.Forms.CheckBox();
            this.button_close = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown_timeout = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_regSource = new System.Windows.Forms.ComboBox();
            this.checkedListBox_output = new System.Windows.Forms.CheckedListBox();
            this.comboBox_regFunction = new System.Windows.Forms.ComboBox();
            this.checkBox_passengerRegistration = new System.Windows.Forms.CheckBox();
            this.numericUpDown_buzzerDuration = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox_PassengerBuzz = new System.Windows.Forms.CheckBox();
            this.numericUpDown_AlertDuration = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBox_onlyAuth = new System.Windows.Forms.CheckBox();
            this.cbBlockingAlert = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbxResetPassengerID = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lPassengerRegDIN = new System.Windows.Forms.Label();
            this.cbPassengerRegDIN = new System.Windows.Forms.ComboBox();
            this.cbDisableDeregistration = new System.Windows.Forms.CheckBox();
            this.cbxUniqueIDForDualReg = new System.Windows.Forms.CheckBox();
            this.lMaxEngOn = new System.Windows.Forms.Label();
            this.nud_MaxEngOn = new System.Windows.Forms.NumericUpDown();
            this.lMinEngOff = new System.Windows.Forms.Label();
            this.nud_MinEngOff = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_buzzerDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AlertDuration)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_MaxEngOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_MinEngOff)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox_reset
            // 
            resources.ApplyResources(this.checkBox_reset, "checkBox_reset");
            this.checkBox_reset.Name = "checkBox_reset";
            this.checkBox_reset.UseVisualStyleBackColor = true;
            this.checkBox_reset.CheckedChanged += new System.EventHandler(this.checkBox_reset_CheckedChanged);
            // 
            // button_close
            // 
            resources.ApplyResources(this.button_close, "button_close");
            this.tableLayoutPanel1.SetColumnSpan(this.button_close, 3);
            this.button_close.Name = "button_close";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numericUpDown_timeout
            // 
            resources.ApplyResources(this.numericUpDown_timeout, "numericUpDown_timeout");
            this.numericUpDown_timeout.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.numericUpDown_timeout.Name = "numericUpDown_timeout";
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBox_regSource
            // 
            this.comboBox_regSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_regSource.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_regSource, "comboBox_regSource");
            this.comboBox_regSource.Name = "comboBox_regSource";
            this.comboBox_regSource.SelectedIndexChanged += new System.EventHandler(this.comboBox_regSource_SelectedIndexChanged);
            // 
            // checkedListBox_output
            // 
            this.checkedListBox_output.CheckOnClick = true;
            resources.ApplyResources(this.checkedListBox_output, "checkedListBox_output");
            this.checkedListBox_output.FormattingEnabled = true;
            this.checkedListBox_output.Name = "checkedListBox_output";
            this.tableLayoutPanel1.SetRowSpan(this.checkedListBox_output, 3);
            // 
            // comboBox_regFunction
            // 
            this.comboBox_regFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_regFunction.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_regFunction, "comboBox_regFunction");
            this.comboBox_regFunction.Name = "comboBox_regFunction";
            this.comboBox_regFunction.SelectedIndexChanged += new System.EventHandler(this.comboBox_regFunction_SelectedIndexChanged);
            // 
            // checkBox_passengerRegistration
            // 
            resources.ApplyResources(this.checkBox_passengerRegistration, "checkBox_passengerRegistration");
            this.checkBox_passengerRegistration.Name = "checkBox_passengerRegistration";
            this.checkBox_passengerRegistration.UseVisualStyleBackColor = true;
            this.checkBox_passengerRegistration.CheckedChanged += new System.EventHandler(this.checkBox_passengerRegistration_CheckedChanged);
            // 
            // numericUpDown_buzzerDuration
            // 
            this.numericUpDown_buzzerDuration.DecimalPlaces = 1;
            this.numericUpDown_buzzerDuration.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDown_buzzerDuration, "numericUpDown_buzzerDuration");
            this.numericUpDown_buzzerDuration.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.numericUpDown_buzzerDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown_buzzerDuration.Name = "numericUpDown_buzzerDuration";
            this.numericUpDown_buzzerDuration.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // checkBox_PassengerBuzz
            // 
            resources.ApplyResources(this.checkBox_PassengerBuzz, "checkBox_PassengerBuzz");
            this.checkBox_PassengerBuzz.Name = "checkBox_PassengerBuzz";
            this.checkBox_PassengerBuzz.UseVisualStyleBackColor = true;
            this.checkBox_PassengerBuzz.CheckedChanged += new System.EventHandler(this.checkBox_PassengerBuzz_CheckedChanged);
            // 
            // numericUpDown_AlertDuration
            // 
            resources.ApplyResources(this.numericUpDown_AlertDuration, "numericUpDown_AlertDuration");
            this.numericUpDown_AlertDuration.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDown_AlertDuration.Name = "numericUpDown_AlertDuration";
            this.numericUpDown_AlertDuration.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown_AlertDuration.ValueChanged += new System.EventHandler(this.numericUpDown_AlertDuration_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // checkBox_onlyAuth
            // 
            resources.ApplyResources(this.checkBox_onlyAuth, "checkBox_onlyAuth");
            this.checkBox_onlyAuth.Name = "checkBox_onlyAuth";
            this.checkBox_onlyAuth.UseVisualStyleBackColor = true;
            this.checkBox_onlyAuth.CheckedChanged += new System.EventHandler(this.checkBox_onlyAuth_CheckedChanged);
            // 
            // cbBlockingAlert
            // 
            resources.ApplyResources(this.cbBlockingAlert, "cbBlockingAlert");
            this.tableLayoutPanel1.SetColumnSpan(this.cbBlockingAlert, 2);
            this.cbBlockingAlert.Name = "cbBlockingAlert";
            this.cbBlockingAlert.UseVisualStyleBackColor = true;
            this.cbBlockingAlert.CheckedChanged += new System.EventHandler(this.cbBlockingAlert_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cbxResetPassengerID, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown_AlertDuration, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.cbBlockingAlert, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_regFunction, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkedListBox_output, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_PassengerBuzz, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_regSource, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_passengerRegistration, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown_buzzerDuration, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown_timeout, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.button_close, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_reset, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_onlyAuth, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbDisableDeregistration, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbxUniqueIDForDualReg, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.lMaxEngOn, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.nud_MaxEngOn, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.lMinEngOff, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.nud_MinEngOff, 1, 10);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cbxResetPassengerID
            // 
            resources.ApplyResources(this.cbxResetPassengerID, "cbxResetPassengerID");
            this.cbxResetPassengerID.Name = "cbxResetPassengerID";
            this.cbxResetPassengerID.UseVisualStyleBackColor = true;
            this.cbxResetPassengerID.CheckedChanged += new System.EventHandler(this.cbxResetPassengerID_CheckedChanged);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lPassengerRegDIN, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbPassengerRegDIN, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lPassengerRegDIN
            // 
            resources.ApplyResources(this.lPassengerRegDIN, "lPassengerRegDIN");
            this.lPassengerRegDIN.Name = "lPassengerRegDIN";
            // 
            // cbPassengerRegDIN
            // 
            this.cbPassengerRegDIN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPassengerRegDIN.FormattingEnabled = true;
            resources.ApplyResources(this.cbPassengerRegDIN, "cbPassengerRegDIN");
            this.cbPassengerRegDIN.Name = "cbPassengerRegDIN";
            this.cbPassengerRegDIN.SelectedIndexChanged += new System.EventHandler(this.cbPassengerRegDIN_SelectedIndexChanged);
            // 
            // cbDisableDeregistration
            // 
            resources.ApplyResources(this.cbDisableDeregistration, "cbDisableDeregistration");
            this.cbDisableDeregistration.Name = "cbDisableDeregistration";
            this.cbDisableDeregistration.UseVisualStyleBackColor = true;
            this.cbDisableDeregistration.CheckedChanged += new System.EventHandler(this.cbDisableDeregistration_CheckedChanged);
            // 
            // cbxUniqueIDForDualReg
            // 
            resources.ApplyResources(this.cbxUniqueIDForDualReg, "cbxUniqueIDForDualReg");
            this.cbxUniqueIDForDualReg.Name = "cbxUniqueIDForDualReg";
            this.cbxUniqueIDForDualReg.UseVisualStyleBackColor = true;
            // 
            // lMaxEngOn
            // 
            resources.ApplyResources(this.lMaxEngOn, "lMaxEngOn");
            this.lMaxEngOn.Name = "lMaxEngOn";
            // 
            // nud_MaxEngOn
            // 
            resources.ApplyResources(this.nud_MaxEngOn, "nud_MaxEngOn");
            this.nud_MaxEngOn.Maximum = new decimal(new int[] {
            64800,
            0,
            0,
            0});
            this.nud_MaxEngOn.Name = "nud_MaxEngOn";
            // 
            // lMinEngOff
            // 
            resources.ApplyResources(this.lMinEngOff, "lMinEngOff");
            this.lMinEngOff.Name = "lMinEngOff";
            // 
            // nud_MinEngOff
            // 
            resources.ApplyResources(this.nud_MinEngOff, "nud_MinEngOff");
            this.nud_MinEngOff.Maximum = new decimal(new int[] {
            64800,
            0,
            0,
            0});
            this.nud_MinEngOff.Name = "nud_MinEngOff";
            // 
            // RegistrationSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.Name = "RegistrationSettings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RegistrationSettings_FormClosing);
            this.Load += new System.EventHandler(this.RegistrationSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_timeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_buzzerDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AlertDuration)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_MaxEngOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_MinEngOff)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
