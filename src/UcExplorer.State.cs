using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace zenmeVan
{
    public partial class UcExplorer : UserControl, IExplorer
    {
        #region "状态"

        private string _curPath = "";
        /// <summary>
        /// 当前列表的数据（子类填充）
        /// </summary>
        public List<DirFileInfo> List_Cur = new List<DirFileInfo>();
        /// <summary>
        /// 复制的项
        /// </summary>
        protected List<DirFileInfo> List_Copy = new List<DirFileInfo>();
        /// <summary>
        /// 当前显示的列表项 / 被筛选掉的列表项
        /// </summary>
        private List<ListViewItem> ListItem_Cur = new List<ListViewItem>();
        private List<ListViewItem> hiddenItems = new List<ListViewItem>();
        private bool _isRoot;
        private int sortColumn; //倒序时为 ~列号（第 0 列也能区分）

        //历史记录
        private List<string> pathHistory = new List<string>();
        private int historyIndex = -1;
        private bool isNavigating = true;

        //鼠标与选择
        private bool Flag_ML;
        private bool clickHandled;
        private bool isBusy;
        private bool isRefreshing;
        private bool refreshPending;
        private bool renameActive;
        private bool IsItemPressed;
        private bool IsDragPending;
        private bool IsRectangleDrawn;
        private bool IsSelectionChanging;
        private int EditMode;
        private int hoverIndex;
        private int previousHoverIndex;
        private int lastItemIndex;
        private int itemHeight;
        private Rectangle SelectionRectangle;
        private Point SelectionOrigin;
        private Point HeaderPoint;
        private ListViewItem FocusedItem;
        private DirFileInfo ChoseFirst;
        private DirFileInfo SelectedFile;

        //默认图标
        private Icon _defaultFolderIcon;
        private Icon _defaultFileIcon;
        private Icon _defaultDiscIcon;
        private Icon _defaultDeskIcon;
        private ImageList _imageListDefault = new ImageList();

        private bool _connectedState;
        private bool _uShowState = true;

        /// <summary>
        /// 信息显示
        /// </summary>
        public IinfoShow ucInfo;
        /// <summary>
        /// 传输列表
        /// </summary>
        public IProgress ucPregress;

        private bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; }
        }
        #endregion

        public UcExplorer()
        {
            BuildExplorerLayout();
        }

        #region "属性"

        /// <summary>
        /// 当前路径，设置时记录历史并刷新目录
        /// </summary>
        public string CurPath
        {
            get { return _curPath; }
            set
            {
                if (isNavigating)
                {
                    if (historyIndex < pathHistory.Count - 1)
                    {
                        pathHistory.RemoveRange(historyIndex + 1, pathHistory.Count - historyIndex - 1);
                    }
                    if (pathHistory.Count == 0 || pathHistory[historyIndex] != value)
                    {
                        pathHistory.Add(value);
                    }
                    historyIndex = pathHistory.Count - 1;
                    backButton.Enabled = historyIndex > 0;
                    forwardButton.Enabled = false;
                }
                _curPath = value;
                RefreshDir(value);
            }
        }

        public string Title
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        public string TitleToolTip
        {
            get { return toolTip.GetToolTip(titleLabel); }
            set { toolTip.SetToolTip(titleLabel, value); }
        }

        public Color ListViewBackColor
        {
            get { return listView.BackColor; }
            set { listView.BackColor = value; }
        }

        /// <summary>
        /// 连接状态
        /// </summary>
        public bool ConnectedState
        {
            get { return _connectedState; }
            set { _connectedState = value; indicatorButton.Enabled = value; }
        }

        /// <summary>
        /// 是否显示右键菜单
        /// </summary>
        public bool uRightButtonMenu { get; set; } = true;

        /// <summary>
        /// 是否显示状态栏按钮
        /// </summary>
        public bool uShowState
        {
            get { return _uShowState; }
            set { _uShowState = value; toolPanel.Visible = value; }
        }
        #endregion

        #region "刷新"

        /// <summary>
        /// 用List_Cur刷新列表
        /// </summary>
        public void RefreshList()
        {
            if (listView.InvokeRequired)
            {
                listView.Invoke(new MethodInvoker(RefreshList));
                return;
            }
            lock (List_Cur)
            {
                Dorefreshlist(List_Cur);
            }
        }

        /// <summary>
        /// 生成列表项（非根目录加返回上一级），排序后显示，并显示数量
        /// </summary>
        private void Dorefreshlist(List<DirFileInfo> source)
        {
            _isRoot = IsStringEqual(CurPath, GetLocalizedText(8246)) || IsStringEqual(CurPath, GetLocalizedText(90));
            ListItem_Cur = new List<ListViewItem>();
            hiddenItems = new List<ListViewItem>();
            if (!_isRoot)
            {
                ListItem_Cur.Add(new ListViewItem("..", 0));
            }
            foreach (DirFileInfo item in source)
            {
                ListItem_Cur.Add(BuildListViewItem(item));
            }
            var sorter = new ColumnSorter();
            sorter.Explorer = this;
            sorter.Column = sortColumn < 0 ? ~sortColumn : sortColumn;
            if (sortColumn < 0)
            {
                ListItem_Cur.Sort(sorter.CompareDescending);
            }
            else
            {
                ListItem_Cur.Sort(sorter.CompareAscending);
            }
            Dorefreshlist(ListItem_Cur);

            isRefreshing = true;
            PathComboBox.Text = CurPath;
            isRefreshing = false;
            ShowInfo(string.Format((string)GetLocalizedText(8546), source.Count));
        }

        /// <summary>
        /// 把列表项显示到列表
        /// </summary>
        private void Dorefreshlist(List<ListViewItem> items)
        {
            if (listView.InvokeRequired)
            {
                listView.Invoke(new MethodInvoker(() => Dorefreshlist(items)));
                return;
            }
            refreshPending = true;
            listView.BeginUpdate();
            listView.Items.Clear();
            listView.Items.AddRange(items.ToArray());
            listView.EndUpdate();
            refreshPending = false;
        }

        /// <summary>
        /// 地址栏下拉项
        /// </summary>
        public void RefreshRootList(List<string> Entries)
        {
            var filler = new ComboFiller();
            filler.Explorer = this;
            filler.Entries = Entries;
            isRefreshing = true;
            MethGuiInvoker(filler.FillComboBox);
            isRefreshing = false;
        }

        /// <summary>
        /// 重新显示（按搜索框筛选）
        /// </summary>
        private void RefreshView(bool ForceRefresh)
        {
            if (ForceRefresh)
            {
                RefreshList();
                return;
            }
            FilterByKeyword(searchBox.Text);
        }

        /// <summary>
        /// 设置右键菜单项
        /// </summary>
        public void ReSetMenu(string ItemText, bool Enable, bool Show)
        {
            var updater = new ToolStripUpdater();
            updater.Owner = this;
            updater.ItemText = ItemText;
            updater.EnableAll = Enable;
            updater.ShowAll = Show;
            MethGuiInvoker(updater.UpdateToolStrip);
        }

        /// <summary>
        /// 开始重命名
        /// </summary>
        private void StartRename()
        {
            beginEdit();
        }

        public void MethGuiInvoker(MethodInvoker method)
        {
            if (InvokeRequired)
            {
                Invoke(method);
            }
            else
            {
                method();
            }
        }

        private sealed partial class RangeSelection
        {
            /// <summary>
            /// 框选：选中两项之间的项
            /// </summary>
            internal void ApplySelection()
            {
                int first = Math.Min(FirstIndex, LastIndex);
                int last = Math.Max(FirstIndex, LastIndex);
                for (int i = 0; i < Owner.listView.Items.Count; i++)
                {
                    Owner.listView.Items[i].Selected = i >= first && i <= last;
                }
            }
        }
        #endregion

        #region "调用虚方法"
        internal static void CallDown(object a) => ((UcExplorer)a).DoDown();

        internal static void CallRename(object a, DirFileInfo b, string c) => ((UcExplorer)a).DoReName(b, c);

        internal static void CallSearchDeep(object a) => ((UcExplorer)a).DoSearchDeep();

        internal static void CallUpDirectory(object a) => ((UcExplorer)a).DoUpDir();

        internal static void CallReconnection(object a) => ((UcExplorer)a).reconnection();

        private void ShowFtpSettings(Form owner) => Setting();
        #endregion

        #region "辅助"
        internal object GetLocalizedText(int id) => ResourceStrings.StringLookup.GetString(id);

        internal static DirFileInfo.DiskItemType GetItemType(DirFileInfo a) => a.ItemType;

        internal string GetItemFullName(DirFileInfo a) => a.FullName;

        internal string GetItemName(DirFileInfo a) => a.Name;

        internal string GetItemSize(DirFileInfo a) => a.Size;

        internal string GetItemModifyTime(DirFileInfo a) => a.ModifyTime;

        internal string GetItemPower(DirFileInfo a) => a.Power;

        internal string GetItemDriveTotalSpace(DirFileInfo a) => a.DriverTotalSpace;

        internal static string GetItemExtension(DirFileInfo a) => a.Extension;

        internal bool IsItemDisc(DirFileInfo a) => a.IsDisc;

        internal bool IsItemWeb(DirFileInfo a) => a.IsWeb;

        internal static bool IsItemFile(DirFileInfo a) => a.IsFile;

        internal static int GetFileInfoCount(List<DirFileInfo> a) => a.Count;

        internal static MouseButtons GetMouseButton(MouseEventArgs a) => a.Button;

        internal static Point GetMouseLocation(MouseEventArgs a) => a.Location;

        internal static int GetMouseY(MouseEventArgs a) => a.Y;

        internal static object GetListItemAt(object a, int x, int y) => ((ListView)a).GetItemAt(x, y);

        internal static object GetItemTag(ListViewItem a) => a.Tag;

        internal static object GetItemTagValue(ListViewItem a) => a.Tag;

        internal static Rectangle GetItemBounds(ListViewItem a) => a.Bounds;

        internal static object GetSelectionChangedItem(ListViewItemSelectionChangedEventArgs a) => a.Item;

        internal static object GetSelectedIndices(ListView a) => a.SelectedIndices;

        internal static void ClearSelectedIndices(object a) => ((ListView.SelectedIndexCollection)a).Clear();

        internal static void SetDropDownVisible(object a, bool b) => ((ToolStripDropDown)a).Visible = b;

        internal static void SetToolItemEnabled(object a, bool b) => ((ToolStripItem)a).Enabled = b;

        internal static void SetListView(object a, View b) => ((ListView)a).View = b;

        internal static void SetCursorClip(Rectangle a) => Cursor.Clip = a;

        internal static void SetControlCapture(object a, bool b) => ((Control)a).Capture = b;

        internal static void SetThreadBackground(Thread a, bool b) => a.IsBackground = b;

        internal static void SetDragEffect(DragEventArgs a, DragDropEffects b) => a.Effect = b;

        internal static void InvokeOnControl(object a, object b) => ((Control)a).Invoke((Delegate)b);

        internal static bool IsInvokeRequired(object a) => ((Control)a).InvokeRequired;

        internal static void Delay(long a) => Thread.Sleep((int)a);

        internal static bool IsStringEqual(object a, object b) => (string)a == (string)b;

        internal static bool IsStringDifferent(object a, object b) => (string)a != (string)b;

        internal static object ConcatStrings(object a, object b) => string.Concat(a, b);

        internal static Color GetBlackColor() => Color.Black;
        #endregion
    }
}
