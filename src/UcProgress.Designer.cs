using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan
{
    public partial class UcProgress : UserControl, IProgress
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.Icons = new ImageList(this.components);
            this.mainPanel = new Panel();
            this.AllButton = new Button();
            this.DoneButton = new Button();
            this.FailedButton = new Button();
            this.StatusLabel = new Label();
            this.Grid = new DataGridView();
            this.HistoryGrid = new DataGridView();
            this.ErrorGrid = new DataGridView();
            this.iconColumn = new DataGridViewImageColumn();
            this.nameColumn = new DataGridViewTextBoxColumn();
            this.sizeColumn = new DataGridViewTextBoxColumn();
            this.speedColumn = new DataGridViewTextBoxColumn();
            this.progressColumn = new DataGridViewTextBoxColumn();
            this.statusIconColumn = new DataGridViewImageColumn();
            this.pathColumn = new DataGridViewTextBoxColumn();
            this.targetColumn = new DataGridViewTextBoxColumn();
            this.timeColumn = new DataGridViewTextBoxColumn();
            this.memoColumn = new DataGridViewTextBoxColumn();
            this.actionIconColumn = new DataGridViewImageColumn();
            this.errorCodeColumn = new DataGridViewTextBoxColumn();
            this.messageColumn = new DataGridViewTextBoxColumn();
            this.retryColumn = new DataGridViewTextBoxColumn();
            this.timestampColumn = new DataGridViewTextBoxColumn();
            this.taskMenu = new ContextMenuStrip(this.components);
            this.PauseAllMenuItem = new ToolStripMenuItem();
            this.ResumeAllMenuItem = new ToolStripMenuItem();
            this.menuSeparator1 = new ToolStripSeparator();
            this.startMenuItem = new ToolStripMenuItem();
            this.pauseMenuItem = new ToolStripMenuItem();
            this.stopMenuItem = new ToolStripMenuItem();
            this.priorityMenuItem = new ToolStripMenuItem();
            this.menuSeparator2 = new ToolStripSeparator();
            this.deleteMenuItem = new ToolStripMenuItem();
            this.menuSeparator3 = new ToolStripSeparator();
            this.planTaskMenuItem = new ToolStripMenuItem();
            this.doneMenu = new ContextMenuStrip(this.components);
            this.clearDoneMenuItem = new ToolStripMenuItem();
            this.failedMenu = new ContextMenuStrip(this.components);
            this.retryMenuItem = new ToolStripMenuItem();
            this.clearFailedMenuItem = new ToolStripMenuItem();
            BeginInit2(this.Grid);
            BeginInit2(this.HistoryGrid);
            BeginInit2(this.ErrorGrid);
            SuspendLayout2(this.mainPanel);
            SuspendLayout2(this);
            // 
            // Icons
            // 
            foreach (string key in new string[] { "Cs.png", "download.png", "upload.ico", "delete.png" })
            {
                ((ImageList.ImageCollection)GetImages(this.Icons)).Add(key, new Bitmap(16, 16));
            }
            // 
            // AllButton / DoneButton / FailedButton  全部 / 完成 / 失败
            // 
            int x = 0;
            foreach (Button b in new Button[] { this.AllButton, this.DoneButton, this.FailedButton })
            {
                SetFlatStyle(b, FlatStyle.Flat);
                SetLocation(b, new Point(x, 0));
                SetSize(b, new Size(90, 24));
                SetMargin(b, new Padding(0));
                SetTextAlign(b, ContentAlignment.MiddleCenter);
                SetUseVisualStyleBackColor(b, false);
                AddControl(GetControls(this.mainPanel), b);
                x += 90;
            }
            SetControlName(this.AllButton, "AllButton");
            SetControlName(this.DoneButton, "DoneButton");
            SetControlName(this.FailedButton, "FailedButton");
            AddClickHandler(this.AllButton, new EventHandler((s, e) => SelectList(0)));
            AddClickHandler(this.DoneButton, new EventHandler((s, e) => SelectList(1)));
            AddClickHandler(this.FailedButton, new EventHandler((s, e) => SelectList(2)));
            // 
            // StatusLabel
            // 
            SetAnchor(this.StatusLabel, AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            SetLocation(this.StatusLabel, new Point(x, 0));
            SetSize(this.StatusLabel, new Size(636 - x, 24));
            SetLabelTextAlign(this.StatusLabel, ContentAlignment.MiddleRight);
            SetControlName(this.StatusLabel, "StatusLabel");
            AddControl(GetControls(this.mainPanel), this.StatusLabel);
            // 
            // 网格列（载入时 ReBandTable 换成绑定列，三个网格都可见时才生成列，载入后 SelectList(0) 只显示全部）
            // 
            InitColumns(new DataGridViewColumn[] { this.iconColumn, this.nameColumn, this.sizeColumn, this.speedColumn, this.progressColumn },
                new string[] { "类型", "文件名", "大小", "速度", "进度" });
            InitColumns(new DataGridViewColumn[] { this.statusIconColumn, this.pathColumn, this.targetColumn, this.timeColumn, this.memoColumn },
                new string[] { "类型", "文件名", "目标", "时间", "备注" });
            InitColumns(new DataGridViewColumn[] { this.actionIconColumn, this.errorCodeColumn, this.messageColumn, this.retryColumn, this.timestampColumn },
                new string[] { "类型", "文件名", "错误", "重试", "时间" });
            // 
            // Grid / HistoryGrid / ErrorGrid  传输队列 / 已完成 / 失败
            // 
            InitGrid(this.Grid, "Grid", new DataGridViewColumn[] { this.iconColumn, this.nameColumn, this.sizeColumn, this.speedColumn, this.progressColumn }, this.taskMenu, 3);
            InitGrid(this.HistoryGrid, "HistoryGrid", new DataGridViewColumn[] { this.statusIconColumn, this.pathColumn, this.targetColumn, this.timeColumn, this.memoColumn }, this.doneMenu, 4);
            InitGrid(this.ErrorGrid, "ErrorGrid", new DataGridViewColumn[] { this.actionIconColumn, this.errorCodeColumn, this.messageColumn, this.retryColumn, this.timestampColumn }, this.failedMenu, 5);
            AddSelectionChangedHandler(this.Grid, new EventHandler(this.OnGridSelectionChanged));
            AddKeyUpHandler(this.Grid, new KeyEventHandler(this.OnGridKeyUp));
            AddSortCompareHandler(this.Grid, new DataGridViewSortCompareEventHandler(this.TaskGridSortCompare));
            // 
            // taskMenu  传输队列右键菜单
            // 
            InitMenuItem(this.PauseAllMenuItem, "ContinueMenuItem", "暂停传输", new EventHandler(this.OnPauseAllClick));
            InitMenuItem(this.ResumeAllMenuItem, "CancelMenuItem", "继续传输", new EventHandler(this.OnResumeAllClick));
            SetEnabled(this.ResumeAllMenuItem, false);
            InitMenuItem(this.startMenuItem, "copyMenuItem", "开始", new EventHandler(this.OnStartClick));
            InitMenuItem(this.pauseMenuItem, "moveMenuItem", "暂停", new EventHandler(this.OnPauseClick));
            InitMenuItem(this.stopMenuItem, "removeMenuItem", "停止", new EventHandler(this.OnStopClick));
            InitMenuItem(this.priorityMenuItem, "moveUpMenuItem", "优先传输", new EventHandler(this.ReorderItems));
            InitMenuItem(this.deleteMenuItem, "deleteMenuItem", "删除传输", new EventHandler(this.OnDeleteTransfersClick));
            InitMenuItem(this.planTaskMenuItem, "selectAllMenuItem", "计划任务", new EventHandler(this.OnPlanTask));
            AddToolStripItems(GetToolStripItems(this.taskMenu), new ToolStripItem[] {
                this.PauseAllMenuItem, this.ResumeAllMenuItem, this.menuSeparator1,
                this.startMenuItem, this.pauseMenuItem, this.stopMenuItem, this.priorityMenuItem, this.menuSeparator2,
                this.deleteMenuItem, this.menuSeparator3, this.planTaskMenuItem });
            SetControlName(this.taskMenu, "taskMenu");
            // 
            // doneMenu  已完成列表右键菜单
            // 
            InitMenuItem(this.clearDoneMenuItem, "openFolderMenuItem", "清空", new EventHandler(this.OnClearHistoryClick));
            AddToolStripItems(GetToolStripItems(this.doneMenu), new ToolStripItem[] { this.clearDoneMenuItem });
            SetControlName(this.doneMenu, "doneMenu");
            // 
            // failedMenu  失败列表右键菜单
            // 
            InitMenuItem(this.retryMenuItem, "moveDownMenuItem", "重新传输", new EventHandler(this.OnRetryErrorsClick));
            InitMenuItem(this.clearFailedMenuItem, "clearMenuItem", "清空", new EventHandler(this.OnDeleteErrorsClick));
            AddToolStripItems(GetToolStripItems(this.failedMenu), new ToolStripItem[] { this.retryMenuItem, this.clearFailedMenuItem });
            SetControlName(this.failedMenu, "failedMenu");
            // 
            // mainPanel
            // 
            this.mainPanel.Dock = DockStyle.Fill;
            SetLocation(this.mainPanel, new Point(0, 0));
            SetMargin(this.mainPanel, new Padding(0));
            SetControlName(this.mainPanel, "mainPanel");
            SetSize(this.mainPanel, new Size(636, 197));
            SetTabIndex(this.mainPanel, 0);
            // 
            // UcProgress
            // 
            SetAutoScaleDimensions(this, new SizeF(6F, 12F));
            SetAutoScaleMode(this, AutoScaleMode.Font);
            AddControl(GetControls2(this), this.mainPanel);
            SetControlName2(this, "UcProgress");
            SetControlSize(this, new Size(636, 197));
            AddLoadHandler(this, new EventHandler(this.RefreshLayout));
            AddLoadHandler(this, new EventHandler((s, e) => SelectList(0)));
            AddResizeHandler(this, new EventHandler(this.OnControlResize));
            AddResizeHandler(this, new EventHandler(this.SyncColumnWidths));
            EndSupportInit(this.Grid);
            EndSupportInit(this.HistoryGrid);
            EndSupportInit(this.ErrorGrid);
            ResumeControlLayout(this.mainPanel, false);
            ResumeContainerLayout(this, false);
        }

        private static void InitColumns(DataGridViewColumn[] cols, string[] headers)
        {
            for (int i = 0; i < cols.Length; i++)
            {
                SetHeaderText(cols[i], headers[i]);
                SetColumnName(cols[i], "col" + headers[i]);
                SetMinimumWidth(cols[i], 30);
                SetColumnWidth(cols[i], i == 1 ? 200 : 80);
                SetSortMode(cols[i], DataGridViewColumnSortMode.Automatic);
            }
        }

        private void InitGrid(DataGridView g, string name, DataGridViewColumn[] cols, ContextMenuStrip menu, int tab)
        {
            SetAllowUserToAddRows(g, false);
            SetAllowUserToDeleteRows(g, false);
            SetAllowUserToResizeRows(g, false);
            SetBackgroundColor(g, GetWhiteColor());
            SetBorderStyle(g, BorderStyle.None);
            SetColumnHeadersHeight(g, 24);
            AddColumnRange(GetColumns(g), cols);
            SetContextMenuStrip(g, menu);
            SetGridColor(g, ColorFromRgb(224, 224, 224));
            SetAnchor(g, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            SetLocation(g, new Point(0, 24));
            SetSize(g, new Size(636, 173));
            SetReadOnly(g, true);
            SetRowHeadersVisible(g, false);
            SetRowHeight(GetRowTemplate(g), 22);
            SetSelectionMode(g, DataGridViewSelectionMode.FullRowSelect);
            SetControlName(g, name);
            SetTabIndex(g, tab);
            AddDataErrorHandler(g, new DataGridViewDataErrorEventHandler(this.TaskGridDataError));
            AddControl(GetControls(this.mainPanel), g);
        }

        private static void InitMenuItem(ToolStripMenuItem item, string name, string text, EventHandler click)
        {
            SetToolStripItemName(item, name);
            SetToolStripItemSize(item, new Size(160, 22));
            SetToolStripItemText(item, text);
            AddToolStripItemClickHandler(item, click);
        }
    }
}
