/*
 * Lists the numbered .zip backups in the data folder beside the executable, newest first, and
 * opens one when its button cell is clicked. On load, each name without ".zip" is parsed as an
 * integer. The parsed number orders the rows and is converted to a date string for the first
 * column. dateToFileName maps that shown date back to the file, so a click reads the date cell to
 * find which file to open. A backup whose ftpInfo node starts with "d" needs a password before its
 * FTP host text is shown.
 */
using SELDABEX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
 
namespace zenmeVan.solvonix
{
    public class c_恢复数据 : FWinc
    {
        /// <summary>
        /// Folder scanned on load and passed to ClsData when a row is opened.
        /// </summary>
        public string path;
        public c_恢复数据()
        {
            path = AppDomain.CurrentDomain.BaseDirectory+ "data";
            dateToFileName = new Dictionary<string, string>();
            fileEntries = new Dictionary<string,FileEntry>();
            this.InitializeComponent();
        }
        /// <summary>
        /// Keyed by the displayed date text; the click handler depends on it matching the date
        /// cell's value exactly.
        /// </summary>
        Dictionary<string, string> dateToFileName;
        Dictionary<string, FileEntry> fileEntries;
        private IContainer components = null;
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn dateColumn;
        private DataGridViewButtonColumn actionColumn;

