namespace PelmeRa
{
    partial class CustomCan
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

        private void InitializeComponent()
        {
            this.CustomCanTable = new System.Windows.Forms.DataGridView();
            this.DestData = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CanChannel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MsgTypeData = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MsgIdData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MsgFormatData = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MultValueData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lCustomCanCfgSrc = new System.Windows.Forms.Label();
            this.cbCustomCanCfgSource = new System.Windows.Forms.ComboBox();
            this.bCustomCanImportCsv = new System.Windows.Forms.Button();
            this.bCustomCanExportCsv = new System.Windows.Forms.Button();
            this.lEncFileLoaded = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.bDelSymbol = new System.Windows.Forms.Button();
            this.bAddSymbol = new System.Windows.Forms.Button();
            this.bDelEncCfg = new System.Windows.Forms.Button();
            this.bImportEncrCustomCan = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.CustomCanTable)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // CustomCanTable
            // 
            this.CustomCanTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.CustomCanTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CustomCanTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DestData,
            this.CanChannel,
            this.MsgTypeData,
            this.MsgIdData,
            this.MsgFormatData,
            this.MultValueData});
            this.CustomCanTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.CustomCanTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.CustomCanTable.Location = new System.Drawing.Point(2, 68);
            this.CustomCanTable.Margin = new System.Windows.Forms.Padding(2);
            this.CustomCanTable.MinimumSize = new System.Drawing.Size(0, 406);
            this.CustomCanTable.Name = "CustomCanTable";
            this.CustomCanTable.RowHeadersWidth = 51;
            this.CustomCanTable.RowTemplate.Height = 24;
            this.CustomCanTable.Size = new System.Drawing.Size(1190, 406);
            this.CustomCanTable.TabIndex = 3;
            // 
            // DestData
            // 
            this.DestData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.DestData.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.DestData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DestData.HeaderText = "Destination";
            this.DestData.MinimumWidth = 200;
            this.DestData.Name = "DestData";
            this.DestData.Width = 200;
            // 
            // CanChannel
            // 
            this.CanChannel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CanChannel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CanChannel.HeaderText = "Interface";
            this.CanChannel.MinimumWidth = 6;
            this.CanChannel.Name = "CanChannel";
            this.CanChannel.Width = 55;
            // 
            // MsgTypeData
            // 
            this.MsgTypeData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.MsgTypeData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MsgTypeData.HeaderText = "Message type";
            this.MsgTypeData.MinimumWidth = 6;
            this.MsgTypeData.Name = "MsgTypeData";
            this.MsgTypeData.Width = 71;
            // 
            // MsgIdData
            // 
            this.MsgIdData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.MsgIdData.HeaderText = "Message ID";
            this.MsgIdData.MaxInputLength = 5;
            this.MsgIdData.MinimumWidth = 6;
            this.MsgIdData.Name = "MsgIdData";
            this.MsgIdData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MsgIdData.Width = 63;
            // 
            // MsgFormatData
            // 
            this.MsgFormatData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.MsgFormatData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MsgFormatData.HeaderText = "Data format";
            this.MsgFormatData.MinimumWidth = 6;
            this.MsgFormatData.Name = "MsgFormatData";
            this.MsgFormatData.Width = 61;
            // 
            // MultValueData
            // 
            this.MultValueData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.MultValueData.HeaderText = "Multiplexer value";
            this.MultValueData.MaxInputLength = 6;
            this.MultValueData.MinimumWidth = 6;
            this.MultValueData.Name = "MultValueData";
            this.MultValueData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MultValueData.Width = 83;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.CustomCanTable, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 5);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1194, 265);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.lCustomCanCfgSrc, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbCustomCanCfgSource, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.bCustomCanImportCsv, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.bCustomCanExportCsv, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lEncFileLoaded, 4, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(544, 27);
            this.tableLayoutPanel2.TabIndex = 4;
            // 
            // lCustomCanCfgSrc
            // 
            this.lCustomCanCfgSrc.AutoSize = true;
            this.lCustomCanCfgSrc.Location = new System.Drawing.Point(2, 2);
            this.lCustomCanCfgSrc.Margin = new System.Windows.Forms.Padding(2);
            this.lCustomCanCfgSrc.Name = "lCustomCanCfgSrc";
            this.lCustomCanCfgSrc.Size = new System.Drawing.Size(65, 13);
            this.lCustomCanCfgSrc.TabIndex = 0;
            this.lCustomCanCfgSrc.Text = "Data source";
            // 
            // cbCustomCanCfgSource
            // 
            this.cbCustomCanCfgSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCustomCanCfgSource.FormattingEnabled = true;
            this.cbCustomCanCfgSource.Location = new System.Drawing.Point(71, 2);
            this.cbCustomCanCfgSource.Margin = new System.Windows.Forms.Padding(2);
            this.cbCustomCanCfgSource.Name = "cbCustomCanCfgSource";
            this.cbCustomCanCfgSource.Size = new System.Drawing.Size(212, 21);
            this.cbCustomCanCfgSource.TabIndex = 1;
            // 
            // bCustomCanImportCsv
            // 
            this.bCustomCanImportCsv.AutoSize = true;
            this.bCustomCanImportCsv.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bCustomCanImportCsv.Dock = System.Windows.Forms.DockStyle.Top;
            this.bCustomCanImportCsv.Location = new System.Drawing.Point(287, 2);
            this.bCustomCanImportCsv.Margin = new System.Windows.Forms.Padding(2);
            this.bCustomCanImportCsv.Name = "bCustomCanImportCsv";
            this.bCustomCanImportCsv.Size = new System.Drawing.Size(70, 23);
            this.bCustomCanImportCsv.TabIndex = 2;
            this.bCustomCanImportCsv.Text = "Import CSV";
            this.bCustomCanImportCsv.UseVisualStyleBackColor = true;
            this.bCustomCanImportCsv.Click += new System.EventHandler(this.bCustomCanImportCsv_Click);
            // 
            // bCustomCanExportCsv
            // 
            this.bCustomCanExportCsv.AutoSize = true;
            this.bCustomCanExportCsv.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bCustomCanExportCsv.Dock = System.Windows.Forms.DockStyle.Top;
            this.bCustomCanExportCsv.Location = new System.Drawing.Point(361, 2);
            this.bCustomCanExportCsv.Margin = new System.Windows.Forms.Padding(2);
            this.bCustomCanExportCsv.Name = "bCustomCanExportCsv";
            this.bCustomCanExportCsv.Size = new System.Drawing.Size(71, 23);
            this.bCustomCanExportCsv.TabIndex = 3;
            this.bCustomCanExportCsv.Text = "Export CSV";
            this.bCustomCanExportCsv.UseVisualStyleBackColor = true;
            this.bCustomCanExportCsv.Click += new System.EventHandler(this.bCustomCanExportCsv_Click);
            // 
            // lEncFileLoaded
            // 
            this.lEncFileLoaded.AutoSize = true;
            this.lEncFileLoaded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lEncFileLoaded.ForeColor = System.Drawing.Color.Red;
            this.lEncFileLoaded.Location = new System.Drawing.Point(436, 0);
            this.lEncFileLoaded.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lEncFileLoaded.Name = "lEncFileLoaded";
            this.lEncFileLoaded.Size = new System.Drawing.Size(106, 27);
            this.lEncFileLoaded.TabIndex = 7;
            this.lEncFileLoaded.Text = "Encrypted file loaded";
            this.lEncFileLoaded.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.bDelSymbol, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.bAddSymbol, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.bDelEncCfg, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.bImportEncrCustomCan, 2, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 36);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(432, 27);
            this.tableLayoutPanel3.TabIndex = 5;
            // 
            // bDelSymbol
            // 
            this.bDelSymbol.AutoSize = true;
            this.bDelSymbol.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bDelSymbol.Dock = System.Windows.Forms.DockStyle.Top;
            this.bDelSymbol.Location = new System.Drawing.Point(85, 2);
            this.bDelSymbol.Margin = new System.Windows.Forms.Padding(2);
            this.bDelSymbol.Name = "bDelSymbol";
            this.bDelSymbol.Size = new System.Drawing.Size(111, 23);
            this.bDelSymbol.TabIndex = 7;
            this.bDelSymbol.Text = "Delete selected row";
            this.bDelSymbol.UseVisualStyleBackColor = true;
            this.bDelSymbol.Click += new System.EventHandler(this.bDelSymbol_Click);
            // 
            // bAddSymbol
            // 
            this.bAddSymbol.AutoSize = true;
            this.bAddSymbol.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bAddSymbol.Dock = System.Windows.Forms.DockStyle.Top;
            this.bAddSymbol.Location = new System.Drawing.Point(2, 2);
            this.bAddSymbol.Margin = new System.Windows.Forms.Padding(2);
            this.bAddSymbol.Name = "bAddSymbol";
            this.bAddSymbol.Size = new System.Drawing.Size(79, 23);
            this.bAddSymbol.TabIndex = 6;
            this.bAddSymbol.Text = "Add new row";
            this.bAddSymbol.UseVisualStyleBackColor = true;
            this.bAddSymbol.Click += new System.EventHandler(this.bAddSymbol_Click);
            // 
            // bDelEncCfg
            // 
            this.bDelEncCfg.AutoSize = true;
            this.bDelEncCfg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bDelEncCfg.Dock = System.Windows.Forms.DockStyle.Top;
            this.bDelEncCfg.Location = new System.Drawing.Point(312, 2);
            this.bDelEncCfg.Margin = new System.Windows.Forms.Padding(2);
            this.bDelEncCfg.Name = "bDelEncCfg";
            this.bDelEncCfg.Size = new System.Drawing.Size(118, 23);
            this.bDelEncCfg.TabIndex = 9;
            this.bDelEncCfg.Text = "Erase encrypted data";
            this.bDelEncCfg.UseVisualStyleBackColor = true;
            this.bDelEncCfg.Click += new System.EventHandler(this.bDelEncCfg_Click);
            // 
            // bImportEncrCustomCan
            // 
            this.bImportEncrCustomCan.AutoSize = true;
            this.bImportEncrCustomCan.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bImportEncrCustomCan.Location = new System.Drawing.Point(200, 2);
            this.bImportEncrCustomCan.Margin = new System.Windows.Forms.Padding(2);
            this.bImportEncrCustomCan.Name = "bImportEncrCustomCan";
            this.bImportEncrCustomCan.Size = new System.Drawing.Size(108, 23);
            this.bImportEncrCustomCan.TabIndex = 8;
            this.bImportEncrCustomCan.Text = "Import custom CAN";
            this.bImportEncrCustomCan.UseVisualStyleBackColor = true;
            this.bImportEncrCustomCan.Click += new System.EventHandler(this.bImportEncrCustomCan_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.HeaderText = "Message ID";
            this.dataGridViewTextBoxColumn1.MaxInputLength = 3;
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn2.HeaderText = "Multiplexer value";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 4;
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CustomCan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1204, 275);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "CustomCan";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "CustomCan";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomCan_FormClosing);
            this.Load += new System.EventHandler(this.CustomCan_Load);
            ((System.ComponentModel.ISupportInitialize)(this.CustomCanTable)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView CustomCanTable;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lCustomCanCfgSrc;
        private System.Windows.Forms.ComboBox cbCustomCanCfgSource;
        private System.Windows.Forms.Button bCustomCanImportCsv;
        private System.Windows.Forms.Button bCustomCanExportCsv;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Label lEncFileLoaded;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button bDelSymbol;
        private System.Windows.Forms.Button bAddSymbol;
        private System.Windows.Forms.Button bImportEncrCustomCan;
        private System.Windows.Forms.Button bDelEncCfg;
        private System.Windows.Forms.DataGridViewComboBoxColumn DestData;
        private System.Windows.Forms.DataGridViewComboBoxColumn CanChannel;
        private System.Windows.Forms.DataGridViewComboBoxColumn MsgTypeData;
        private System.Windows.Forms.DataGridViewTextBoxColumn MsgIdData;
        private System.Windows.Forms.DataGridViewComboBoxColumn MsgFormatData;
        private System.Windows.Forms.DataGridViewTextBoxColumn MultValueData;
    }
}
