/*
 * Static helpers take object-typed arguments, cast them to WinForms controls, ToolTip, ScrollBar
 * or the _c_textbutton and UcBtn button types, and then set one property or attach one handler.
 * Each cast throws InvalidCastException when it gets the wrong type. The nested private classes
 * pair an owning UcExplorer with a few captured values and expose one method that acts on that
 * owner. Those actions include name filtering, opening a file and clearing isBusy, column
 * comparison, listing refresh, menu updates, filling the path combo box, serving virtual list
 * items and setting the status text. DelegateCache holds shared delegate slots plus the selection
 * and file-info tests that can fill them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using zenmeVan.solvonix;

namespace zenmeVan
{
    public partial class UcExplorer : UserControl, IExplorer
    {
        /// <summary>
        /// The first argument must be a Control.ControlCollection, such as the value returned by
        /// GetChildControls, or the cast throws.
        /// </summary>
        internal static void AddChildControl(object controls, object control) => ((Control.ControlCollection)controls).Add((Control)control);

        internal static void SubscribeLeave(object control, object handler) => ((Control)control).Leave += (EventHandler)handler;

        /// <summary>
        /// Returns the collection as object so it can be passed straight back into AddChildControl.
        /// </summary>
        internal static object GetChildControls(object control) => ((Control)control).Controls;

        internal static void SetMargin(object control, Padding margin) => ((Control)control).Margin = margin;

        internal static void SetButtonFont(object button, object font) => ((_c_textbutton)button).A_Fonta = (Font)font;

        /// <summary>
        /// Casting to string[] lets a null spacing pass through unchanged, while any other
        /// non-array value throws.
        /// </summary>
        internal static void SetButtonSpacing(object button, object spacing) => ((_c_textbutton)button).BorderPadding = (string[])spacing;

        internal static void SetButtonIconAnchor(object button, AnchorStyles value) => ((_c_textbutton)button).A_pictureBox2Anchor = value;

        internal static void SetButtonIconFlag(object button, bool value) => ((_c_textbutton)button).A_pictureBox2bool = value;

        internal static void SetButtonIconImage(object button, object image) => ((_c_textbutton)button).A_pictureBox2img = (Image)image;

        internal static void SetButtonIconLocation(object button, Point value) => ((_c_textbutton)button).A_pictureBox2Location = value;

        internal static void SetButtonIconSize(object button, Size value) => ((_c_textbutton)button).A_pictureBox2Size = value;

        internal static void SetButtonText(object button, object text) => ((_c_textbutton)button).A_text = (string)text;

        internal static object GetDefaultCursor()
        {
            // Returns Cursors.Default as object so callers can hand it to SetCursor without naming
            // the Cursor type.
            return Cursors.Default;
        }

        internal static void SetToolTipText(object toolTip, object control, object text) => ((ToolTip)toolTip).SetToolTip((Control)control, (string)text);

        internal static void SubscribeButtonClick(object button, object handler) => ((_c_textbutton)button).Click += (EventHandler)handler;

        internal static void SetButtonCircular(object button, bool value) => ((_c_textbutton)button).A_circular = value;

        internal static void SetButtonColor(object button, Color value) => ((_c_textbutton)button).A_Colora = value;

        internal static void SetButtonIconSizeMode(object button, PictureBoxSizeMode value) => ((_c_textbutton)button).A_pictureBox2SizeMode = value;

        internal static void SetCursor(object control, object cursor) => ((Control)control).Cursor = (Cursor)cursor;

        internal static void SetButtonDisabledPicture(object button, object path) => ((UcBtn)button).uPicDisable = (string)path;

        internal static void SetButtonPicture(object button, object path) => ((UcBtn)button).uPicOrg = (string)path;

        internal static void SetButtonOverPicture(object button, object path) => ((UcBtn)button).uPicOver = (string)path;

        internal static void SetButtonLabel(object button, object text) => ((UcBtn)button).uText = (string)text;

        internal static void SubscribeScroll(object scrollBar, object handler) => ((ScrollBar)scrollBar).Scroll += (ScrollEventHandler)handler;

        internal static void SetDock(object control, DockStyle dock) => ((Control)control).Dock = dock;

        internal static void SubscribeBtnClick(object button, object handler) => ((UcBtn)button).Click += (EventHandler)handler;

        internal static void SubscribeLoad(object control, object handler) => ((UserControl)control).Load += (EventHandler)handler;

        internal static void SubscribeMouseClick(object button, object handler) => ((UcBtn)button).uMouseClick += (EventHandler)handler;

        internal static void SetName(object control, object name) => ((Control)control).Name = (string)name;

        /// <summary>
        /// When performLayout is true, ResumeLayout runs any pending layout at once; when it is
        /// false, the layout waits for the next layout pass.
        /// </summary>
        internal static void ResumeLayoutWith(object control, bool performLayout) => ((Control)control).ResumeLayout(performLayout);

        internal static void ApplyLayout(object control) => ((Control)control).PerformLayout();

        internal static void ResumeLayoutNow(object control, bool performLayout) => ((Control)control).ResumeLayout(performLayout);

        /// <summary>
        /// string.Contains is ordinal and case-sensitive; a null text throws
        /// NullReferenceException, and a null part throws ArgumentNullException.
        /// </summary>
        internal static bool ContainsText(object text, object part) => ((string)text).Contains((string)part);

        [Serializable]
        private sealed class DelegateCache
        {
            /// <summary>
            /// These static delegate slots start out null; Default is the one shared instance whose
            /// methods can be bound into them.
            /// </summary>
            public static Predicate<ListViewItem> SelectedItemPredicate;
            public static Predicate<ListViewItem> SelectedItemCheck;
            public static Predicate<ListViewItem> SelectedItemTest;
            public static Func<ListViewItem, DirFileInfo> ItemToFileInfo;
            public static Func<DirFileInfo, bool> FileInfoIsFile;
            public static Func<DirFileInfo, long> FileInfoSize;
            public static Func<ListViewItem, bool> ItemSelectedFunc;
            public static Func<ListViewItem, bool> ItemSelectedCheck;
            public static Predicate<ListViewItem> ItemSelectedPredicate;
            public static Func<ListViewItem, DirFileInfo> ItemAsFileInfo;
            public static Predicate<DirFileInfo> FileInfoNullPredicate;
            public static Func<DirFileInfo, string> FileInfoFullName;
            public static readonly DelegateCache Default = new DelegateCache();

            internal bool IsSelected(ListViewItem s) => s.Selected;

            internal bool IsItemSelected(ListViewItem s) => s.Selected;

            /// <summary>
            /// Returns true only for an item that is selected and has any non-null Tag, without
            /// checking whether that Tag is a DirFileInfo.
            /// </summary>
            internal bool IsSelectedFile(ListViewItem s)
            {
                if (!s.Selected)
                {
                    return false;
                }
                return s.Tag != null;
            }

            /// <summary>
            /// The as cast gives null when the Tag is missing or is not a DirFileInfo, so results
            /// may need IsFileInfoNull before further use.
            /// </summary>
            internal DirFileInfo GetFileInfo(ListViewItem m) => m.Tag as DirFileInfo;

            /// <summary>
            /// Requires a non-null s; calling it on a null value from GetFileInfo throws
            /// NullReferenceException.
            /// </summary>
            internal bool IsFileItem(DirFileInfo s) => s.IsFile;

            internal long GetFileSize(DirFileInfo s) => s.longSize;

            internal bool IsSelectedItem(ListViewItem m) => m.Selected;

            internal bool IsSelectedListItem(ListViewItem m) => m.Selected;

            internal bool IsSelectedEntry(ListViewItem s) => s.Selected;

            internal DirFileInfo GetFileInfoOf(ListViewItem t) => t.Tag as DirFileInfo;

            /// <summary>
            /// Detects the null that GetFileInfo and GetFileInfoOf return for items without a
            /// DirFileInfo tag.
            /// </summary>
            internal bool IsFileInfoNull(DirFileInfo s) => s == null;

            internal string GetFullName(DirFileInfo m) => m.FullName;
        }

        private sealed class NameFilter
        {
            /// <summary>
            /// SearchText must be non-null, because every test here calls ToUpper on it.
            /// </summary>
            public string SearchText;

            /// <summary>
            /// The item is hidden only when both checks fail, because the | operator evaluates both
            /// sides. For example, with SearchText "doc", an item named "Report.DOCX" with a Normal
            /// tag is kept, since "REPORT.DOCX" contains "DOC". An item whose Tag is not a
            /// DirFileInfo gives null?.ItemType, which is not Normal, so it is always kept.
            /// </summary>
            internal bool IsHiddenByExtension(ListViewItem m) => !(m.Name.ToUpper().Contains(SearchText.ToUpper()) | (m.Tag as DirFileInfo)?.ItemType != DirFileInfo.DiskItemType.Normal);

            internal bool IsKeptByExtension(ListViewItem m) => m.Name.ToUpper().Contains(SearchText.ToUpper()) | (m.Tag as DirFileInfo)?.ItemType != DirFileInfo.DiskItemType.Normal;

            /// <summary>
            /// Matching is case-insensitive, done by upper-casing both strings before Contains.
            /// </summary>
            internal bool NameDoesNotContain(ListViewItem m) => !m.Name.ToUpper().Contains(SearchText.ToUpper());

            internal bool NameMatches(ListViewItem m) => m.Name.ToUpper().Contains(SearchText.ToUpper());
        }

        private sealed class LoadWorker
        {
            public string FileName;
            public UcExplorer Owner;

            /// <summary>
            /// isBusy is cleared only after DoOpenFile returns; if DoOpenFile throws, isBusy stays
            /// true.
            /// </summary>
            internal void Run()
            {
                Owner.DoOpenFile(FileName);
                Owner.isBusy = false;
            }
        }

        private sealed class ColumnSorter
        {
            public UcExplorer Explorer;
            public int Column;

            /// <summary>
            /// Both methods delegate to CompareListViewItem with the captured Column and differ
            /// only in the fixed sort direction they pass.
            /// </summary>
            internal int CompareDescending(ListViewItem x, ListViewItem y)
            {
                return Explorer.CompareListViewItem(x, y, Column, SortOrder.Descending);
            }

            internal int CompareAscending(ListViewItem x, ListViewItem y)
            {
                return Explorer.CompareListViewItem(x, y, Column, SortOrder.Ascending);
            }
        }

        private sealed class PathRefreshRequest
        {
            public UcExplorer Explorer;
            public string LastPath;

            internal void RefreshListing()
            {
                // Any drawn selection frame is handled before the selected indices are cleared.
                if (Explorer.IsRectangleDrawn)
                {
                    Explorer.DrawSelectionFrame();
                }
                Explorer.listView.SelectedIndices.Clear();
                // CurPath is reassigned to its own value only while LastPath still equals it, so
                // the setter runs again for an unchanged path and the reassignment is skipped once
                // the path differs.
                if (LastPath == Explorer.CurPath)
                {
                    Explorer.CurPath = Explorer.CurPath;
                }
            }
        }

        private sealed class ViewUpdater
        {
            public UcExplorer Explorer;
            public bool ForceRefresh;

            internal void ApplyFilter()
            {
                // Passes the captured ForceRefresh flag straight through to RefreshView.
                Explorer.RefreshView(ForceRefresh);
            }
        }

        private sealed class ToolStripUpdater
        {
            public UcExplorer Owner;
            public string ItemText;
            public bool EnableAll;
            public bool ShowAll;

            internal void UpdateToolStrip()
            {
                // Every item whose Text exactly equals ItemText is updated, not only the first
                // one. Items with other text keep their current state.
                for (int i = 0; i < Owner.ItemMenu.Items.Count; i++)
                {
                    ToolStripItem item = Owner.ItemMenu.Items[i];
                    if (item.Text == ItemText)
                    {
                        item.Enabled = EnableAll;
                        item.Visible = ShowAll;
                    }
                }
            }
        }

        private sealed class ComboFiller
        {
            public UcExplorer Explorer;
            public List<string> Entries;

            internal void FillComboBox()
            {
                // The combo box is cleared before Entries is read, so a null Entries leaves it
                // empty and then throws. The entries are added in list order, and duplicates are
                // kept.
                Explorer.PathComboBox.Items.Clear();
                foreach (string entry in Entries)
                {
                    Explorer.PathComboBox.Items.Add(entry);
                }
            }
        }

        private sealed class VirtualItemProvider
        {
            public RetrieveVirtualItemEventArgs Args;
            public UcExplorer Owner;

            internal void RetrieveItem()
            {
                // An index equal to Count sets ListItem_Cur to null and leaves Args.Item
                // unassigned. Any other index is read directly, so an index greater than Count
                // throws.
                if (Args.ItemIndex == Owner.ListItem_Cur.Count)
                {
                    Owner.ListItem_Cur = null;
                    return;
                }
                Args.Item = Owner.ListItem_Cur[Args.ItemIndex];
            }
        }

        private sealed class StatusState
        {
            public UcExplorer Owner;
            public string StatusText;

            internal void ApplyStatus()
            {
                // Copies the captured StatusText onto the status label unchanged.
                Owner.statusLabel.Text = StatusText;
            }
        }

        private sealed partial class RangeSelection
        {
            public int FirstIndex;
            public int LastIndex;
            public UcExplorer Owner;
        }
    }
}
