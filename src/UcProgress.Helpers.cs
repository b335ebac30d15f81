/*
 * Manages the control's transfer queue and supplies a large set of static forwarding helpers.
 * ClearQueue, RequeueFailedItems and ClearFailedItems change the shared Items and FailedItems
 * collections, and each ends with UpdateStatusLabels so the labels match the new counts. Items is
 * locked whenever these methods change it. The static helpers take their target as object, cast it
 * to the concrete WinForms, FluentFTP, IO, threading or string type, and make one call or property
 * access. They cover grid and ListView styling, ImageList keys, tool strips, thread control, FTP
 * listing and download streams, file checks and string building.
 */
namespace zenmeVan
{
    using FluentFTP;
    using SELDABEX;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public partial class UcProgress : UserControl, IProgress
    {
        /// <summary>
        /// Clears the pending queue while holding the Items lock, then updates the labels after the
        /// lock is released, so the UI work does not run inside it.
        /// </summary>
        private void ClearQueue()
        {
            // Other threads only wait here if they lock this same collection object before
            // touching Items.
            lock (this.Items)
            {
                ClearItems(this.Items);
            }
            this.UpdateStatusLabels();
        }

        /// <summary>
        /// Any exception from Grid.Refresh is discarded, so a failed repaint never reaches the
        /// caller.
        /// </summary>
        private void RefreshGrid()
        {
            try
            {
                this.Grid.Refresh();
            }
            catch
            {
            }
            // Stamped even when the refresh threw, so LastRefresh holds the time of the last
            // attempt, successful or not.
            this.LastRefresh = DateTime.Now;
        }

        /// <summary>
        /// Moves every failed item back into the pending queue. Each item gets its State text reset
        /// and its IsForceTerminal and suspend flags cleared, so it is picked up again like a fresh
        /// entry.
        /// </summary>
        private void RequeueFailedItems()
        {
            foreach (var item in this.FailedItems)
            {
                // The State text comes from resource entry 13704 through GetResourceText, cast to
                // string because the helper returns object.
                item.State = (string)GetResourceText(13704);
                item.IsForceTerminal = false;
                item.suspend = false;
                // The lock is taken once per item, so other threads can run between two additions.
                lock (this.Items)
                {
                    this.Items.Add(item);
                }
            }
            // Cleared only after the loop, because removing from FailedItems inside the foreach
            // would throw InvalidOperationException.
            this.FailedItems.Clear();
            this.UpdateStatusLabels();
        }

        /// <summary>
        /// Drops the failed items without requeuing them, then refreshes the labels.
        /// </summary>
        private void ClearFailedItems()
        {
            this.FailedItems.Clear();
            this.UpdateStatusLabels();
        }

        /// <summary>
        /// Every helper from here on casts its object arguments to one fixed type and forwards a
        /// single member access. Passing any other type throws InvalidCastException at the cast
        /// rather than inside the member.
        /// </summary>
        internal static object GetColumnHeaderStyle(object a) => ((DataGridView)a).ColumnHeadersDefaultCellStyle;
        internal static object GetResourceText(int a) {
            return ResourceStrings.StringLookup.GetString(a);
        }
        internal static void SetCellStyleFont(object a, object b) => ((DataGridViewCellStyle)a).Font = (Font)b;
        /// <summary>
        /// The single int packs alpha, red, green and blue as 0xAARRGGBB. For example, -16777216
        /// (0xFF000000) gives opaque black.
        /// </summary>
        internal static Color ColorFromArgb(int a) {
            return Color.FromArgb(a);
        }
        /// <summary>
        /// The handler must already be an EventHandler; a delegate of any other type fails the cast
        /// even if its signature matches.
        /// </summary>
        internal static void AddLoadHandler(object a, object b) => ((UserControl)a).Load += (EventHandler)b;
        internal static void AddResizeHandler(object a, object b) => ((Control)a).Resize += (EventHandler)b;
        internal static void AddDataErrorHandler(object a, object b) => ((DataGridView)a).DataError += (DataGridViewDataErrorEventHandler)b;
        internal static void AddDisposedHandler(object a, object b) => ((Component)a).Disposed += (EventHandler)b;
        internal static void AddSortCompareHandler(object a, object b) => ((DataGridView)a).SortCompare += (DataGridViewSortCompareEventHandler)b;
        internal static Color GetBackColor(object a) => ((Control)a).BackColor;
        internal static int GetWidth(object a) => ((Control)a).Width;
        internal static void SetWidth(object a, int b) => ((Control)a).Width = b;
        internal static int GetHeight(object a) => ((Control)a).Height;
        internal static void SetHeight(object a, int b) => ((Control)a).Height = b;
        internal static Point GetLocation(object a) => ((Control)a).Location;
        internal static void SetLocation(object a, Point b) => ((Control)a).Location = b;
        internal static System.Drawing.Size GetSize(object a) => ((Control)a).Size;
        internal static void SetSize(object a, System.Drawing.Size b) => ((Control)a).Size = b;
        internal static object GetDataSource(object a) => ((DataGridView)a).DataSource;
        /// <summary>
        /// Compiles because a static member of UcProgress may call the protected UpdateStyles on
        /// any UcProgress instance.
        /// </summary>
        internal static void UpdateStyles2(object a) => ((UcProgress)a).UpdateStyles();
        internal static object GetColumns(object a) => ((DataGridView)a).Columns;
        internal static void ClearColumns(object a) => ((DataGridViewColumnCollection)a).Clear();
        internal static void SetDataSource(object a, object b) => ((DataGridView)a).DataSource = b;
        internal static object GetColumnAt(object a, int b) => ((DataGridViewColumnCollection)a)[b];
        internal static object GetHeaderTexts(object a) => ((clsPregressdgvItem)a).HederTexts;
        internal static void SetHeaderText(object a, object b) => ((DataGridViewColumn)a).HeaderText = (string)b;
        internal static object GetWidths(object a) => ((clsPregressdgvItem)a).widths;
        internal static object GetDefaultCellStyle(object a) => ((DataGridViewBand)a).DefaultCellStyle;
        internal static void SetFormat(object a, object b) => ((DataGridViewCellStyle)a).Format = (string)b;
        internal static int GetColumnWidth(object a) => ((DataGridViewColumn)a).Width;
        internal static int GetCollectionCount(object a) => ((BaseCollection)a).Count;
        internal static int GetControlWidth(object a) => ((Control)a).Width;
        internal static void SetColumnWidth(object a, int b) => ((DataGridViewColumn)a).Width = b;
        internal static void SetVisible(object a, bool b) => ((Control)a).Visible = b;
        internal static void SetBackColor(object a, Color b) => ((Control)a).BackColor = b;
        internal static void SetItemName(object a, object b) => ((ListViewItem)a).Name = (string)b;
        internal static void SetImageIndex(object a, int b) => ((ListViewItem)a).ImageIndex = b;
        internal static object GetSubItems(object a) => ((ListViewItem)a).SubItems;
        /// <summary>
        /// Returns the newly created ListViewSubItem as object.
        /// </summary>
        internal static object AddSubItem(object a, object b) => ((ListViewItem.ListViewSubItemCollection)a).Add((string)b);
        internal static void SetToolTipText(object a, object b) => ((ListViewItem)a).ToolTipText = (string)b;
        internal static void SetIcon(object a, object b) => ((clsPregressdgvItem)a).Icon = (Image)b;
        internal static void SetItemSize(object a, long value) => ((clsPregressdgvItem)a).Size = value;
        internal static void SetProgress(object a, object b) => ((clsPregressdgvItem)a).Progress = (string)b;
        internal static void SetState(object a, object b) => ((clsPregressdgvItem)a).State = (string)b;
        internal static void SetSpeed(object a, object b) => ((clsPregressdgvItem)a).Speed = (string)b;
        internal static void SetMemo(object a, object b) => ((clsPregressdgvItem)a).Memo = (string)b;
        /// <summary>
        /// Replaces every occurrence, not just the first. An empty search string throws
        /// ArgumentException.
        /// </summary>
        internal static object ReplaceText(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);
        /// <summary>
        /// The calling thread must currently hold the monitor on a; otherwise Monitor.Exit throws
        /// SynchronizationLockException.
        /// </summary>
        internal static void ExitMonitor(object a) {
            Monitor.Exit(a);
        }
        /// <summary>
        /// Runs the delegate with no arguments on the control's UI thread and blocks the caller
        /// until it returns its result.
        /// </summary>
        internal static object InvokeOnControl(object a, object b) => ((Control)a).Invoke((Delegate)b);
        internal static object GetRows(object a) => ((DataGridView)a).Rows;
        internal static object GetRowAt(object a, int b) => ((DataGridViewRowCollection)a)[b];
        internal static int AddColumn(object a, object b, object c) => ((DataGridViewColumnCollection)a).Add((string)b, (string)c);
        internal static void SetAutoSizeMode(object a, DataGridViewAutoSizeColumnMode b) => ((DataGridViewColumn)a).AutoSizeMode = b;
        internal static object GetImages(object a) => ((ImageList)a).Images;
        internal static object GetImageByKey(object a, object b) => ((ImageList.ImageCollection)a)[(string)b];
        /// <summary>
        /// DateTime inequality compares ticks only and ignores Kind.
        /// </summary>
        internal static bool IsDateChanged(DateTime a, DateTime b) {
            return a != b;
        }
        /// <summary>
        /// Local wall-clock time, which can jump when the system clock or daylight saving changes.
        /// </summary>
        internal static DateTime GetNow() {
            return DateTime.Now;
        }
        /// <summary>
        /// Negative when a is earlier than b. For example, 10:00:05 minus 10:00:02 gives 3 seconds.
        /// </summary>
        internal static TimeSpan GetTimeDifference(DateTime a, DateTime b) {
            return a - b;
        }
        internal static object GetState(object a) => ((clsPregressdgvItem)a).State;
        /// <summary>
        /// Blocks the current thread. An argument of 0 only gives up the rest of the time slice.
        /// </summary>
        internal static void SleepMilliseconds(int a) {
            Thread.Sleep(a);
        }
        internal static void SetEnabled(object a, bool b) => ((ToolStripItem)a).Enabled = b;
        internal static void InvokeProcess(object a) => ((UcProgress.ParocessDelegate)a).Invoke();
        /// <summary>
        /// IsAlive and Abort act on the given Thread; Abort raises ThreadAbortException inside that
        /// thread.
        /// </summary>
        internal static bool IsThreadAlive(object a) => ((Thread)a).IsAlive;
        internal static void AbortThread(object a) => ((Thread)a).Abort();
        internal static void DisposeFtpClient(object a) => ((FtpClient)a).Dispose();
        internal static bool AreStringsEqual(object a, object b) {
            return (string)a == (string)b;
        }
        /// <summary>
        /// MoveNext2 and DisposeEnumerator let callers step through an IEnumerator by hand and then
        /// dispose it, as a foreach would.
        /// </summary>
        internal static bool MoveNext2(object a) => ((IEnumerator)a).MoveNext();
        internal static void DisposeEnumerator(object a) => ((IDisposable)a).Dispose();
        /// <summary>
        /// Null array elements count as empty strings. For example, {"a", null, "b"} joins to "ab".
        /// </summary>
        internal static object ConcatStrings(object a) {
            return string.Concat((string[])a);
        }
        /// <summary>
        /// Resume throws ThreadStateException if the thread is not suspended, and Suspend at
        /// SuspendThread acts on the given thread.
        /// </summary>
        internal static void ResumeThread(object a) => ((Thread)a).Resume();
        /// <summary>
        /// Needs a Collection&lt;clsPregressdgvItem&gt;; a List of the same items goes through
        /// GetListCount instead, since the two casts are not interchangeable.
        /// </summary>
        internal static int GetItemCount(object a) => ((Collection<clsPregressdgvItem>)a).Count;
        internal static bool IsSelected(object a) => ((DataGridViewBand)a).Selected;
        /// <summary>
        /// Returns the object bound to the row, or null when the row is unbound.
        /// </summary>
        internal static object GetDataBoundItem(object a) => ((DataGridViewRow)a).DataBoundItem;
        internal static void ClearRows(object a) => ((DataGridViewRowCollection)a).Clear();
        internal static Keys GetKeyCode(object a) => ((KeyEventArgs)a).KeyCode;
        internal static int GetRowCount(object a) => ((DataGridViewRowCollection)a).Count;
        /// <summary>
        /// The overload used takes one format argument, so only {0} can appear in the text; {1}
        /// throws FormatException. For example, "{0} files" with 3 gives "3 files".
        /// </summary>
        internal static object FormatText(object a, object b) {
            return string.Format((string)a, b);
        }
        /// <summary>
        /// JoinTwo, JoinThree and JoinFour treat a null part as an empty string.
        /// </summary>
        internal static object JoinTwo(object a, object b) {
            return string.Concat((string)a, (string)b);
        }
        internal static bool AreStringsDifferent(object a, object b) {
            return (string)a != (string)b;
        }
        internal static void SetText(object a, object b) => ((Control)a).Text = (string)b;
        internal static object JoinThree(object a, object b, object c) {
            return string.Concat((string)a, (string)b, (string)c);
        }
        internal static void StartStopwatch(object a) => ((Stopwatch)a).Start();
        /// <summary>
        /// Lists the remote path with the given FtpListOption flags and returns the FtpListItem
        /// array as object.
        /// </summary>
        internal static object GetListing(object a, object b, FtpListOption c) => ((FtpClient)a).GetListing((string)b, c);
        /// <summary>
        /// Stopwatch elapsed time is unaffected by clock changes, unlike differences taken from
        /// GetNow.
        /// </summary>
        internal static long GetElapsedMilliseconds(object a) => ((Stopwatch)a).ElapsedMilliseconds;
        /// <summary>
        /// Creates every missing parent directory, does nothing if the directory already exists,
        /// and returns its DirectoryInfo.
        /// </summary>
        internal static object CreateDirectory(object a) {
            return Directory.CreateDirectory((string)a);
        }
        internal static object GetFtpItemName(object a) => ((FtpListItem)a).Name;
        /// <summary>
        /// Joins the paths through AppGlobals.CombinePath, not Path.Combine.
        /// </summary>
        internal static object CombinePath(object a, object b) {
            return AppGlobals.CombinePath((string)a, (string)b);
        }
        internal static bool FileExists(object a) {
            return File.Exists((string)a);
        }
        internal static long GetItemSize(object a) => ((clsPregressdgvItem)a).Size;
        internal static long GetFileSize(object a, object b) => ((FtpClient)a).GetFileSize((string)b);
        internal static object GetExceptionMessage(object a) => ((Exception)a).Message;
        /// <summary>
        /// A background thread does not keep the process alive once all foreground threads have
        /// ended.
        /// </summary>
        internal static void SetIsBackground(object a, bool b) => ((Thread)a).IsBackground = b;
        /// <summary>
        /// Returns -1 when the text is absent, and Substring with a negative start throws
        /// ArgumentOutOfRangeException. For "dir/sub/file.txt" and "/", it gives 7, so CutText(s,
        /// 0, 7) is "dir/sub" and CutTextFrom(s, 8) is "file.txt".
        /// </summary>
        internal static int LastIndexOfText(object a, object b) => ((string)a).LastIndexOf((string)b);
        internal static object CutText(object a, int b, int c) => ((string)a).Substring(b, c);
        internal static bool DirectoryExists(object a) {
            return Directory.Exists((string)a);
        }
        internal static void CloseStream(object a) => ((Stream)a).Close();
        /// <summary>
        /// Opens the remote file for reading with the given FtpDataType and returns the stream as
        /// object; the caller must close it through CloseStream.
        /// </summary>
        internal static object OpenRead2(object a, object b, FtpDataType c) => ((FtpClient)a).OpenRead((string)b, c);
        /// <summary>
        /// Returns how many bytes were stored, which may be fewer than d, and returns 0 at end of
        /// stream. A copy loop must pass exactly that count to WriteBytes.
        /// </summary>
        internal static int ReadBytes(object a, object b, int c, int d) => ((Stream)a).Read((byte[])b, c, d);
        /// <summary>
        /// File.Delete does not throw when the file is absent, but it does when the directory is
        /// missing.
        /// </summary>
        internal static void DeleteFile(object a) {
            File.Delete((string)a);
        }
        internal static void WriteBytes(object a, object b, int c, int d) => ((Stream)a).Write((byte[])b, c, d);
        internal static void FlushStream(object a) => ((Stream)a).Flush();
        internal static object CutTextFrom(object a, int b) => ((string)a).Substring(b);
        internal static object JoinFour(object a, object b, object c, object d) {
            return string.Concat((string)a, (string)b, (string)c, (string)d);
        }
        internal static int GetListCount(object a) => ((List<clsPregressdgvItem>)a).Count;
        internal static void SuspendThread(object a) => ((Thread)a).Suspend();
        /// <summary>
        /// Shows the form modally, blocks until it closes, and returns the button result.
        /// </summary>
        internal static DialogResult ShowDialog3(object a) => ((Form)a).ShowDialog();
        /// <summary>
        /// Calls the protected Dispose(bool) on a UcProgress; true also releases managed resources
        /// such as child controls.
        /// </summary>
        internal static void DisposeContainer(object a, bool b) => ((UcProgress)a).Dispose(b);
        internal static Type GetTypeFromHandle(RuntimeTypeHandle a) {
            return Type.GetTypeFromHandle(a);
        }
        /// <summary>
        /// BeginInit2, SuspendLayout2, GetResourceObject and SetImageStream cover designer-style
        /// setup. A missing resource key makes GetObject return null.
        /// </summary>
        internal static void BeginInit2(object a) => ((ISupportInitialize)a).BeginInit();
        internal static void SuspendLayout2(object a) => ((Control)a).SuspendLayout();
        internal static object GetResourceObject(object a, object b) => ((System.Resources.ResourceManager)a).GetObject((string)b);
        internal static void SetImageStream(object a, object b) => ((ImageList)a).ImageStream = (ImageListStreamer)b;
        internal static Color GetTransparentColor() {
            return Color.Transparent;
        }
        /// <summary>
        /// Assigns the key for the image at index b, which the key lookup in GetImageByKey relies
        /// on; that lookup returns null for an unknown key.
        /// </summary>
        internal static void SetImageKeyName(object a, int b, object c) => ((ImageList.ImageCollection)a).SetKeyName(b, (string)c);
        internal static void SetFont(object a, object b) => ((Control)a).Font = (Font)b;
        internal static Color GetWhiteColor() {
            return Color.White;
        }
        internal static void SetMargin(object a, Padding b) => ((Control)a).Margin = b;
        internal static void SetControlName(object a, object b) => ((Control)a).Name = (string)b;
        internal static void SetTabIndex(object a, int b) => ((Control)a).TabIndex = b;
        internal static void SetTextAlign(object a, ContentAlignment b) => ((ButtonBase)a).TextAlign = b;
        internal static void SetUseCompatibleTextRendering(object a, bool b) => ((ButtonBase)a).UseCompatibleTextRendering = b;
        internal static void AddClickHandler(object a, object b) => ((Control)a).Click += (EventHandler)b;
        internal static void SetAnchor(object a, AnchorStyles b) => ((Control)a).Anchor = b;
        /// <summary>
        /// Alpha is fixed at 255. Each component must lie in 0 to 255, or ArgumentException is
        /// thrown.
        /// </summary>
        internal static Color ColorFromRgb(int a, int b, int c) {
            return Color.FromArgb(a, b, c);
        }
        internal static void SetFlatStyle(object a, FlatStyle b) => ((ButtonBase)a).FlatStyle = b;
        internal static void SetUseVisualStyleBackColor(object a, bool b) => ((ButtonBase)a).UseVisualStyleBackColor = b;
        internal static void SetAllowUserToAddRows(object a, bool b) => ((DataGridView)a).AllowUserToAddRows = b;
        internal static void SetAllowUserToDeleteRows(object a, bool b) => ((DataGridView)a).AllowUserToDeleteRows = b;
        internal static void SetAllowUserToResizeRows(object a, bool b) => ((DataGridView)a).AllowUserToResizeRows = b;
        internal static void SetCellBackColor(object a, Color b) => ((DataGridViewCellStyle)a).BackColor = b;
        internal static void SetAlternatingRowsDefaultCellStyle(object a, object b) => ((DataGridView)a).AlternatingRowsDefaultCellStyle = (DataGridViewCellStyle)b;
        internal static Color GetButtonHighlightColor() {
            return SystemColors.ButtonHighlight;
        }
        internal static void SetBackgroundColor(object a, Color b) => ((DataGridView)a).BackgroundColor = b;
        internal static void SetBorderStyle(object a, BorderStyle b) => ((DataGridView)a).BorderStyle = b;
        internal static void SetColumnHeadersBorderStyle(object a, DataGridViewHeaderBorderStyle b) => ((DataGridView)a).ColumnHeadersBorderStyle = b;
        internal static void SetCellAlignment(object a, DataGridViewContentAlignment b) => ((DataGridViewCellStyle)a).Alignment = b;
        internal static void SetCellForeColor(object a, Color b) => ((DataGridViewCellStyle)a).ForeColor = b;
        internal static Color GetHighlightColor() {
            return SystemColors.Highlight;
        }
        internal static void SetSelectionBackColor(object a, Color b) => ((DataGridViewCellStyle)a).SelectionBackColor = b;
        internal static Color GetHighlightTextColor() {
            return SystemColors.HighlightText;
        }
        internal static void SetSelectionForeColor(object a, Color b) => ((DataGridViewCellStyle)a).SelectionForeColor = b;
        internal static void SetWrapMode(object a, DataGridViewTriState b) => ((DataGridViewCellStyle)a).WrapMode = b;
        internal static void SetColumnHeadersHeight(object a, int b) => ((DataGridView)a).ColumnHeadersHeight = b;
        /// <summary>
        /// Array covariance lets a more derived array such as DataGridViewTextBoxColumn[] pass this
        /// cast; AddToolStripItems behaves the same way.
        /// </summary>
        internal static void AddColumnRange(object a, object b) => ((DataGridViewColumnCollection)a).AddRange((DataGridViewColumn[])b);
        internal static void SetContextMenuStrip(object a, object b) => ((Control)a).ContextMenuStrip = (ContextMenuStrip)b;
        internal static void SetGridColor(object a, Color b) => ((DataGridView)a).GridColor = b;
        internal static void SetReadOnly(object a, bool b) => ((DataGridView)a).ReadOnly = b;
        internal static void SetRowHeadersVisible(object a, bool b) => ((DataGridView)a).RowHeadersVisible = b;
        /// <summary>
        /// Changes made to this template row, such as the height set through SetRowHeight, apply to
        /// rows the grid creates later.
        /// </summary>
        internal static object GetRowTemplate(object a) => ((DataGridView)a).RowTemplate;
        internal static void AddSelectionChangedHandler(object a, object b) => ((DataGridView)a).SelectionChanged += (EventHandler)b;
        internal static void AddKeyUpHandler(object a, object b) => ((Control)a).KeyUp += (KeyEventHandler)b;
        internal static void SetMinimumWidth(object a, int b) => ((DataGridViewColumn)a).MinimumWidth = b;
        internal static void SetColumnName(object a, object b) => ((DataGridViewColumn)a).Name = (string)b;
        internal static void SetBandReadOnly(object a, bool b) => ((DataGridViewBand)a).ReadOnly = b;
        internal static void SetResizable(object a, DataGridViewTriState b) => ((DataGridViewBand)a).Resizable = b;
        internal static void SetBandDefaultCellStyle(object a, object b) => ((DataGridViewBand)a).DefaultCellStyle = (DataGridViewCellStyle)b;
        internal static void SetImageScalingSize(object a, System.Drawing.Size b) => ((ToolStrip)a).ImageScalingSize = b;
        internal static object GetToolStripItems(object a) => ((ToolStrip)a).Items;
        internal static void AddToolStripItems(object a, object b) => ((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);
        internal static void SetToolStripItemName(object a, object b) => ((ToolStripItem)a).Name = (string)b;
        internal static void SetToolStripItemSize(object a, System.Drawing.Size b) => ((ToolStripItem)a).Size = b;
        internal static void SetToolStripItemText(object a, object b) => ((ToolStripItem)a).Text = (string)b;
        internal static void SetToolStripItemVisible(object a, bool b) => ((ToolStripItem)a).Visible = b;
        internal static void AddToolStripItemClickHandler(object a, object b) => ((ToolStripItem)a).Click += (EventHandler)b;
        internal static Color GetBlackColor() {
            return Color.Black;
        }
        internal static void SetColumnHeadersDefaultCellStyle(object a, object b) => ((DataGridView)a).ColumnHeadersDefaultCellStyle = (DataGridViewCellStyle)b;
        internal static void SetRowHeadersDefaultCellStyle(object a, object b) => ((DataGridView)a).RowHeadersDefaultCellStyle = (DataGridViewCellStyle)b;
        internal static void SetRowHeight(object a, int b) => ((DataGridViewRow)a).Height = b;
        internal static void SetSelectionMode(object a, DataGridViewSelectionMode b) => ((DataGridView)a).SelectionMode = b;
        internal static void SetSortMode(object a, DataGridViewColumnSortMode b) => ((DataGridViewColumn)a).SortMode = b;
        internal static void SetRowHeadersWidth(object a, int b) => ((DataGridView)a).RowHeadersWidth = b;
        internal static void SetLabelTextAlign(object a, ContentAlignment b) => ((Label)a).TextAlign = b;
        /// <summary>
        /// Adding a control that already has a parent moves it to this collection.
        /// </summary>
        internal static void AddControl(object a, object b) => ((Control.ControlCollection)a).Add((Control)b);
        internal static object GetControls(object a) => ((Control)a).Controls;
        /// <summary>
        /// Sets the design-time scale base that auto-scaling compares against the current font or
        /// DPI.
        /// </summary>
        internal static void SetAutoScaleDimensions(object a, System.Drawing.SizeF b) => ((ContainerControl)a).AutoScaleDimensions = b;
    }
}
