/*
 * Shows a scrollable two-column table with one row per geozone: a label and a drop-down list of
 * groups. Each list starts at the group index stored in the shared configuration. With grouping
 * off, the lists are shown but disabled. On closing, however the form is closed, every selection
 * is written back to the configuration as a byte.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using PelmeRa;

namespace GALRALIN
{
    /// <summary>
    /// The geozones and the group each belongs to (the groups GeozoneSettings configures). With
    /// grouping off the groups are only shown.
    /// </summary>
    public class GeozoneList : Form
    {
        ResourceManager rm = new ResourceManager("GALRALIN.Messages", typeof(GeozoneList).Assembly);
        ComboBox[] groups = new ComboBox[Module1.GEOZONES];

        public unsafe GeozoneList(bool groupingEnabled)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.Dock = DockStyle.Fill;
            table.AutoScroll = true;
            for (int i = 0; i < groups.Length; i++)
            {
                // The DropDownList style rules out typed text, so SelectedIndex always names a
                // listed group.
                groups[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Enabled = groupingEnabled };
                for (int g = 1; g <= Module1.GEOZONE_GROUPS; g++)
                    groups[i].Items.Add(String.Format(rm.GetString("GeozoneGroup"), g));
                // A stored value past the last group is clamped to it. For example, with 4 groups
                // a stored 9 selects index 3, and closing then saves 3.
                groups[i].SelectedIndex = Math.Min((int)Module1.cfg->geozoneGroups[i], Module1.GEOZONE_GROUPS - 1);
                table.Controls.Add(new Label { Text = String.Format(rm.GetString("Geozone"), i + 1), AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                table.Controls.Add(groups[i], 1, i);
            }
            Controls.Add(table);
            Text = rm.GetString("GeozoneListTitle");
            Icon = AppStyleS.AppIcon;
            ClientSize = new System.Drawing.Size(300, 400);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += GeozoneList_FormClosing;
        }

        /// <summary>
        /// Disabled lists still write their index back, so clamped values are saved even when
        /// grouping is off.
        /// </summary>
        private unsafe void GeozoneList_FormClosing(object sender, FormClosingEventArgs e)
        {
            for (int i = 0; i < groups.Length; i++)
                Module1.cfg->geozoneGroups[i] = (byte)groups[i].SelectedIndex;
        }
    }
}