        /// <summary>
        /// Pairs a file with its parsed name, so sorting does not re-parse names.
        /// </summary>
        class FileEntry
        {
            public int SortKey = 0;
            public FileInfo FileInfo = null;
        }
        private void c_恢复数据_Load(object sender, EventArgs e)
        {
            // Font shrinks by the screen scale, e.g. 9 / 1.5 gives 6 points; at scale 1 or below
            // the designer font stays.
            if (FtpConfigSync.FtpSettingsManager.GetScreenScale() > 1d)
                this.Font = new Font("丁卯镇美好体", (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), FontStyle.Regular);
            // Runs after InitializeComponent, so it overrides the ShowMax = true set there.
            this.ShowMax = false;
            ResetBtn();
            try
            {
                DirectoryInfo directory = new DirectoryInfo(this.path);
                var files = directory.GetFiles();
                {
                    fileEntries.Clear();
                    foreach (FileInfo file in files)
                    {
                        try
                        {
                            FileEntry entry = new FileEntry();
                            entry.FileInfo = file;
                            // For "1700000000.zip" this gives 1700000000. Non-numeric names, or
                            // values beyond int range, throw, and the empty catch skips that file.
                            entry.SortKey = int.Parse(file.Name.Replace(".zip", ""));
                            fileEntries.Add(file.Name, entry);
                        }
                        catch
                        {
                        }
                    }
                    // Descending order puts the largest number, the newest backup, in the first
                    // row.
                    var sortedEntries = fileEntries.OrderByDescending(pair => pair.Value.SortKey);
                    {
                        this.dataGridView.Rows.Clear();
                        dateToFileName.Clear();
                        foreach (var pair in sortedEntries)
                        {
                            FileInfo backup = pair.Value.FileInfo;
                            // A numeric name with no extension also parsed above, so only real
                            // .zip files get rows here.
                            if (backup.Extension != ".zip") continue;
                            try
                            {
                                int rowIndex = dataGridView.Rows.Add();
                                String date = SELDABEX.DateTimeUtil.TimeStampToDateTimea(backup.Name.Replace(backup.Extension, "")).ToString();
                                // Add throws if two files produce the same date text; the catch
                                // then skips the rest of that row's setup.
                                dateToFileName.Add(date, backup.Name);
                                this.dataGridView.Rows[rowIndex].Cells["文件大小"].Value = date;
                                this.dataGridView.Rows[rowIndex].Cells[ResourceStrings.StringLookup.GetString(13828)].Value = "删除";
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {


            }
        }
 
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes mean a header cell was clicked.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            try
            {
                bool isButtonColumn = this.dataGridView.Columns[e.ColumnIndex].HeaderText == "删除";
                if (!isButtonColumn)
                    return;
                var dateCell = this.dataGridView.Rows[e.RowIndex].Cells["文件大小"];
                String date = dateCell.Value.ToString();
                if (dateToFileName.ContainsKey(date))
                {
                    string fileName= dateToFileName[date];
                    ClsData data = new ClsData(path, fileName);
                    string host = data.GetFtpHost();
                    if (host != "")
                    {
                        string ftpInfo = data.GetNodeString("ftpInfo");
                        // Splits on the NUL character: field 0 is the lock flag and field 1 the
                        // password.
                        String[] parts = ftpInfo.Split(new char[1]);
                        bool canShow = false;
                        // If the flag is "d" but there is no second field, parts[1] throws and the
                        // catch makes the click do nothing.
                        bool isLocked = parts[0] == "d";
                        if (isLocked)
                        {
                            // A stored password equal to the configured lock-screen password opens
                            // without a prompt.
                            if (parts[1] == FtpConfigSync.FtpSettingsManager.LockScreenPassword)
                            {
                                canShow = true;
                            }
                            else
                            {
                                c_恢复数据锁屏密码 lockForm = new c_恢复数据锁屏密码();
                                lockForm.mm = parts[1];
                                lockForm.ShowDialog();
                                // The dialog gets the expected password in mm and reports success
                                // through zq after it closes.
                                canShow = lockForm.zq;
                            }
                        }
                        else
                        {
                            canShow = true;
                        }
                        if (canShow)
                        {
                            c_显示数据 viewForm = new c_显示数据();
                            viewForm.nr = host;
                            viewForm.ShowDialog();
                        }
                    }
                    else
                    {
                        MessageBox.Show("页面数据已经丢失");
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Disposes the designer container, then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid and its columns and wires the Load and CellClick handlers. The date
        /// column's Name and the button column's header are the literal strings the handlers look
        /// up.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingRowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dateColumnStyle = new DataGridViewCellStyle();
            this.dataGridView = new DataGridView();
            this.dateColumn = new DataGridViewTextBoxColumn();
            this.actionColumn = new DataGridViewButtonColumn();
            ((ISupportInitialize)this.dataGridView).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            alternatingRowStyle.BackColor = Color.FromArgb(241, 255, 244);
            this.dataGridView.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.dataGridView.BackgroundColor = SystemColors.ButtonHighlight;
            this.dataGridView.BorderStyle = BorderStyle.None;
            this.dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.Font = new Font("丁卯镇美好体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            columnHeaderStyle.ForeColor = Color.Black;
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dataGridView.ColumnHeadersHeight = 25;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.dateColumn,
            this.actionColumn});
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.GridColor = Color.FromArgb(44, 173, 78);
            this.dataGridView.Location = new Point(0, 34);
            this.dataGridView.Margin = new Padding(0);
            this.dataGridView.Name = ResourceStrings.StringLookup.GetString(14314);
            this.dataGridView.ReadOnly = true;
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.Font = new Font("丁卯镇美好体", 9F);
            rowHeaderStyle.ForeColor = Color.Transparent;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowHeadersWidth = 51;
            rowStyle.Font = new Font("丁卯镇美好体", 9F);
            this.dataGridView.RowsDefaultCellStyle = rowStyle;
            this.dataGridView.RowTemplate.Height = 24;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new Size(311, 416);
            this.dataGridView.TabIndex = 54;
            this.dataGridView.CellClick += new DataGridViewCellEventHandler(this.dataGridView_CellClick);
            // 
            // dateColumn
            // 
            dateColumnStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dateColumn.DefaultCellStyle = dateColumnStyle;
            this.dateColumn.HeaderText = ResourceStrings.StringLookup.GetString(33946);
            this.dateColumn.MinimumWidth = 6;
            this.dateColumn.Name = "文件大小";
            this.dateColumn.ReadOnly = true;
            this.dateColumn.Width = 200;
            // 
            // actionColumn
            // 
            this.actionColumn.HeaderText = "删除";
            this.actionColumn.MinimumWidth = 6;
            this.actionColumn.Name = ResourceStrings.StringLookup.GetString(13828);
            this.actionColumn.ReadOnly = true;
            this.actionColumn.Resizable = DataGridViewTriState.True;
            this.actionColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.actionColumn.Width = 70;
            // 
            // c_恢复数据
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(311, 450);
            this.Controls.Add(this.dataGridView);
            this.Name = ResourceStrings.StringLookup.GetString(33958);
            this.ShowBorderColor = Color.FromArgb(0, 125, 0);
            this.ShowBorderLine = true;
            this.ShowMax = true;
            this.ShowMiddleLine = true;
            this.ShowMin = true;
            this.ShowTitle = true;
            this.Text = ResourceStrings.StringLookup.GetString(33974);
            this.Load += new EventHandler(this.c_恢复数据_Load);
            this.Controls.SetChildIndex(this.dataGridView, 0);
            ((ISupportInitialize)this.dataGridView).EndInit();
            this.ResumeLayout(false);
        }
    }
}
