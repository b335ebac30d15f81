/*
 * A WinForms user control that lists transfer tasks in three overlapping grids (active, completed,
 * failed), with three buttons choosing which grid is shown. Each grid is bound to its own
 * BindingList of clsPregressdgvItem. ReBandTable binds the lists once and applies shared header
 * texts and widths. RefreshLayout first sizes the grids to the panel and then rebinds, while
 * SyncColumnWidths stretches the last column and copies every width to the other two grids.
 * AddItem00 builds a standalone ListViewItem row, and Visible switches the control's visibility on
 * the grid's UI thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using FluentFTP;

namespace zenmeVan
{
    public partial class UcProgress : System.Windows.Forms.UserControl, IProgress
    {
        #region "属性"

        /// <summary>
        /// Public callbacks that callers assign, labelled by their descriptions as pause, continue,
        /// continue on error, delete transfer data and delete error data.
        /// </summary>
        [Description("暂停")]
        public ParocessDelegate suspend;
        [Description("继续")]
        public ParocessDelegate acontinue;
        [Description("错误继续")]
        public ParocessDelegate Errorcontinues;
        [Description("删除传输数据")]
        public ParocessDelegate Transportdelete;
        [Description("删除错误数据")]
        public ParocessDelegate Deleteerror;

        /// <summary>
        ///  跟踪此任务,属性:始发端ucInfo对象
        /// </summary>
        public IinfoShow ucInfo;

        /// <summary>
        /// Display scale factor; the getter returns the last value stored.
        /// </summary>
        public double c_屏幕缩放
        {
            get
            {
                return screenScale;
            }

             set
            {
                screenScale = value;
                // Header fonts shrink only for scales above 1, from a base of 8.5 points: a scale
                // of 1.25 gives 8.5 / 1.25 = 6.8 points. Setting 1 or less stores the value but
                // leaves the current fonts as they are.
                if (screenScale > 1d)
                {
                    Grid.ColumnHeadersDefaultCellStyle.Font = new Font("微软雅黑"
                        , (float)(8.5 / screenScale), FontStyle.Bold);
                    HistoryGrid.ColumnHeadersDefaultCellStyle.Font = new Font("微软雅黑"
                        , (float)(8.5 / screenScale), FontStyle.Bold);
                    ErrorGrid.ColumnHeadersDefaultCellStyle.Font = new Font("微软雅黑", (float)(8.5 / screenScale), FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Stays 0 until c_屏幕缩放 is assigned.
        /// </summary>
        double screenScale;
        private int totalTaskCount;
        private int retryCount;
        private int completedCount;
        private int failedCount;
        private int activeIndex;
        private List<string> pendingPaths;
        private List<string> errorMessages;
        private List<int> selectedIndices;
        private BindingList<clsPregressdgvItem> Items;
        private BindingList<clsPregressdgvItem> DoneItems;
        private BindingList<clsPregressdgvItem> FailedItems;
        private Color activeColor;
        private Color inactiveColor;
        private DateTime LastRefresh;
        private UcInfo infoControl;
        protected FluentFTP.FtpClient _webClient;
        private bool UseMultiThread;
        private bool WaitForThread;
        private int refreshInterval;
        private Task managerTask;
        private List<Thread> ActiveThreads;
        private List<FtpClient> activeFtpClients;
        private IContainer components;
        private ImageList Icons;
        private Button AllButton;
        private Button DoneButton;
        private Button FailedButton;
        private DataGridView Grid;
        private DataGridView HistoryGrid;
        private DataGridView ErrorGrid;
        private Label StatusLabel;
        private ContextMenuStrip taskMenu;
        private ToolStripMenuItem PauseAllMenuItem;
        private ToolStripMenuItem ResumeAllMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private DataGridViewImageColumn iconColumn;
        private DataGridViewTextBoxColumn nameColumn;
        private DataGridViewTextBoxColumn sizeColumn;
        private DataGridViewTextBoxColumn speedColumn;
        private DataGridViewTextBoxColumn progressColumn;
        private DataGridViewImageColumn statusIconColumn;
        private DataGridViewTextBoxColumn pathColumn;
        private DataGridViewTextBoxColumn targetColumn;
        private DataGridViewTextBoxColumn timeColumn;
        private DataGridViewTextBoxColumn memoColumn;
        private DataGridViewImageColumn actionIconColumn;
        private DataGridViewTextBoxColumn errorCodeColumn;
        private DataGridViewTextBoxColumn messageColumn;
        private DataGridViewTextBoxColumn retryColumn;
        private DataGridViewTextBoxColumn timestampColumn;
        private ContextMenuStrip doneMenu;
        private ToolStripMenuItem clearDoneMenuItem;
        private ContextMenuStrip failedMenu;
        private ToolStripMenuItem startMenuItem;
        private ToolStripMenuItem pauseMenuItem;
        private ToolStripMenuItem priorityMenuItem;
        private ToolStripMenuItem retryMenuItem;
        private ToolStripMenuItem stopMenuItem;
        private ToolStripMenuItem clearFailedMenuItem;
        private ToolStripSeparator menuSeparator1;
        private ToolStripSeparator menuSeparator2;
        private ToolStripMenuItem planTaskMenuItem;
        private ToolStripSeparator menuSeparator3;
        private Panel mainPanel;

        #endregion
        #region "UI函数"

        private void TaskGridSortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
        }

        private void RefreshDisplay(object sender, System.EventArgs e)
        {
        }

        private void TaskGridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void RefreshLayout(object sender, System.EventArgs e)
        {
            // Grids are resized before rebinding, so the columns are laid out inside the current
            // panel size. After the first bind, ReBandTable returns at once, so later layout
            // events only resize.
            ResizeGrids();
            ReBandTable();
        }

        private void ResizeGrids()
        {
            {
                // The active grid fills the panel minus one button height, leaving room for the
                // button row.
                Grid.Width = mainPanel.Width;
                Grid.Height = mainPanel.Height - AllButton.Height;
                // The other two grids copy Grid's location and size, so switching visibility shows
                // each list in the same place.
                ErrorGrid.Location = Grid.Location;
                HistoryGrid.Location = Grid.Location;
                ErrorGrid.Size = Grid.Size;
                HistoryGrid.Size = Grid.Size;
            }
        }

        /// <summary>
        /// 统一波段表头风格
        /// </summary>
        public void ReBandTable()
        {
            {
                // Guard: once Grid is bound to Items, the columns are never rebuilt, which keeps
                // user column widths across repeated calls.
                if (Grid.DataSource == Items)
                {
                    return;
                }

                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                this.UpdateStyles();
                // Columns are cleared before the lists are assigned, so each grid's columns come
                // only from its new binding.
                ErrorGrid.Columns.Clear();
                Grid.Columns.Clear();
                HistoryGrid.Columns.Clear();
                Grid.DataSource = Items;
                ErrorGrid.DataSource = FailedItems;
                HistoryGrid.DataSource = DoneItems;

                // A fresh item supplies HederTexts and widths, both indexed by column position.
                // Each array needs at least as many entries as a grid has columns, or the loop
                // below indexes past its end.
                var item = new clsPregressdgvItem();
                // Pass 0 styles Grid, pass 1 ErrorGrid and pass 2 HistoryGrid.
                for (int i = 0; i < 3; i++)
                {
                    DataGridView grid = Grid;
                    if (i == 1)
                    {
                        grid = ErrorGrid;
                    }
                    if (i == 2)
                    {
                        grid = HistoryGrid;
                    }

                    int g = 0;
                    while (g < grid.Columns.Count)
                    {
                        grid.Columns[g].HeaderText = item.HederTexts[g];
                        grid.Columns[g].Width = item.widths[g];
                        g += 1;
                    }

                    // The third column gets thousands separators, so 1234567 shows as 1,234,567.
                    // This needs at least three columns and a numeric value in that column.
                    grid.Columns[2].DefaultCellStyle.Format = "#,##0";
                }

                ThrottledRefresh();
            }
        }

        private void SyncColumnWidths(object sender, System.EventArgs e)
        {
            {
                // Sums the widths of all columns except the last.
                int h = 0;
                for (int i = 0; i < Grid.Columns.Count - 1; i++)
                    h += Grid.Columns[i].Width;

                // The last column takes whatever width the control has left, with a floor of 100:
                // a width of 800 with 650 used gives 150, and with 750 used gives 50, raised to
                // 100.
                h = this.Width - h;
                if (h < 100)
                {
                    h = 100;
                }

                Grid.Columns[Grid.Columns.Count - 1].Width = h;

                // The widths are copied by index, so ErrorGrid and HistoryGrid must have at least
                // as many columns as Grid.
                for (int i = 0; i < Grid.Columns.Count; i++)
                {
                    ErrorGrid.Columns[i].Width = Grid.Columns[i].Width;
                    HistoryGrid.Columns[i].Width = Grid.Columns[i].Width;
                }
            }
        }

        private void SelectList(int index)
        {
            {
                // Every grid is hidden and every button reset to inactiveColor first, so exactly
                // one grid and button end up highlighted.
                Grid.Visible = false;
                ErrorGrid.Visible = false;
                HistoryGrid.Visible = false;
                FailedButton.BackColor = inactiveColor;
                AllButton.BackColor = inactiveColor;
                DoneButton.BackColor = inactiveColor;
                // 0 shows the active list, 1 the completed list and 2 the failed list. Any other
                // index leaves all three grids hidden.
                switch (index)
                {
                    case 0:
                    {
                        AllButton.BackColor = activeColor;
                        Grid.Visible = true;
                        break;
                    }

                    case 1:
                    {
                        DoneButton.BackColor = activeColor;
                        HistoryGrid.Visible = true;
                        break;
                    }

                    case 2:
                    {
                        FailedButton.BackColor = activeColor;
                        ErrorGrid.Visible = true;
                        break;
                    }
                }
            }
        }
        #endregion
        #region "批量增加进度条"
        /// <summary>
        /// 批量增加进度条
        /// </summary>
        public System.Windows.Forms.ListViewItem AddItem00(enumUpDownDel udd, string ItText, string Size, string St = "暂停", string Speed = "0kB/s", string Memo = null, string ToolTipText = "")
        {
            // The row is only built and returned here; the caller adds it to a list view.
            var DgvJindu = new System.Windows.Forms.ListViewItem();
            {
                // Text and Name are both set to ItText, so the row can be found by that key in a
                // ListView's item collection.
                DgvJindu.Text = ItText;
                DgvJindu.Name = ItText;
                // The icon follows the operation: Del 0, Up 1, Down 2, Copy 3. Any other value
                // keeps the default ImageIndex.
                if (udd == enumUpDownDel.Del)
                    DgvJindu.ImageIndex = 0;
                else if (udd == enumUpDownDel.Up)
                    DgvJindu.ImageIndex = 1;
                else if (udd == enumUpDownDel.Down)
                    DgvJindu.ImageIndex = 2;
                else if (udd == enumUpDownDel.Copy)
                    DgvJindu.ImageIndex = 3;
                // Sub-items follow the first column in the order size, status, speed, memo. The
                // status defaults to 暂停 and the speed to 0kB/s.
                DgvJindu.SubItems.Add(Size);
                DgvJindu.SubItems.Add(St);
                DgvJindu.SubItems.Add(Speed);
                DgvJindu.SubItems.Add(Memo);
                DgvJindu.ToolTipText = ToolTipText;
                return DgvJindu;
            }
        }
        #endregion

        public void Visible(bool Visible = true)
        {
            // Uses Grid.Invoke so that base.Visible is set on the thread that owns the grid's
            // handle, and the call blocks until that happens. This method hides the inherited
            // Visible property, which is why base is used.
            Grid.Invoke(new MethodInvoker(() => base.Visible = Visible));
        }
    }
}
