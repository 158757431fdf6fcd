/*
 * Builds the main form for each test and runs a 50 ms WinForms timer that finds every modal dialog
 * other than Form1. The timer gives each dialog the next queued fill action, then clicks its OK
 * button. open queues an action and raises a main-window button's Click through reflection. While
 * the dialog is modal that call does not return, and the timer fires inside the dialog's message
 * loop to fill and close it. Tests then pass the configuration through getCurrentConfig,
 * PROFILE_default and PROFILE_setConfig, and read the results through Module1's static pointers,
 * which the tests share.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GALRALIN;
using PelmeRa;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's dialogs, opened from their buttons on Form1 as Program.Main builds it: a
    /// dialog that comes up is filled by the test's action, then closed with OK. What it set must
    /// reach the configuration and come back through its parameters (as save/open and send/read
    /// carry them).
    /// </summary>
    [Collection("GALRALIN program")]
    public unsafe class DialogsTests : IDisposable
    {
        readonly Form1 form;
        readonly Queue<Action<Form>> fills = new Queue<Action<Form>>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        readonly System.Resources.ResourceManager messages = new System.Resources.ResourceManager("GALRALIN.Messages", typeof(Form1).Assembly);

        public DialogsTests()
        {
            // Set before the form is built, so the texts the tests look for ("OK", "Add",
            // "Delete", "High") are the English ones.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            form = new Form1(true, "en", null, null);
            form.Show();
            timer.Tick += (s, e) =>
            {
                // ToList copies the list first, because clicking OK closes a dialog and changes
                // Application.OpenForms during the loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is Form1)).ToList())
                {
                    // A dialog found with an empty queue is still closed with OK. A dialog with no
                    // OK button stays open and is found again on the next tick.
                    if (fills.Count > 0)
                        fills.Dequeue()(dialog);
                    dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK")?.PerformClick();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
            form.Dispose();
        }

        T field<T>(string name)
        {
            // Reads a private Form1 field by name. A wrong name makes GetField return null, and
            // the call then throws NullReferenceException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static T control<T>(Form dialog, string text = null) where T : Control
        {
            // Looks only at the dialog's direct child controls. With text null it takes the first
            // control of type T. If nothing matches, First throws InvalidOperationException.
            return dialog.Controls.OfType<T>().First(c => text == null || c.Text == text);
        }

        /// <summary>Clicks the main window's button; the dialog it opens gets fill, then OK.</summary>
        void open(string button, Action<Form> fill)
        {
            fills.Enqueue(fill);
            // OnClick is protected, so it is reached by reflection. It raises the same Click
            // handler a user's click would.
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field<Button>(button), new object[] { EventArgs.Empty });
            // An empty queue proves that a dialog appeared and consumed the action before the
            // click returned.
            Assert.Empty(fills);
        }

        /// <summary>The configuration goes through its parameters and back, as a save and an open do.</summary>
        static void saveAndOpen()
        {
            // The configuration is taken, defaults are loaded, and the saved copy is applied
            // again. Only what survives this round trip is checked afterwards.
            ConfigFile saved = Module1.getCurrentConfig();
            Module1.PROFILE_default();
            Module1.PROFILE_setConfig(saved);
        }

        [Fact]
        public void SmsSettingsReachTheConfiguration()
        {
            open("button9", d =>
            {
                var boxes = d.Controls.OfType<TextBox>().ToList();
                boxes[0].Text = "login";
                boxes[3].Text = "+37060000001";
                control<CheckBox>(d).Checked = true;
            });
            saveAndOpen();
            Assert.Equal("login", Module1.getText(Module1.cfg->smsLogin));
            // The fourth text box is expected in the second TEXT_SIZE slot of smsNumbers.
            Assert.Equal("+37060000001", Module1.getText(Module1.cfg->smsNumbers + Module1.TEXT_SIZE));
            Assert.Equal(1, Module1.cfg->smsStorage);
            // Reopening the dialog shows that it refills its boxes from the restored
            // configuration.
            open("button9", d => Assert.Equal("+37060000001", d.Controls.OfType<TextBox>().ElementAt(3).Text));
        }

        [Fact]
        public void OperatorsReachTheirProfileOnly()
        {
            open("button37", d =>
            {
                control<TextBox>(d).Text = "24601";
                control<Button>(d, "Add").PerformClick();
                control<TextBox>(d).Text = "24602";
                control<Button>(d, "Add").PerformClick();
                control<ListBox>(d).SelectedIndex = 0;
                // After adding two operators and deleting the first, only 24602 should remain, in
                // the first slot of profile 2. Profile 1's first slot stays 0.
                control<Button>(d, "Delete").PerformClick();
            });
            saveAndOpen();
            Assert.Equal(24602u, Module1.getProfile(2)->operators[0]);
            Assert.Equal(0u, Module1.getProfile(2)->operators[1]);
            Assert.Equal(0u, Module1.getProfile(1)->operators[0]);
        }

        [Fact]
        public void TimetableReachesItsProfile()
        {
            // Checked on the main form before the dialog opens. The assertions expect
            // logTimeEnabled 1 in profile 2.
            field<CheckBox>("checkBox13").Checked = true;
            open("button35", d =>
            {
                var grid = control<DataGridView>(d);
                grid.Rows[1].Cells[0].Value = true;
                grid.Rows[1].Cells[4].Value = true;
                grid.Rows[1].Cells[7].Value = "07";
                grid.Rows[1].Cells[8].Value = "30";
            });
            saveAndOpen();
            profile* p = Module1.getProfile(2);
            Assert.Equal(1, p->logTimeEnabled);
            // Row 1 occupies timetable bytes 4 to 7. The ticks in cells 0 and 4 give the flag byte
            // 1 | 16 = 17, followed by hour 7, minute 30 and 0. Row 0 stays 0.
            Assert.Equal(new byte[] { 1 | 16, 7, 30, 0 }, new[] { p->timetable[4], p->timetable[5], p->timetable[6], p->timetable[7] });
            Assert.Equal(0, p->timetable[0]);
        }

        [Fact]
        public void IOEntriesReachTheirProfile()
        {
            open("button39", d =>
            {
                var row = control<DataGridView>(d).Rows[3];
                // The cell takes the localized name from the Messages resources, so the value
                // matches the dialog's list in any language.
                row.Cells[2].Value = messages.GetString("DIN2");
                row.Cells[3].Value = "High";
                row.Cells[5].Value = 1;
            });
            saveAndOpen();
            io_entry* io = Module1.getIO((byte*)Module1.getProfile(2), 3);
            // Row 3 maps to IO entry 3 of profile 2. The same slot in profile 1 must stay unused.
            Assert.Equal(new[] { 1, 3, 1, 1 }, new[] { io->flags, io->id, io->priority, io->levelHigh });
            Assert.Equal(0, Module1.getIO((byte*)Module1.getProfile(1), 3)->id);
        }

        [Fact]
        public void IdSizeChangingCanKeepTheOldIO()
        {
            // DIN2 (id 3) takes a byte, the power supply voltage two.
            Module1.profile_to_configure = 1;
            Module1.getIO(Module1.profile_for_config, 0)->id = 3;
            var dialog = new IO_evt("en", "", false);
            string din2 = messages.GetString("DIN2"), voltage = messages.GetString("Powersupplyvoltage");
            int asked = 0;
            // The first change is cancelled, because asked is 1 then. The second change is
            // allowed.
            dialog.IdSizeChanging += (s, e) => { asked++; e.Cancel = asked == 1; };
            var cell = control<DataGridView>(dialog).Rows[0].Cells[2];
            dialog.Show();
            cell.Value = voltage;
            // The cancelled change is seen reverted only after DoEvents has run the pending
            // messages.
            Application.DoEvents();
            Assert.Equal(din2, cell.Value);
            cell.Value = voltage;
            Assert.Equal(voltage, cell.Value);
            Assert.Equal(2, asked);
            dialog.Dispose();
        }

        [Fact]
        public void SdLogRowsFollowTheDeviceType()
        {
            Assert.False(field<NumericUpDown>("numericUpDown_SDLog1").Visible);
            field<ComboBox>("cbDevType").SelectedItem = "Pro4";
            Assert.Equal(HW.Pro4, HardwareVersion.Current.DeviceType);
            Assert.Empty(fills);
            Assert.True(field<NumericUpDown>("numericUpDown_SDLog1").Visible);
        }

        [Fact]
        public void DiagnosticsReachTheConfiguration()
        {
            open("button17", d =>
            {
                control<CheckBox>(d).Checked = true;
                control<NumericUpDown>(d).Value = 600;
            });
            saveAndOpen();
            Assert.Equal(1, Module1.cfg->diagnostics);
            Assert.Equal(600, Module1.cfg->diagPeriod);
        }

        [Fact]
        public void PasswordIsAskedForTheDevice()
        {
            fills.Enqueue(d => ((psw_check)d).maskedTextBox1.Text = "secret");
            // askPassword shows psw_check modally. The timer types into maskedTextBox1 and clicks
            // OK, and askPassword then returns the typed text.
            Assert.Equal("secret", form.askPassword());
        }

        [Fact]
        public void ParameterLockIsSetOnTheDevice()
        {
            using (var device = new DeviceFixture("--plock 1,0,1"))
            {
                // Form1's private port is replaced with the fixture's port, so the dialog talks to
                // the scripted device. The script's 1,0,1 must appear as the checked states true,
                // false, true.
                typeof(Form1).GetField("port", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, device.Port);
                open("button19", d =>
                {
                    var boxes = d.Controls.OfType<CheckBox>().ToList();
                    Assert.Equal(new[] { true, false, true }, boxes.Select(b => b.Checked));
                    boxes[0].Checked = false;
                    boxes[1].Checked = true;
                });
                // Leftover input is dropped so that the line read next is the plockinfo answer.
                // Toggling the first two boxes turns 1,0,1 into 0,1,1.
                device.Port.discardInBuffer();
                Assert.Equal("plockinfo: 0,1,1\r\n", System.Text.Encoding.ASCII.GetString(device.Port.executeCommand("?plockinfo\r\n", new Communication.ParserTextLine(), 2000)));
            }
        }

        /// <summary>
        /// These calls point the process's file descriptor 1 at a file and back. A child process
        /// started meanwhile inherits the file.
        /// </summary>
        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int to);
        [DllImport("libc")] static extern int close(int fd);

        [Fact]
        public void GenerateSmsGivesTheChangedSetting()
        {
            field<TextBox>("textBox1").Text = "internet";
            string output = Path.GetTempFileName(), folder = Environment.CurrentDirectory;
            // DiffToSMS.exe is looked for in the working folder; what it prints goes where ours does.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // A copy of descriptor 1 is kept so the finally block can restore it and then close
            // the copy.
            int stdout = dup(1);
            using (var file = File.Create(output))
                try
                {
                    // On Unix the handle of a FileStream is its file descriptor.
                    dup2((int)file.SafeFileHandle.DangerousGetHandle(), 1);
                    field<ToolStripMenuItem>("genSMS_toolStripMenuItem").PerformClick();
                }
                finally
                {
                    dup2(stdout, 1);
                    close(stdout);
                    Environment.CurrentDirectory = folder;
                }
            // Polls up to 100 times at 100 ms for a newline, because the child can write after the
            // menu click has returned.
            for (int i = 0; i < 100 && !File.ReadAllText(output).Contains("\n"); i++)
                Thread.Sleep(100);
            string self = Process.GetCurrentProcess().Id.ToString();
            foreach (string stat in Directory.GetDirectories("/proc").Select(d => Path.Combine(d, "stat")).Where(File.Exists))
                try
                {
                    // Our own child DiffToSMS shows its window until closed: ended here by its id.
                    string[] fields = File.ReadAllText(stat).Split(')').Last().Split(' ');
                    if (fields[2] == self && File.ReadAllText(Path.Combine(Path.GetDirectoryName(stat), "cmdline")).Contains("DiffToSMS.exe"))
                        Process.GetProcessById(int.Parse(Path.GetFileName(Path.GetDirectoryName(stat)))).Kill();
                }
                catch (IOException)
                {
                }
            // The changed textBox1 value is expected as setting 201.
            Assert.Equal("cfg 201:internet", File.ReadAllText(output).Trim());
            File.Delete(output);
        }
    }
}
