/*
 * Manages a file-browser list view whose entries live in ListItem_Cur (shown) and hiddenItems
 * (filtered out), and that navigates by assigning CurPath. Typing in the search box moves entries
 * between the two lists by name or extension and redraws through Dorefreshlist, and column clicks
 * sort ListItem_Cur in place with the sort direction kept in sortColumn. Activating a single
 * selected entry either loads a file on a new thread or navigates into the entry. The path combo
 * box, Enter key and the forward button with pathHistory and historyIndex all end by setting
 * CurPath.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace zenmeVan
{
    /// <summary>
    /// 拥有文件浏览器的功能
    /// </summary>
    public partial class UcExplorer : UserControl, IExplorer
    {
        #region "刷新列表"

        /// <summary>
        /// 按关键词筛选列表
        /// </summary>
        /// <param name="keyWord"></param>
        private void FilterByKeyword(string keyWord)
        {
            var nameFilter = new NameFilter();
            nameFilter.SearchText = keyWord;
            // When the search text starts with the looked-up prefix string, only its first
            // character is dropped before filtering.
            if (nameFilter.SearchText.StartsWith(ResourceStrings.StringLookup.GetString(2332)))
            {
                nameFilter.SearchText = nameFilter.SearchText.Substring(1);
            }

            // An empty search restores the full list through RefreshList instead of filtering.
            if (nameFilter.SearchText == "")
            {
                RefreshList();
                return;
            }

            List<ListViewItem> deletedItems;
            List<ListViewItem> filteredItems;
            // The looked-up prefix selects matching by extension. Any other text matches against
            // the item name.
            if (nameFilter.SearchText.StartsWith((string)GetLocalizedText(8692)))
            {
                // Matches are collected before any list is changed, so removing entries cannot
                // disturb the FindAll scans.
                deletedItems = ListItem_Cur.FindAll(nameFilter.IsHiddenByExtension);
                filteredItems = hiddenItems.FindAll(nameFilter.IsKeptByExtension);
            }
            else
            {
                deletedItems = ListItem_Cur.FindAll(nameFilter.NameDoesNotContain);
                filteredItems = hiddenItems.FindAll(nameFilter.NameMatches);
            }

            // Each item is removed from its source list before being added to the other, so no
            // item ends up in both lists.
            foreach (var item in deletedItems)
            {
                ListItem_Cur.Remove(item);
            }
            foreach (var item in filteredItems)
            {
                hiddenItems.Remove(item);
            }
            ListItem_Cur.AddRange(filteredItems);
            hiddenItems.AddRange(deletedItems);
            Dorefreshlist(ListItem_Cur);

            // Away from the root, one entry is left out of the count shown in the status text.
            int itemCount = ListItem_Cur.Count;
            if (!_isRoot)
            {
                itemCount--;
            }
            ShowInfo(string.Format((string)GetLocalizedText(8546), itemCount));
        }
        #endregion

        #region "列表排序规则"

        /// <summary>
        /// 点击列标题事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            SortByColumn(e.Column);
            Dorefreshlist(ListItem_Cur);
            listView.Refresh();
        }
        /// <summary>
        /// 重设项目列表
        /// </summary>
        /// <param name="column"></param>
        void SortByColumn(int column)
        {
            var _csItemListComparer = new ColumnSorter();
            _csItemListComparer.Explorer = this;
            _csItemListComparer.Column = column;
            // Repeated clicks on one column alternate direction. For example, the first click on
            // column 2 sorts ascending and sets sortColumn to 2. The next click sorts descending
            // and stores ~2, which is -3. Because -3 no longer matches, a third click sorts
            // ascending again.
            if (_csItemListComparer.Column == sortColumn)
            {
                ListItem_Cur.Sort(_csItemListComparer.CompareDescending);
                sortColumn = ~sortColumn;
            }
            else
            {
                ListItem_Cur.Sort(_csItemListComparer.CompareAscending);
                sortColumn = _csItemListComparer.Column;
            }
        }
        #endregion

        #region "启动方法以及事件"

        /// <summary>
        /// 双击时打开文件或进入目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItemActivate(object sender, EventArgs e)
        {
            clickHandled = true;
            // An entry with a null Tag triggers CallUpDirectory, and execution then continues to
            // the checks below.
            if (IsItemPressed)
            {
                if (FocusedItem == null)
                {
                    return;
                }
                if (FocusedItem.Tag == null)
                {
                    CallUpDirectory(this);
                }
            }

            if (IsBusy)
            {
                return;
            }

            //只处理选择了一项的情况
            if (ListItem_Cur.Count(DelegateCache.Default.IsSelectedItem) != 1)
            {
                return;
            }
            //获取选择的文件
            var selectedItem = ListItem_Cur.First(DelegateCache.Default.IsSelectedListItem);
            //判断是否为文件类型
            if (GetItemType(selectedItem.Tag as DirFileInfo) == DirFileInfo.DiskItemType.File)
            {
                // Files are loaded by LoadWorker on a separate thread, and isBusy is set before
                // that thread starts.
                var loadWorker = new LoadWorker();
                loadWorker.Owner = this;
                loadWorker.FileName = selectedItem.Name;
                clickHandled = true;
                isBusy = true;

                Thread loadThread = new Thread(loadWorker.Run);
                loadThread.Start();
                return;
            }

            // Any entry that is not a file is entered by assigning its Name to CurPath.
            CurPath = selectedItem.Name;
        }

        /// <summary>
        /// 按下按键回车则启动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPathKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                // Only Enter applies the typed path, and surrounding whitespace is trimmed first.
                CurPath = PathComboBox.Text.Trim();
            }
        }
        #endregion

        #region "获取选择的项"

        /// <summary>
        /// 用外部程序打开选择的项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOpenInNotepadClick(object sender, System.EventArgs e)
        {
            //未选择任何值
            if (selectItems.Count < 1)
            {
                return;
            }

            // 只取第一个选择项
            var fileName = GetItemFullName(selectItems[0]);
            // The path is wrapped in double quotes so that a path containing spaces reaches the
            // external program as one argument.
            Process.Start(ResourceStrings.StringLookup.GetString(8698), "\"" + fileName + "\"");
        }
        #endregion

        #region "动态地址值"

        /// <summary>
        /// 地址栏选择项改变时更新当前路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPathSelectedChanged(object sender, System.EventArgs e)
        {
            FocusListViewSafe();
            // Changes that arrive while isRefreshing is set do not assign CurPath again.
            if (!(isRefreshing))
            {
                // A call from another thread is marshalled to the combo box's thread through
                // ReadPathFromCombo.
                if (PathComboBox.InvokeRequired)
                {
                    PathComboBox.Invoke(new MethodInvoker(ReadPathFromCombo));
                    return;
                }
                CurPath = PathComboBox.Text;
            }
        }

        /// <summary>
        /// 让列表获得焦点
        /// </summary>
        private void FocusListViewSafe()
        {
            // Invoke runs FocusListView on the list view's own thread when the caller is on a
            // different one.
            if (listView.InvokeRequired)
            {
                listView.Invoke(new MethodInvoker(FocusListView));
            }
            else
            {
                listView.Focus();
            }
        }
        #endregion

        #region "搜索框值"

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSearchTextChanged(object sender, EventArgs e)
        {
            FilterByKeyword(searchBox.Text);
        }
        #endregion

        #region "方法"

        /// <summary>
        /// 根据历史记录更新当前路径和按钮状态
        /// </summary>
        private void UpdateNavButtons()
        {
            // isNavigating is false only while CurPath is assigned from history and is restored
            // right after.
            isNavigating = false;
            CurPath = pathHistory[historyIndex];
            isNavigating = true;
            // Both buttons are enabled first and then disabled at the ends of history. For
            // example, with three entries, index 0 disables Back and index 2 disables Forward.
            // With one entry, both are disabled.
            backButton.Enabled = true;
            forwardButton.Enabled = true;

            bool isFirst = historyIndex == 0 || pathHistory.Count == 0;
            if (isFirst)
            {
                backButton.Enabled = false;
            }
            //下一个
            bool isLast = historyIndex == pathHistory.Count - 1;
            if (isLast)
            {
                forwardButton.Enabled = false;
            }
        }

        /// <summary>
        /// 下一个功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnForwardClick(object sender, EventArgs e)
        {
            // The bounds check keeps historyIndex within pathHistory before UpdateNavButtons reads
            // it.
            if (historyIndex < pathHistory.Count - 1)
            {
                historyIndex++;
                UpdateNavButtons();
            }
        }
        #endregion

    }
}
