using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Communication;
using FMConfiguration;
using PelmeRa;

namespace GALRALIN
{
    /// <summary>
    /// The IO entries of the profile Module1.profile_to_configure names (io_entry at offset 204):
    /// each one on or off, its IO from the IO table (IO_id: those the device type offers, or all of
    /// them in god mode), priority, event, levels and averaging. The entries can be saved to and
    /// loaded from a differential file (the main window's diff file filters), and, with the
    /// device's port given, its 1-Wire sensors read.
    /// </summary>
    public unsafe class IO_evt : DialogBase
    {
        private const int COL_ON = 1, COL_IO = 2, COL_PRIORITY = 3, COL_EVENT = 4, COL_HIGH = 5, COL_LOW = 6, COL_AVERAGING = 7;

        /// <summary>Asked before an entry takes an IO whose value (ID) size differs from the one it had; Cancel keeps the old IO.</summary>
        public event EventHandler<CancelEventArgs> IdSizeChanging;

        private readonly DataGridView grid;
        private readonly CheckBox thailandBox;
        private readonly string comPort;
        private readonly bool godMode;
        private readonly string[] priorities, events;
        private Dictionary<HW, string> diffFileFilters = new Dictionary<HW, string>();
        private bool thailand, reverting;

        public IO_evt(string lang, string comPort, bool godMode)
            : base(lang, "IOEvents", 760, 520)
        {
            this.comPort = comPort;
            this.godMode = godMode;
            IO_id.RM = rm;
            Text += " - " + T("Profile") + " " + Module1.profile_to_configure;
            priorities = new[] { T("PriorityLow"), T("PriorityHigh"), T("PriorityPanic") };
            events = new[] { T("EventMonitoring"), T("EventOnChange"), T("EventHysteresis"), T("EventRising"), T("EventFalling") };

            grid = add(new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false }, null, 10, 10, 740, 420);
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "#", Width = 34, ReadOnly = true });
            grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = T("IOEnabled"), Width = 60 });
            grid.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = T("IO"), Width = 230 });
            grid.Columns.Add(choice(T("Priority"), priorities));
            grid.Columns.Add(choice(T("Event"), events));
            foreach (string key in new[] { "LevelHigh", "LevelLow", "Averaging" })
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = T(key), Width = 70, ValueType = typeof(int) });
            // A number that doesn't parse stays in its cell until it does.
            grid.DataError += (s, e) => e.Cancel = true;
            grid.CurrentCellDirtyStateChanged += (s, e) => { if (grid.CurrentCell is DataGridViewComboBoxCell) grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };

            thailandBox = add(new CheckBox(), "ThailandMCR", 10, 440, 220);
            thailandBox.CheckedChanged += (s, e) =>
            {
                // The IO table offers the card reader's IOs while the configuration has the mode on.
                Module1.cfg->thailandMCR = (byte)(thailandBox.Checked ? 1 : 0);
                fillNames();
            };
            add(new Button(), "SaveIO", 240, 436, 110, 26).Click += (s, e) => saveFile();
            add(new Button(), "LoadIO", 360, 436, 110, 26).Click += (s, e) => loadFile();
            add(new Button { Enabled = comPort != "" && HardwareVersion.Current.Has1Wire() }, "ReadSensors", 480, 436, 130, 26).Click += (s, e) => readSensors();

            for (int i = 0; i < entryCount(); i++)
                grid.Rows.Add(i + 1, false, "", priorities[0], events[0], 0, 0, 0);
            fillNames();
            show(Module1.profile_for_config);
            grid.CellValueChanged += ioChanged;
            addOKCancel(save);
        }

        /// <summary>The Thailand magnetic card reader mode, as the main window keeps it; taken from the box on OK.</summary>
        public bool thailandMCRmode
        {
            get { return thailand; }
            set { thailand = value; thailandBox.Checked = value; }
        }

        /// <summary>The main window's differential file filters per device type.</summary>
        public Dictionary<HW, string> setDiffFileFiltersCCC
        {
            set { diffFileFilters = value; }
        }

        /// <summary>The smaller models keep 40 entries, the others 80 (as Form1.checkIOenabled scans them).</summary>
        private static int entryCount()
        {
            return HardwareVersion.Current.IsAnyOf(HW.FM_EASY, HW.FM_GAMA, HW.FM_EASY_FM1200, HW.FM_EASY_FM1200_GEN) ? 40 : Module1.IO_ENTRIES;
        }

        private static DataGridViewComboBoxColumn choice(string header, string[] items)
        {
            var column = new DataGridViewComboBoxColumn { HeaderText = header, Width = 90 };
            column.Items.AddRange(items);
            return column;
        }

        /// <summary>The IO names offered: none (""), then the IO table's; an entry's own IO stays offered in its cell.</summary>
        private void fillNames()
        {
            string[] names = godMode ? IO_id.GetAvailableIONamesDictionary().Values.ToArray() : IO_id.GetAvailableIONames();
            foreach (DataGridViewRow row in grid.Rows)
            {
                var cell = (DataGridViewComboBoxCell)row.Cells[COL_IO];
                string value = (string)cell.Value ?? "";
                cell.Items.Clear();
                cell.Items.Add("");
                cell.Items.AddRange(names);
                if (!cell.Items.Contains(value))
                    cell.Items.Add(value);
            }
        }

        private static string nameOf(int id)
        {
            return id == 0 ? "" : IO_id.GetNameRaw(id) ?? id.ToString();
        }

        private static int idOf(string name)
        {
            int id;
            return string.IsNullOrEmpty(name) ? 0 : int.TryParse(name, out id) ? id : IO_id.GetId(name);
        }

        /// <summary>Entries -> grid.</summary>
        private void show(byte* prof)
        {
            reverting = true;
            foreach (DataGridViewRow row in grid.Rows)
            {
                io_entry* io = Module1.getIO(prof, row.Index);
                var cell = (DataGridViewComboBoxCell)row.Cells[COL_IO];
                if (!cell.Items.Contains(nameOf(io->id)))
                    cell.Items.Add(nameOf(io->id));
                row.SetValues(row.Index + 1, (io->flags & 1) != 0, nameOf(io->id), priorities[Math.Min((int)io->priority, priorities.Length - 1)],
                    events[Math.Min((int)io->eventType, events.Length - 1)], io->levelHigh, io->levelLow, (int)io->averaging);
                row.Tag = (int)io->id;
            }
            reverting = false;
        }

        /// <summary>Grid -> entries; the option bits of each entry stay as they were.</summary>
        private void store(byte* prof)
        {
            grid.EndEdit();
            foreach (DataGridViewRow row in grid.Rows)
            {
                io_entry* io = Module1.getIO(prof, row.Index);
                io->flags = (ushort)(((bool)row.Cells[COL_ON].Value ? 1 : 0) | (io->flags & 0xFFFE));
                io->id = (ushort)(int)row.Tag;
                io->priority = (byte)Array.IndexOf(priorities, row.Cells[COL_PRIORITY].Value);
                io->eventType = (byte)Array.IndexOf(events, row.Cells[COL_EVENT].Value);
                io->levelHigh = Convert.ToInt32(row.Cells[COL_HIGH].Value);
                io->levelLow = Convert.ToInt32(row.Cells[COL_LOW].Value);
                io->averaging = (ushort)Convert.ToInt32(row.Cells[COL_AVERAGING].Value);
            }
        }

        private void save()
        {
            store(Module1.profile_for_config);
            thailand = thailandBox.Checked;
        }

        /// <summary>An entry takes another IO: where its value size changes, IdSizeChanging may keep the old one.</summary>
        private void ioChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (reverting || e.RowIndex < 0 || e.ColumnIndex != COL_IO)
                return;
            DataGridViewRow row = grid.Rows[e.RowIndex];
            int old = (int)row.Tag, id = idOf((string)row.Cells[COL_IO].Value);
            var args = new CancelEventArgs();
            if (old != 0 && id != 0 && IO_id.GetSize(nameOf(old)) != IO_id.GetSize(nameOf(id)))
                IdSizeChanging?.Invoke(this, args);
            if (args.Cancel)
            {
                reverting = true;
                BeginInvoke(new Action(() => { row.Cells[COL_IO].Value = nameOf(old); reverting = false; }));
                return;
            }
            row.Tag = id;
            if (id != 0)
                row.Cells[COL_ON].Value = true;
        }

        /// <summary>The profile's bytes, for the grid's entries to be stored over them apart from the profile.</summary>
        private static byte[] profileCopy()
        {
            byte[] bytes = new byte[sizeof(profile)];
            System.Runtime.InteropServices.Marshal.Copy((IntPtr)Module1.profile_for_config, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>A differential file of this profile's IO entries (parameters 1000 * profile + 200 + i).</summary>
        private void saveFile()
        {
            var dialog = new SaveFileDialog { Filter = filter() };
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            byte[] entries = profileCopy();
            fixed (byte* prof = entries)
                store(prof);
            var raw = new RawParameterCollection();
            int first = 1000 * Module1.profile_to_configure + 200;
            for (int i = 0; i < entryCount(); i++)
                raw[first + i] = entries.Skip((int)Utils.PROFILE.IO + sizeof(io_entry) * i).Take(sizeof(io_entry)).ToArray();
            new ConfigAppLayer { dataLink = new FileIO(dialog.FileName) }.SetConfig(raw);
        }

        /// <summary>Takes the IO entries of a differential file (of any profile) into the grid.</summary>
        private void loadFile()
        {
            var dialog = new OpenFileDialog { Filter = filter() };
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            RawParameterCollection raw;
            try
            {
                raw = new ConfigAppLayer { dataLink = new FileIO(dialog.FileName) }.GetConfig();
            }
            catch (Exception ex)
            {
                messageBoxHelperCPP.msgBoxShow(this, ex.Message, T("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            byte[] entries = profileCopy();
            fixed (byte* prof = entries)
            {
                store(prof);
                foreach (var p in raw.Where(p => p.Key % 1000 >= 200 && p.Key % 1000 < 200 + entryCount()))
                    p.Value.Take(sizeof(io_entry)).ToArray().CopyTo(entries, (int)Utils.PROFILE.IO + sizeof(io_entry) * (p.Key % 1000 - 200));
                show(prof);
            }
            fillNames();
        }

        private string filter()
        {
            HW device = HardwareVersion.Current.IsTrace5ESP() ? HW.HCV5Lite : HardwareVersion.Current.DeviceType;
            string own;
            return (diffFileFilters.TryGetValue(device, out own) ? own + "|" : "") + "*.*|*.*";
        }

        /// <summary>The device's 1-Wire sensors (id, temperature, humidity), read on its port while the main window has it closed.</summary>
        private void readSensors()
        {
            var port = new SerialCommunication(comPort);
            try
            {
                port.open();
                TSensors sensors = new FMDeviceWrapper { Comm = port }.GetTSensors(HardwareVersion.Current.Has1WireHumd());
                string text = string.Join(Environment.NewLine, sensors.sList.Select(s => s.sType + ": " + s.id + "  " + s.temp + "  " + s.humidity));
                messageBoxHelperCPP.msgBoxShow(this, text, T("ReadSensors"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                messageBoxHelperCPP.msgBoxShow(this, ex.Message, T("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                port.close();
            }
        }
    }
}
