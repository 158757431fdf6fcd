using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GALRALIN
{
    partial class Form1
    {
        private IContainer components;
        private ToolTip toolTip;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem, newCFG_ToolStripMenuItem, openCFG_ToolStripMenuItem, saveCFG_ToolStripMenuItem,
            genSMS_toolStripMenuItem, exit_ToolStripMenuItem, languageToolStripMenuItem, englishToolStripMenuItem, rusianToolStripMenuItem;
        private StatusStrip statusStrip_Result;
        private SaveFileDialog saveFileDialog1;
        private BackgroundWorker backgroundWorker1, backgroundWorker2, backgroundWorker3;

        private GroupBox groupBox_Device, groupBox6, groupBox_MovSensor, groupBox_Other;
        private ComboBox cbCOMport, cbDevType, comboBox_SubVersions, comboBox12;
        private Button bGetCFG, bSendCFG, bSendFW, button19, bAutoAPN, button9, button17;
        private CheckBox checkBox_SIMstatusCheck, checkBox_SIMLock, cbAutoAPN, checkBox17, checkBox18;
        private TextBox textBox1, textBox2, textBox3, textBox4, textBox5, textBox6, textBox7, textBox8, textBox_Password, textBox_PasswordRepeat;
        private Label label_SIMStatus, label_Model;
        private RadioButton radioButton3, radioButton4, radioButton7, radioButton8, radioButton9, radioButton10;
        private NumericUpDown numericUpDown_MovSens;

        private TabControl tabControl1;
        private TabPage tabPage1, tabPage2, tabPage3, tabPage4;
        private ComboBox comboBox2, comboBox6, comboBox5, comboBox4;
        private Button button_CustomIgnition, button_CustomIgnition2, button_CustomIgnition3, button_CustomIgnition4;
        private CheckBox checkBox9, checkBox13, checkBox10, checkBox6;
        private Button button16, button35, button29, button23, button10, button37, button31, button25, button13, button39, button33, button27;
        private NumericUpDown numericUpDown5, numericUpDown_SDLog1, numericUpDown_SDLog2, numericUpDown_SDLog3, numericUpDown_SDLog4;
        private Label label8, label15, label16, label_SDLog1, label_SDLog2, label_SDLog3, label_SDLog4,
            label_SDLogS1, label_SDLogS2, label_SDLogS3, label_SDLogS4;

        /// <summary>The controls of profile tabs 1..4, in profile order.</summary>
        private ComboBox[] engineBoxes, sleepBoxes;
        private Button[] customIgnitionButtons, schedButtons;
        private CheckBox[] timetableBoxes;
        private NumericUpDown[] sdLogBoxes, periodBoxes;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Places a control in its parent; the text is the Messages key's (none when textKey is null).</summary>
        private static T add<T>(Control parent, T control, string textKey, int x, int y, int width, int height = 23) where T : Control
        {
            if (textKey != null)
                control.Text = rm.GetString(textKey);
            control.SetBounds(x, y, width, height);
            parent.Controls.Add(control);
            return control;
        }

        private static NumericUpDown number(Control parent, int x, int y, int max)
        {
            return add(parent, new NumericUpDown { Maximum = max }, null, x, y, 80);
        }

        private void InitializeComponent()
        {
            components = new Container();
            toolTip = new ToolTip(components);
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker2 = new BackgroundWorker();
            backgroundWorker3 = new BackgroundWorker();
            SuspendLayout();

            // menu
            fileToolStripMenuItem = new ToolStripMenuItem(rm.GetString("MenuFile"));
            newCFG_ToolStripMenuItem = new ToolStripMenuItem(rm.GetString("MenuNew"), null, newCFG_ToolStripMenuItem_Click);
            openCFG_ToolStripMenuItem = new ToolStripMenuItem(rm.GetString("MenuOpen"), null, openCFG_ToolStripMenuItem_Click);
            saveCFG_ToolStripMenuItem = new ToolStripMenuItem(rm.GetString("MenuSave"), null, saveCFG_ToolStripMenuItem_Click);
            genSMS_toolStripMenuItem = new ToolStripMenuItem(rm.GetString("MenuGenerateSMS"), null, genSMS_toolStripMenuItem_Click);
            exit_ToolStripMenuItem = new ToolStripMenuItem(rm.GetString("MenuExit"), null, exit_ToolStripMenuItem_Click);
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { newCFG_ToolStripMenuItem, openCFG_ToolStripMenuItem,
                saveCFG_ToolStripMenuItem, genSMS_toolStripMenuItem, new ToolStripSeparator(), exit_ToolStripMenuItem });
            languageToolStripMenuItem = new ToolStripMenuItem(rm.GetString("MenuLanguage"));
            englishToolStripMenuItem = new ToolStripMenuItem("English", null, englishToolStripMenuItem_Click);
            rusianToolStripMenuItem = new ToolStripMenuItem("Русский", null, rusianToolStripMenuItem_Click);
            languageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { englishToolStripMenuItem, rusianToolStripMenuItem });
            menuStrip1 = new MenuStrip();
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, languageToolStripMenuItem });

            // device and transfer
            groupBox_Device = add(this, new GroupBox(), "Device", 8, 30, 300, 336);
            add(groupBox_Device, new Label(), "Port", 10, 22, 95);
            cbCOMport = add(groupBox_Device, new ComboBox(), null, 110, 19, 180);
            add(groupBox_Device, new Label(), "DeviceType", 10, 50, 95);
            cbDevType = add(groupBox_Device, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, null, 110, 47, 180);
            add(groupBox_Device, new Label(), "SubVersion", 10, 78, 95);
            comboBox_SubVersions = add(groupBox_Device, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, null, 110, 75, 180);
            label_Model = add(groupBox_Device, new Label(), "Model", 10, 106, 95);
            comboBox12 = add(groupBox_Device, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, null, 110, 103, 180);
            bConnect = add(groupBox_Device, new Button(), "Connect", 10, 134, 135, 28);
            bBatteryOFF = add(groupBox_Device, new Button { Visible = false }, "BatteryOff", 155, 134, 135, 28);
            bGetCFG = add(groupBox_Device, new Button(), "ReadCFG", 10, 166, 135, 28);
            bSendCFG = add(groupBox_Device, new Button(), "SendCFG", 155, 166, 135, 28);
            bSendFW = add(groupBox_Device, new Button(), "SendFW", 10, 198, 135, 28);
            button19 = add(groupBox_Device, new Button { Visible = false }, "ParameterLock", 155, 198, 135, 28);
            checkBox_checkVersion = add(groupBox_Device, new CheckBox { Checked = true }, "CheckVersion", 10, 232, 280);
            checkBox_SIMstatusCheck = add(groupBox_Device, new CheckBox(), "SIMCheck", 10, 256, 280);
            add(groupBox_Device, new Label(), "IMEI", 10, 284, 95);
            textBox8 = add(groupBox_Device, new TextBox { ReadOnly = true }, null, 110, 281, 180);
            label_SIMStatus = add(groupBox_Device, new Label { BorderStyle = BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter }, null, 10, 308, 130);
            checkBox_SIMLock = add(groupBox_Device, new CheckBox(), "SIMLock", 150, 308, 140);

            // GPRS
            groupBox6 = add(this, new GroupBox(), "GPRS", 316, 30, 536, 146);
            add(groupBox6, new Label(), "APN", 10, 22, 95);
            textBox1 = add(groupBox6, new TextBox(), null, 110, 19, 200);
            cbAutoAPN = add(groupBox6, new CheckBox(), "AutoAPN", 320, 20, 110);
            bAutoAPN = add(groupBox6, new Button(), "AutoAPNButton", 440, 18, 86, 25);
            add(groupBox6, new Label(), "APNUser", 10, 52, 95);
            textBox2 = add(groupBox6, new TextBox(), null, 110, 49, 140);
            add(groupBox6, new Label(), "APNPassword", 260, 52, 95);
            textBox3 = add(groupBox6, new TextBox(), null, 360, 49, 166);
            TextBox[] servers = { textBox6 = new TextBox(), textBox7 = new TextBox() };
            TextBox[] serverPorts = { textBox5 = new TextBox(), textBox4 = new TextBox() };
            RadioButton[] tcp = { radioButton7 = new RadioButton { Checked = true }, radioButton9 = new RadioButton { Checked = true } };
            RadioButton[] udp = { radioButton8 = new RadioButton(), radioButton10 = new RadioButton() };
            for (int i = 0; i < 2; i++)
            {
                int y = 82 + 30 * i;
                add(groupBox6, new Label(), "Server" + (i + 1), 10, y, 95);
                add(groupBox6, servers[i], null, 110, y - 3, 160);
                add(groupBox6, new Label(), "ServerPort", 280, y, 40);
                add(groupBox6, serverPorts[i], null, 320, y - 3, 60);
                Panel protocol = add(groupBox6, new Panel(), null, 390, y - 5, 136, 26);
                add(protocol, tcp[i], "TCP", 0, 2, 60);
                add(protocol, udp[i], "UDP", 66, 2, 60);
            }

            // shared settings
            groupBox_MovSensor = add(this, new GroupBox(), "MovSensor", 316, 180, 200, 56);
            add(groupBox_MovSensor, new Label(), "Sensitivity", 10, 24, 108);
            numericUpDown_MovSens = number(groupBox_MovSensor, 118, 21, 255);
            groupBox_Other = add(this, new GroupBox(), "Settings", 522, 180, 330, 186);
            add(groupBox_Other, new Label(), "RecordOrder", 10, 22, 95);
            radioButton3 = add(groupBox_Other, new RadioButton { Checked = true }, "NewestFirst", 110, 20, 105);
            radioButton4 = add(groupBox_Other, new RadioButton(), "OldestFirst", 220, 20, 105);
            checkBox17 = add(groupBox_Other, new CheckBox(), "EcoDriving", 10, 48, 150);
            checkBox18 = add(groupBox_Other, new CheckBox(), "AuthorizedIDs", 165, 48, 160);
            add(groupBox_Other, new Label(), "ConfigPassword", 10, 80, 170);
            textBox_Password = add(groupBox_Other, new TextBox { PasswordChar = '*' }, null, 180, 77, 140);
            add(groupBox_Other, new Label(), "RepeatPassword", 10, 110, 170);
            textBox_PasswordRepeat = add(groupBox_Other, new TextBox { PasswordChar = '*' }, null, 180, 107, 140);
            button9 = add(groupBox_Other, new Button(), "SMSSettings", 10, 146, 150, 28);
            button17 = add(groupBox_Other, new Button(), "Diagnostics", 170, 146, 150, 28);

            // profiles
            tabControl1 = add(this, new TabControl(), null, 8, 372, 844, 172);
            tabPage1 = new TabPage(); tabPage2 = new TabPage(); tabPage3 = new TabPage(); tabPage4 = new TabPage();
            TabPage[] pages = { tabPage1, tabPage2, tabPage3, tabPage4 };
            engineBoxes = new[] { comboBox2 = new ComboBox(), comboBox6 = new ComboBox(), comboBox5 = new ComboBox(), comboBox4 = new ComboBox() };
            customIgnitionButtons = new[] { button_CustomIgnition = new Button(), button_CustomIgnition2 = new Button(), button_CustomIgnition3 = new Button(), button_CustomIgnition4 = new Button() };
            timetableBoxes = new[] { checkBox9 = new CheckBox(), checkBox13 = new CheckBox(), checkBox10 = new CheckBox(), checkBox6 = new CheckBox() };
            schedButtons = new[] { button16 = new Button(), button35 = new Button(), button29 = new Button(), button23 = new Button() };
            Button[] opButtons = { button10 = new Button(), button37 = new Button(), button31 = new Button(), button25 = new Button() };
            Button[] ioButtons = { button13 = new Button(), button39 = new Button(), button33 = new Button(), button27 = new Button() };
            Label[] engineLabels = { label8 = new Label(), new Label(), new Label(), new Label() };
            Label[] periodLabels = { label15 = new Label(), new Label(), new Label(), new Label() };
            Label[] periodUnits = { label16 = new Label(), new Label(), new Label(), new Label() };
            Label[] sdLogLabels = { label_SDLog1 = new Label(), label_SDLog2 = new Label(), label_SDLog3 = new Label(), label_SDLog4 = new Label() };
            Label[] sdLogUnits = { label_SDLogS1 = new Label(), label_SDLogS2 = new Label(), label_SDLogS3 = new Label(), label_SDLogS4 = new Label() };
            EventHandler[] opClicks = { button10_Click, button37_Click, button31_Click, button25_Click };
            EventHandler[] ioClicks = { button13_Click, button39_Click, button33_Click, button27_Click };
            EventHandler[] schedClicks = { button16_Click, button35_Click, button29_Click, button23_Click };
            sleepBoxes = new ComboBox[4];
            sdLogBoxes = new NumericUpDown[4];
            periodBoxes = new NumericUpDown[4];
            for (int i = 0; i < 4; i++)
            {
                TabPage page = pages[i];
                page.Text = rm.GetString("Profile") + " " + (i + 1);
                add(page, engineLabels[i], "Engine", 10, 14, 135);
                add(page, engineBoxes[i], null, 150, 11, 200).DropDownStyle = ComboBoxStyle.DropDownList;
                add(page, customIgnitionButtons[i], "CustomIgnition", 360, 10, 130, 25).Visible = false;
                add(page, new Label(), "SleepMode", 10, 44, 135);
                sleepBoxes[i] = add(page, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, null, 150, 41, 200);
                add(page, periodLabels[i], "MinPeriod", 10, 74, 135);
                periodBoxes[i] = number(page, 150, 71, 65535);
                add(page, periodUnits[i], "Seconds", 235, 74, 30);
                add(page, sdLogLabels[i], "SDLog", 10, 104, 135);
                sdLogBoxes[i] = number(page, 150, 101, 65535);
                add(page, sdLogUnits[i], "Seconds", 235, 104, 30);
                add(page, timetableBoxes[i], "Timetable", 500, 12, 160);
                add(page, schedButtons[i], "Schedule", 670, 10, 150, 25).Enabled = false;
                add(page, opButtons[i], "Operators", 500, 42, 150, 25).Click += opClicks[i];
                add(page, ioButtons[i], "IOEvents", 670, 42, 150, 25).Click += ioClicks[i];
                schedButtons[i].Click += schedClicks[i];
                engineBoxes[i].SelectedIndexChanged += engineBox_SelectedIndexChanged;
                customIgnitionButtons[i].Click += button_CustomIgnition_Click;
                sleepBoxes[i].SelectedIndexChanged += sleepBox_SelectedIndexChanged;
                timetableBoxes[i].CheckedChanged += timetableBox_CheckedChanged;
                periodBoxes[i].ValueChanged += settingChanged;
                sdLogBoxes[i].ValueChanged += settingChanged;
                tabControl1.Controls.Add(page);
            }
            numericUpDown5 = periodBoxes[0];
            numericUpDown_SDLog1 = sdLogBoxes[0]; numericUpDown_SDLog2 = sdLogBoxes[1];
            numericUpDown_SDLog3 = sdLogBoxes[2]; numericUpDown_SDLog4 = sdLogBoxes[3];

            tssl_Text = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            statusStrip_Result = new StatusStrip();
            statusStrip_Result.Items.Add(tssl_Text);

            // events
            cbCOMport.DropDown += cbCOMport_DropDown;
            cbCOMport.KeyDown += cbCOMport_KeyDown;
            cbDevType.SelectedIndexChanged += cbDevType_SelectedIndexChanged;
            comboBox12.SelectedIndexChanged += comboBox12_SelectedIndexChanged;
            bConnect.Click += bConnect_Click;
            bBatteryOFF.Click += bBatteryOFF_Click_1;
            bGetCFG.Click += bGetCFG_Click;
            bSendCFG.Click += bSendCFG_Click;
            bSendFW.Click += bSendFW_Click;
            button19.Click += button19_Click;
            bAutoAPN.Click += bAutoAPN_Click;
            button9.Click += button9_Click;
            button17.Click += button17_Click;
            textBox4.KeyPress += textBox4_KeyPress;
            textBox5.KeyPress += textBox5_KeyPress;
            textBox6.KeyPress += textBox6_KeyPress;
            textBox7.KeyPress += textBox7_KeyPress;
            radioButton4.CheckedChanged += radioButton4_CheckedChanged;
            radioButton8.CheckedChanged += radioButton8_CheckedChanged;
            radioButton10.CheckedChanged += radioButton10_CheckedChanged;
            foreach (TextBox box in new[] { textBox1, textBox2, textBox3, textBox4, textBox5, textBox6, textBox7, textBox_Password })
                box.TextChanged += settingChanged;
            foreach (CheckBox box in new[] { cbAutoAPN, checkBox_SIMLock, checkBox17, checkBox18 })
                box.CheckedChanged += settingChanged;
            foreach (RadioButton button in new[] { radioButton4, radioButton8, radioButton10 })
                button.CheckedChanged += settingChanged;
            numericUpDown_MovSens.ValueChanged += settingChanged;
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
            backgroundWorker2.DoWork += backgroundWorker2_DoWork;
            backgroundWorker2.RunWorkerCompleted += backgroundWorker2_RunWorkerCompleted;
            backgroundWorker3.DoWork += backgroundWorker3_DoWork;
            backgroundWorker3.RunWorkerCompleted += backgroundWorker3_RunWorkerCompleted;
            Click += Form1_Click;
            MouseClick += Form1_MouseClick;
            FormClosing += Form1_FormClosing;

            // Form1
            Controls.Add(statusStrip_Result);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(860, 574);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = rm.GetString("Title");
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
