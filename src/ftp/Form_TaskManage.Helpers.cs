/*
 * Gathers one-line static helpers for the task management form, each forwarding one operation to a
 * WinForms, ADO.NET, string, enumerator or task object. Most take their targets as object and cast
 * inside, so a value of the wrong type throws InvalidCastException only when the helper runs, and
 * a null target throws NullReferenceException on member access. Several come in pairs that callers
 * must keep in order: SuspendControlLayout before ResumeControlLayout, BeginInitialize before
 * EndInitialize, MoveEnumeratorNext before GetEnumeratorCurrent. The task, data and explorer
 * helpers only pass values through to those types' own members.
 */
using SELDABEX;
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan.ftp
{
    public partial class Form_TaskManage : FWinc
    {
        internal static Color GetGreenColor() => Color.Green;

        /// <summary>
        /// Passes the integer straight to ResourceStrings.StringLookup.GetString and returns its
        /// result as object, leaving any range rule to that method.
        /// </summary>
        internal static object LookupByIndex(int a) => ResourceStrings.StringLookup.GetString(a);

        /// <summary>
        /// Each call adds one more subscription, so registering the same handler twice makes it run
        /// twice per Load; b must be an EventHandler or the cast throws.
        /// </summary>
        internal static void AddFormLoad(object a, object b) => ((Form)a).Load += (EventHandler)b;

        /// <summary>
        /// The handlers added here run whenever SetGridDataSource assigns a different source to the
        /// same grid.
        /// </summary>
        internal static void AddGridDataSourceChanged(object a, object b) => ((DataGridView)a).DataSourceChanged += (EventHandler)b;

        /// <summary>
        /// Reads the static Instance member that GetInstance also returns, so callers can test it
        /// before using the instance.
        /// </summary>
        internal static bool IsInstanceNull() => Instance == null;

        internal static Form_TaskManage GetInstance() => Instance;

        /// <summary>
        /// Forces a blocking collection of all generations on the calling thread, so the UI pauses
        /// until it finishes.
        /// </summary>
        internal static void CollectGarbage() => GC.Collect();

        internal static object GetGridColumns(object a) => ((DataGridView)a).Columns;

        internal static object GetTaskHeaderTexts(object a) => ((clsTask)a).HederTexts;

        /// <summary>
        /// The grid throws ArgumentOutOfRangeException when the width is below the column's
        /// MinimumWidth, so set the minimum first when lowering both.
        /// </summary>
        internal static void SetColumnWidth(object a, int b) => ((DataGridViewColumn)a).Width = b;

        /// <summary>
        /// Works only for collections deriving from BaseCollection, such as the grid's column or
        /// selected-row collections; the grid's full row collection does not qualify.
        /// </summary>
        internal static int GetCollectionCount(object a) => ((BaseCollection)a).Count;

        /// <summary>
        /// An index outside 0 to Count minus 1 throws ArgumentOutOfRangeException; pair with
        /// GetCollectionCount to bound loops.
        /// </summary>
        internal static object GetColumnAt(object a, int b) => ((DataGridViewColumnCollection)a)[b];

        internal static object GetBandCellStyle(object a) => ((DataGridViewBand)a).DefaultCellStyle;

        /// <summary>
        /// The format string applies when a cell value is shown; with "N2" a value of 1234.5
        /// displays as 1,234.50 under a culture using comma grouping.
        /// </summary>
        internal static void SetCellStyleFormat(object a, object b) => ((DataGridViewCellStyle)a).Format = (string)b;

        internal static void ClearGridColumns(object a) => ((DataGridViewColumnCollection)a).Clear();

        internal static void SetGridDataSource(object a, object b) => ((DataGridView)a).DataSource = b;

        internal static void RefreshControl(object a) => ((Control)a).Refresh();

        internal static object GetTableColumns(object a) => ((DataTable)a).Columns;

        /// <summary>
        /// Creates the column, adds it and returns it; a name already used in the table throws
        /// DuplicateNameException.
        /// </summary>
        internal static object AddDataColumn(object a, object b) => ((DataColumnCollection)a).Add((string)b);

        internal static void SetControlLocation(object a, Point b) => ((Control)a).Location = b;

        /// <summary>
        /// Blocks until the dialog closes and returns its DialogResult; b becomes the owner window
        /// and must implement IWin32Window.
        /// </summary>
        internal static DialogResult ShowFormDialog(object a, object b) => ((Form)a).ShowDialog((IWin32Window)b);

        internal static object GetGridRows(object a) => ((DataGridView)a).Rows;

        /// <summary>
        /// Only valid after MoveEnumeratorNext has returned true; reading it before the first move
        /// or after the end has no defined item.
        /// </summary>
        internal static object GetEnumeratorCurrent(object a) => ((IEnumerator)a).Current;

        /// <summary>
        /// Returns null for rows not bound to a data item, such as the empty new row shown when
        /// adding rows is allowed.
        /// </summary>
        internal static object GetRowBoundItem(object a) => ((DataGridViewRow)a).DataBoundItem;

        /// <summary>
        /// Returns false once the sequence is exhausted, which is the loop's stop condition; an
        /// empty collection returns false on the first call.
        /// </summary>
        internal static bool MoveEnumeratorNext(object a) => ((IEnumerator)a).MoveNext();

        internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();

        /// <summary>
        /// Returns null when the control is not yet placed on any form.
        /// </summary>
        internal static object GetControlForm(object a) => ((Control)a).FindForm();

        internal static void SetControlText(object a, object b) => ((Control)a).Text = (string)b;

        internal static object GetTaskForward(object a) => ((clsTask)a).Forward;

        /// <summary>
        /// Compares text by value and ordinally, so two nulls are equal and "A" differs from "a".
        /// </summary>
        internal static bool AreStringsEqual(object a, object b) => (string)a == (string)b;

        internal static void SetRadioChecked(object a, bool b) => ((RadioButton)a).Checked = b;

        internal static object GetTaskName(object a) => ((clsTask)a).Name;

        internal static object GetTaskMemo(object a) => ((clsTask)a).Memo;

        internal static object GetTaskFileList(object a) => ((clsTask)a).FileList;

        /// <summary>
        /// Hands the table and text to clsTask.FileStringToTb; the table's rows depend on that
        /// method, which ConvertTableToFileString mirrors in the other direction.
        /// </summary>
        internal static void LoadFileStringToTable(object a, object b) => clsTask.FileStringToTb((DataTable)a, (string)b);

        internal static DateTime GetNow() => DateTime.Now;

        internal static void SetTaskForward(object a, object b) => ((clsTask)a).Forward = (string)b;

        internal static bool IsRadioChecked(object a) => ((RadioButton)a).Checked;

        internal static void SetTaskName(object a, object b) => ((clsTask)a).Name = (string)b;

        internal static object GetControlText(object a) => ((Control)a).Text;

        internal static void SetTaskMemo(object a, object b) => ((clsTask)a).Memo = (string)b;

        internal static void SetTaskState(object a, object b) => ((clsTask)a).State = (string)b;

        internal static object GetTaskState(object a) => ((clsTask)a).State;

        internal static object ConvertTableToFileString(object a) => clsTask.FileTbToString((DataTable)a);

        internal static void SetTaskFileList(object a, object b) => ((clsTask)a).FileList = (string)b;

        /// <summary>
        /// The bool is whatever SaveFtpTask reports for the given string, so callers branch on it
        /// to decide whether saving succeeded.
        /// </summary>
        internal static bool SaveTaskData(object a, object b) => ((ClsData)a).SaveFtpTask((string)b);

        internal static void ClearTaskCollection(object a) => ((Collection<clsTask>)a).Clear();

        internal static object GetSelectedRows(object a) => ((DataGridView)a).SelectedRows;

        /// <summary>
        /// Indices follow the grid's selection collection, not display order, so index 0 is not
        /// necessarily the top visible row.
        /// </summary>
        internal static object GetSelectedRowAt(object a, int b) => ((DataGridViewSelectedRowCollection)a)[b];

        internal static void SetBandVisible(object a, bool b) => ((DataGridViewBand)a).Visible = b;

        internal static int GetControlWidth(object a) => ((Control)a).Width;

        internal static object GetFtpHost(object a) => ((ClsData)a).GetFtpHost();

        /// <summary>
        /// With RemoveEmptyEntries, "a;;b" split on ";" gives two parts, a and b; with None it
        /// gives three, with an empty middle part.
        /// </summary>
        internal static object SplitStringByStrings(object a, object b, StringSplitOptions c) => ((string)a).Split((string[])b, c);

        /// <summary>
        /// A null or empty separator array splits on white space, so "x y" becomes two parts.
        /// </summary>
        internal static object SplitStringByChars(object a, object b) => ((string)a).Split((char[])b);

        /// <summary>
        /// The column index must lie within the row's table columns, otherwise the row throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal static void SetDataRowValue(object a, int b, object c) => ((DataRow)a)[b] = c;

        /// <summary>
        /// Covers DataTable column and row collections, both of which derive from
        /// InternalDataCollectionBase.
        /// </summary>
        internal static int GetInternalCollectionCount(object a) => ((InternalDataCollectionBase)a).Count;

        internal static object GetTableRows(object a) => ((DataTable)a).Rows;

        /// <summary>
        /// Null parts count as empty text, so "a", null and "b" join to "ab"; the same holds for
        /// the two- and four-part helpers.
        /// </summary>
        internal static object ConcatThreeStrings(object a, object b, object c) => (string)a + (string)b + (string)c;

        /// <summary>
        /// Strips leading and trailing white space only; a null string throws
        /// NullReferenceException.
        /// </summary>
        internal static object TrimString(object a) => ((string)a).Trim();

        internal static object ConcatTwoStrings(object a, object b) => (string)a + (string)b;

        /// <summary>
        /// Returns the same collection as GetControlChildren; both exist side by side.
        /// </summary>
        internal static object GetControlControls(object a) => ((Control)a).Controls;

        internal static bool IsCheckBoxChecked(object a) => ((CheckBox)a).Checked;

        internal static object ConcatFourStrings(object a, object b, object c, object d) => (string)a + (string)b + (string)c + (string)d;

        internal static void SetControlVisible(object a, bool b) => ((Control)a).Visible = b;

        internal static Color GetControlBackColor(object a) => ((Control)a).BackColor;

        internal static void SetControlBackColor(object a, Color b) => ((Control)a).BackColor = b;

        internal static bool IsControlVisible(object a) => ((Control)a).Visible;

        internal static object GetRowCells(object a) => ((DataGridViewRow)a).Cells;

        internal static object GetCellValue(object a) => ((DataGridViewCell)a).Value;

        internal static object GetCellAt(object a, int b) => ((DataGridViewCellCollection)a)[b];

        /// <summary>
        /// Must be matched by EndInitialize on the same object, or the grid stays in its
        /// initializing state.
        /// </summary>
        internal static void BeginInitialize(object a) => ((ISupportInitialize)a).BeginInit();

        /// <summary>
        /// Defers layout until ResumeControlLayout, so many size and position changes cost one
        /// layout pass.
        /// </summary>
        internal static void SuspendControlLayout(object a) => ((Control)a).SuspendLayout();

        internal static void SetGridAllowUserToAddRows(object a, bool b) => ((DataGridView)a).AllowUserToAddRows = b;

        internal static void SetAllowUserToResizeRows(object a, bool b) => ((DataGridView)a).AllowUserToResizeRows = b;

        /// <summary>
        /// Builds an opaque color with alpha 255; each argument must be 0 to 255, so (240, 240,
        /// 240) is a light gray while 256 throws ArgumentException.
        /// </summary>
        internal static Color CreateColorFromRgb(int a, int b, int c) => Color.FromArgb(a, b, c);

        internal static void SetCellStyleBackColor(object a, Color b) => ((DataGridViewCellStyle)a).BackColor = b;

        internal static void SetControlAnchor(object a, AnchorStyles b) => ((Control)a).Anchor = b;

        internal static void SetGridBorderStyle(object a, BorderStyle b) => ((DataGridView)a).BorderStyle = b;

        internal static void SetGridColumnHeadersBorderStyle(object a, DataGridViewHeaderBorderStyle b) => ((DataGridView)a).ColumnHeadersBorderStyle = b;

        internal static void SetCellStyleAlignment(object a, DataGridViewContentAlignment b) => ((DataGridViewCellStyle)a).Alignment = b;

        internal static void SetCellStyleForeColor(object a, Color b) => ((DataGridViewCellStyle)a).ForeColor = b;

        internal static Color GetHighlightColor() => SystemColors.Highlight;

        internal static void SetCellStyleSelectionBackColor(object a, Color b) => ((DataGridViewCellStyle)a).SelectionBackColor = b;

        internal static Color GetHighlightTextColor() => SystemColors.HighlightText;

        internal static void SetCellStyleSelectionForeColor(object a, Color b) => ((DataGridViewCellStyle)a).SelectionForeColor = b;

        internal static void SetCellStyleWrapMode(object a, DataGridViewTriState b) => ((DataGridViewCellStyle)a).WrapMode = b;

        /// <summary>
        /// Assigns the style object itself, so later edits to that object show in every header that
        /// uses it.
        /// </summary>
        internal static void SetGridColumnHeadersDefaultCellStyle(object a, object b) => ((DataGridView)a).ColumnHeadersDefaultCellStyle = (DataGridViewCellStyle)b;

        internal static void SetGridColumnHeadersHeight(object a, int b) => ((DataGridView)a).ColumnHeadersHeight = b;

        /// <summary>
        /// Adds the columns in array order, which sets their initial display order from left to
        /// right.
        /// </summary>
        internal static void AddGridColumnRange(object a, object b) => ((DataGridViewColumnCollection)a).AddRange((DataGridViewColumn[])b);

        internal static Color GetWindowColor() => SystemColors.Window;

        internal static void SetCellStyleFont(object a, object b) => ((DataGridViewCellStyle)a).Font = (Font)b;

        internal static Color GetControlTextColor() => SystemColors.ControlText;

        internal static void SetGridDefaultCellStyle(object a, object b) => ((DataGridView)a).DefaultCellStyle = (DataGridViewCellStyle)b;

        internal static void SetGridColor(object a, Color b) => ((DataGridView)a).GridColor = b;

        internal static void SetControlMargin(object a, Padding b) => ((Control)a).Margin = b;

        internal static void SetGridMultiSelect(object a, bool b) => ((DataGridView)a).MultiSelect = b;

        internal static void SetGridReadOnly(object a, bool b) => ((DataGridView)a).ReadOnly = b;

        internal static Color GetBlackColor() => Color.Black;

        internal static void SetGridRowHeadersDefaultCellStyle(object a, object b) => ((DataGridView)a).RowHeadersDefaultCellStyle = (DataGridViewCellStyle)b;

        internal static void SetGridRowHeadersVisible(object a, bool b) => ((DataGridView)a).RowHeadersVisible = b;

        internal static void SetGridRowHeadersWidth(object a, int b) => ((DataGridView)a).RowHeadersWidth = b;

        internal static object GetGridRowTemplate(object a) => ((DataGridView)a).RowTemplate;

        /// <summary>
        /// Setting the template row's height sets the height given to rows the grid creates
        /// afterward.
        /// </summary>
        internal static void SetRowHeight(object a, int b) => ((DataGridViewRow)a).Height = b;

        internal static void SetGridSelectionMode(object a, DataGridViewSelectionMode b) => ((DataGridView)a).SelectionMode = b;

        internal static void SetControlSize(object a, Size b) => ((Control)a).Size = b;

        internal static void SetControlTabIndex(object a, int b) => ((Control)a).TabIndex = b;

        internal static void SetColumnHeaderText(object a, object b) => ((DataGridViewColumn)a).HeaderText = (string)b;

        internal static void SetColumnMinimumWidth(object a, int b) => ((DataGridViewColumn)a).MinimumWidth = b;

        internal static void SetColumnName(object a, object b) => ((DataGridViewColumn)a).Name = (string)b;

        internal static void SetBandResizable(object a, DataGridViewTriState b) => ((DataGridViewBand)a).Resizable = b;

        internal static void SetColumnSortMode(object a, DataGridViewColumnSortMode b) => ((DataGridViewColumn)a).SortMode = b;

        internal static void SetBandDefaultCellStyle(object a, object b) => ((DataGridViewBand)a).DefaultCellStyle = (DataGridViewCellStyle)b;

        internal static void SetBandReadOnly(object a, bool b) => ((DataGridViewBand)a).ReadOnly = b;

        internal static Color GetBlueColor() => Color.Blue;

        internal static void SetControlName(object a, object b) => ((Control)a).Name = (string)b;

        /// <summary>
        /// Like the other event helpers, repeated calls stack subscriptions rather than replacing
        /// them.
        /// </summary>
        internal static void AddControlClick(object a, object b) => ((Control)a).Click += (EventHandler)b;

        internal static void SetControlFont(object a, object b) => ((Control)a).Font = (Font)b;

        internal static void SetControlForeColor(object a, Color b) => ((Control)a).ForeColor = b;

        internal static void SetControlAutoSize(object a, bool b) => ((Control)a).AutoSize = b;

        internal static void SetButtonUseVisualStyleBackColor(object a, bool b) => ((ButtonBase)a).UseVisualStyleBackColor = b;

        internal static void SetRadioTabStop(object a, bool b) => ((RadioButton)a).TabStop = b;

        internal static void SetGridAllowUserToDeleteRows(object a, bool b) => ((DataGridView)a).AllowUserToDeleteRows = b;

        internal static Color GetButtonHighlightColor() => SystemColors.ButtonHighlight;

        internal static void SetGridBackgroundColor(object a, Color b) => ((DataGridView)a).BackgroundColor = b;

        internal static void AddControlDoubleClick(object a, object b) => ((Control)a).DoubleClick += (EventHandler)b;

        internal static Color GetWhiteColor() => Color.White;

        internal static object GetToolStripItems(object a) => ((ToolStrip)a).Items;

        /// <summary>
        /// Items appear in array order; an item already on another strip is moved here.
        /// </summary>
        internal static void AddToolStripItemRange(object a, object b) => ((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);

        internal static void SetToolStripItemName(object a, object b) => ((ToolStripItem)a).Name = (string)b;

        internal static void SetToolStripItemSize(object a, Size b) => ((ToolStripItem)a).Size = b;

        internal static void AddToolStripItemClick(object a, object b) => ((ToolStripItem)a).Click += (EventHandler)b;

        internal static void SetToolStripItemText(object a, object b) => ((ToolStripItem)a).Text = (string)b;

        internal static void SetPanelBorderStyle(object a, BorderStyle b) => ((Panel)a).BorderStyle = b;

        /// <summary>
        /// A control can have one parent, so adding a control owned elsewhere removes it from its
        /// old parent.
        /// </summary>
        internal static void AddControlToCollection(object a, object b) => ((Control.ControlCollection)a).Add((Control)b);

        internal static void AddComboBoxItems(object a, object b) => ((ComboBox.ObjectCollection)a).AddRange((object[])b);

        /// <summary>
        /// If the new maximum is below Minimum, Minimum drops to match, and Value is pulled into
        /// the new range.
        /// </summary>
        internal static void SetNumericMaximum(object a, decimal b) => ((NumericUpDown)a).Maximum = b;

        /// <summary>
        /// If the new minimum is above Maximum, Maximum rises to match, so the order of these two
        /// calls affects the final range.
        /// </summary>
        internal static void SetNumericMinimum(object a, decimal b) => ((NumericUpDown)a).Minimum = b;

        internal static void SetUpDownTextAlign(object a, HorizontalAlignment b) => ((UpDownBase)a).TextAlign = b;

        internal static Color GetRedColor() => Color.Red;

        internal static object GetComboBoxItems(object a) => ((ComboBox)a).Items;

        internal static void SetLabelFlatStyle(object a, FlatStyle b) => ((Label)a).FlatStyle = b;

        internal static void SetControlBackgroundImage(object a, object b) => ((Control)a).BackgroundImage = (Image)b;

        internal static void SetControlBackgroundImageLayout(object a, ImageLayout b) => ((Control)a).BackgroundImageLayout = b;

        internal static void SetPictureBoxTabIndex(object a, int b) => ((PictureBox)a).TabIndex = b;

        internal static void SetPictureBoxTabStop(object a, bool b) => ((PictureBox)a).TabStop = b;

        /// <summary>
        /// Writes the value straight into the explorer control's ConnectedState member; its effect
        /// depends on UcExplorer.
        /// </summary>
        internal static void SetExplorerConnectedState(object a, bool value) => ((UcExplorer)a).ConnectedState = value;

        internal static void SetExplorerCurPath(object a, object b) => ((UcExplorer)a).CurPath = (string)b;

        internal static void SetExplorerListViewBackColor(object a, Color value) => ((UcExplorer)a).ListViewBackColor = value;

        internal static void SetExplorerTitle(object a, object b) => ((UcExplorer)a).Title = (string)b;

        internal static void SetExplorerTitleToolTip(object a, object b) => ((UcExplorer)a).TitleToolTip = (string)b;

        /// <summary>
        /// Passes the flag to UcExplorer's uRightButtonMenu member as is.
        /// </summary>
        internal static void SetExplorerRightButtonMenu(object a, bool value) => ((UcExplorer)a).uRightButtonMenu = value;

        internal static void SetExplorerShowState(object a, bool value) => ((UcExplorer)a).uShowState = value;

        internal static void SetUserControlBorderStyle(object a, BorderStyle b) => ((UserControl)a).BorderStyle = b;

        internal static Color GetGrayColor() => Color.Gray;

        internal static void SetLabelBorderStyle(object a, BorderStyle b) => ((Label)a).BorderStyle = b;

        internal static Color GetDimGrayColor() => Color.DimGray;

        internal static void SetLabelTextAlign(object a, ContentAlignment b) => ((Label)a).TextAlign = b;

        internal static void SetContainerAutoScaleMode(object a, AutoScaleMode b) => ((ContainerControl)a).AutoScaleMode = b;

        internal static void SetFormClientSize(object a, Size b) => ((Form)a).ClientSize = b;

        internal static object GetControlChildren(object a) => ((Control)a).Controls;

        /// <summary>
        /// Sets the same Name property as SetControlName.
        /// </summary>
        internal static void SetControlIdentifier(object a, object b) => ((Control)a).Name = (string)b;

        /// <summary>
        /// Index 0 is the front of the z-order and docking is resolved from the back, so moving a
        /// docked control changes which space it fills.
        /// </summary>
        internal static void SetControlChildIndex(object a, object b, int c) => ((Control.ControlCollection)a).SetChildIndex((Control)b, c);

        /// <summary>
        /// Ends a SuspendControlLayout; true runs any pending layout at once, while false leaves it
        /// for a later PerformControlLayout call.
        /// </summary>
        internal static void ResumeControlLayout(object a, bool b) => ((Control)a).ResumeLayout(b);

        /// <summary>
        /// Forces a layout pass now, typically after ResumeControlLayout with false.
        /// </summary>
        internal static void PerformControlLayout(object a) => ((Control)a).PerformLayout();

        /// <summary>
        /// Completes a BeginInitialize on the same object and applies the property values collected
        /// since then.
        /// </summary>
        internal static void EndInitialize(object a) => ((ISupportInitialize)a).EndInit();

        /// <summary>
        /// Does exactly what ResumeControlLayout does and is subject to the same pairing with
        /// SuspendControlLayout.
        /// </summary>
        internal static void ResumeControlLayoutAlt(object a, bool b) => ((Control)a).ResumeLayout(b);
    }
}
