using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace GALRALIN
{
    /// <summary>
    /// The timetable of the profile Module1.profile_to_configure names (used while the main
    /// window's timetable box is checked): up to Module1.TIMETABLE_SIZE times, each on the week
    /// days ticked; an entry with no day ticked is unused.
    /// </summary>
    public unsafe class Sched : DialogBase
    {
        private readonly DataGridView grid;

        public Sched(string culture)
            : base(culture, "Schedule", 520, 300)
        {
            Text += " - " + T("Profile") + " " + Module1.profile_to_configure;
            grid = add(new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false }, null, 10, 10, 500, 244);
            string[] days = new CultureInfo(culture ?? "").DateTimeFormat.AbbreviatedDayNames;
            for (int d = 0; d < 7; d++)
                grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = days[(d + 1) % 7], Width = 44 });
            grid.Columns.Add(numbers(T("Hour"), 24));
            grid.Columns.Add(numbers(T("Minute"), 60));
            byte* entry = ((profile*)Module1.profile_for_config)->timetable;
            for (int i = 0; i < Module1.TIMETABLE_SIZE; i++, entry += 4)
            {
                object[] row = new object[9];
                for (int d = 0; d < 7; d++)
                    row[d] = (entry[0] & (1 << d)) != 0;
                row[7] = (entry[1] % 24).ToString("00");
                row[8] = (entry[2] % 60).ToString("00");
                grid.Rows.Add(row);
            }
            addOKCancel(save);
        }

        /// <summary>A column to choose 00 .. count - 1 in.</summary>
        private static DataGridViewComboBoxColumn numbers(string header, int count)
        {
            var column = new DataGridViewComboBoxColumn { HeaderText = header, Width = 90 };
            column.Items.AddRange(Enumerable.Range(0, count).Select(n => n.ToString("00")).ToArray());
            return column;
        }

        private void save()
        {
            grid.EndEdit();
            byte* entry = ((profile*)Module1.profile_for_config)->timetable;
            for (int i = 0; i < Module1.TIMETABLE_SIZE; i++, entry += 4)
            {
                DataGridViewRow row = grid.Rows[i];
                entry[0] = 0;
                for (int d = 0; d < 7; d++)
                    if ((bool)row.Cells[d].Value)
                        entry[0] |= (byte)(1 << d);
                entry[1] = byte.Parse((string)row.Cells[7].Value);
                entry[2] = byte.Parse((string)row.Cells[8].Value);
                entry[3] = 0;
            }
        }
    }
}
