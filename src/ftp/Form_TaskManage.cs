/*
 * A task-management dialog keeps a BindingList of clsTask objects bound to a grid and edits one
 * selected task in a side form. On load it binds the list to the grid, builds a four-column file
 * table once, places the panels, clears the editor and reloads stored tasks through clsTask.Load.
 * Picking a row copies that task's state, name, memo and file list into the controls and the file
 * table. SaveTask copies them back, or creates a new task when none is selected. Both saving and
 * deleting serialize the whole list with clsTask.ToString and write it through SaveTaskData to
 * AppGlobals.DB. The shared currentTask field decides the mode: null means the next save creates a
 * new task.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using SELDABEX;
using System.Collections.Generic;

namespace zenmeVan.ftp
{
    public partial class Form_TaskManage : FWinc
    {
        /// <summary>
        /// The task shown in the editor; null makes ShowCurrentTask blank the text boxes and makes
        /// SaveTask create a new task.
        /// </summary>
        private clsTask currentTask = null;
        /// <summary>
        /// Serves as the grid's data source, so adding or removing items here changes the rows; it
        /// is also the list written out on every save and delete.
        /// </summary>
        private BindingList<clsTask> tasks = new BindingList<clsTask>();
        /// <summary>
        /// Holds the current task's file list; its columns are added once, it is cleared on each
        /// task switch, and SaveTask converts it back to a string.
        /// </summary>
        private DataTable taskTable = new DataTable();
        private Color accentColor;
        private string listSeparator = ResourceStrings.StringLookup.GetString(27566);
        private string emptyMessage;
        private int filterMode = 2;
        private IContainer components = null;

        private Button btnAdd;
        private Button btnSave;
        private Button btnDelete;
        private Button btnHostList;
        private DataGridView taskGrid;
        private TextBox nameTextBox;
        private Label nameLabel;
        private TextBox remarkTextBox;
        private ContextMenuStrip gridContextMenu;
        private ToolStripMenuItem menuItemEdit;
        private ToolStripMenuItem menuItemDelete;
        private RadioButton radioUpload;
        private RadioButton radioDownload;
        private DataGridView connectionGrid;
        private CheckBox optionCheckBox01;
        private CheckBox optionCheckBox02;
        private CheckBox optionCheckBox03;
        private CheckBox optionCheckBox04;
        private CheckBox optionCheckBox05;
        private CheckBox optionCheckBox06;
        private CheckBox optionCheckBox07;
        private CheckBox optionCheckBox08;
        private CheckBox optionCheckBox09;
        private CheckBox optionCheckBox10;
        private CheckBox optionCheckBox11;
        private CheckBox optionCheckBox12;
        private CheckBox optionCheckBox13;
        private CheckBox optionCheckBox14;
        private CheckBox optionCheckBox15;
        private CheckBox optionCheckBox16;
        private CheckBox optionCheckBox17;
        private CheckBox optionCheckBox18;
        private CheckBox optionCheckBox19;
        private CheckBox optionCheckBox20;
        private CheckBox optionCheckBox21;
        private CheckBox optionCheckBox22;
        private CheckBox optionCheckBox23;
        private CheckBox optionCheckBox24;
        private CheckBox optionCheckBox25;
        private CheckBox optionCheckBox26;
        private CheckBox optionCheckBox27;
        private CheckBox optionCheckBox28;
        private CheckBox optionCheckBox29;
        private CheckBox optionCheckBox30;
        private CheckBox optionCheckBox31;
        private CheckBox optionCheckBox32;
        private CheckBox optionCheckBox33;
        private CheckBox optionCheckBox34;
        private CheckBox optionCheckBox35;
        private CheckBox optionCheckBox36;
        private CheckBox optionCheckBox37;
        private CheckBox optionCheckBox38;
        private Panel hostListPanel;
        private Panel headerPanel;
        private Label sideLabel01;
        private Panel sidePanel02;
        private Label sideLabel02;
        private Label sideLabel03;
        private Panel sidePanel03;
        private Label sideLabel04;
        private CheckBox optionCheckBox39;
        private Label sideLabel05;
        private Panel sidePanel04;
        private Label sideLabel06;
        private Label sideLabel07;
        private Panel sidePanel05;
        private Panel sidePanel06;
        private Label sideLabel08;
        private Panel detailPanelOne;
        private Panel sidePanel07;
        private Label connectionLabel;
        private Label sideLabel10;
        private Label downloadLabel;
        private Label deleteLabel;
        private DateTimePicker dueDatePicker;
        private Label sideLabel13;
        private Label sideLabel14;
        private NumericUpDown priorityUpDown;
        private RadioButton radioOption1;
        private RadioButton radioOption2;
        private Panel detailPanelTwo;
        private ComboBox categoryCombo;
        private Label sideLabel15;
        private Panel deletePanel;
        private Panel detailPanelFour;
        private Label sideLabel16;
        private Panel detailPanelFive;
        private Label sideLabel17;
        private Label sideLabel18;
        private Panel sidePanel08;
        private Label sideLabel19;
        private Panel sidePanel09;
        private Label sideLabel20;
        private Panel sidePanel10;
        private Label sideLabel21;
        private RadioButton radioOption3;
        private RadioButton radioOption4;
        private RadioButton radioOption5;
        private Label sideLabel22;
        private RadioButton radioOption6;
        private RadioButton radioOption7;
        private Label sideLabel23;
        private ComboBox statusCombo;
        private RadioButton radioOption8;
        private DataGridViewImageColumn iconColumn;
        private DataGridViewTextBoxColumn nameColumn;
        private DataGridViewTextBoxColumn dateColumn;
        private DataGridViewTextBoxColumn sizeColumn;
        private DataGridViewTextBoxColumn pathColumn;
        private DataGridViewTextBoxColumn statusColumn;
        private GroupBox connectionGroup;
        private Label descriptionLabel;
        private TextBox commandTextBox;
        private Label commandLabel;
        private Button runButton;
        private PictureBox logoBox;
        private PictureBox iconBox;
        private UcLocal localControl;
        private UcFTP ftpControl;
        private Label statusLabel;

        internal static Form_TaskManage Instance;

        /// <summary>
        /// InitializeComponent must run before the handlers are attached, because the data-source
        /// handler is hooked on taskGrid, which the designer code creates.
        /// </summary>
        public Form_TaskManage()
        {
            accentColor = GetGreenColor();
            emptyMessage = (string)LookupByIndex(27576);

            InitializeComponent();

            // Column setup waits for the load event, where binding the grid raises
            // DataSourceChanged and so runs LoadGridColumns.
            AddFormLoad(this, new EventHandler(this.InitializeTaskView));
            AddGridDataSourceChanged(this.taskGrid, new EventHandler(this.LoadGridColumns));
            this.FormClosed += new FormClosedEventHandler(this.HandleFormClosed);
        }

        private void HandleFormClosed(object sender, FormClosedEventArgs e)
        {
            CollectGarbage();
        }

        /// <summary>
        /// A blank clsTask supplies the header texts and widths by position, so column i takes
        /// entry i; both arrays need at least as many entries as the grid has columns. Column 5
        /// then gets a display format.
        /// </summary>
        private void LoadGridColumns(object sender, EventArgs e)
        {
            clsTask template = new clsTask("");
            DataGridViewColumnCollection columns = (DataGridViewColumnCollection)GetGridColumns(taskGrid);

            for (int i = 0; i < GetCollectionCount(columns); i++)
            {
                columns[i].HeaderText = (string)((object[])GetTaskHeaderTexts(template))[i];
                SetColumnWidth(columns[i], template.widths[i]);
            }

            SetCellStyleFormat(GetBandCellStyle(GetColumnAt(GetGridColumns(taskGrid), 5)), LookupByIndex(6));
        }

        private void InitializeTaskView(object sender, EventArgs e)
        {
            // Existing grid columns are removed before the task list is bound.
            ClearGridColumns(GetGridColumns(taskGrid));
            SetGridDataSource(taskGrid, tasks);
            RefreshControl(taskGrid);

            // The Count check stops the file-table columns being added again if the load handler
            // runs twice, since a DataTable rejects duplicate column names.
            if (((InternalDataCollectionBase)GetTableColumns(taskTable)).Count == 0)
            {
                AddDataColumn(GetTableColumns(taskTable), LookupByIndex(27604));
                AddDataColumn(GetTableColumns(taskTable), LookupByIndex(27612));
                AddDataColumn(GetTableColumns(taskTable), LookupByIndex(27620));
                AddDataColumn(GetTableColumns(taskTable), LookupByIndex(27628));
            }

            // All four detail panels are moved to the same point, (110, 230), so they overlap at
            // runtime whatever the designer layout says.
            this.deletePanel.Location = new Point(110, 230);
            SetControlLocation(this.detailPanelOne, new Point(110, 230));
            SetControlLocation(this.detailPanelTwo, new Point(110, 230));
            SetControlLocation(this.detailPanelFour, new Point(110, 230));
            this.hostListPanel.Location = new Point(60, 26);

            // RefreshTaskTable runs first, so currentTask starts null and a save made before any
            // row is picked creates a new task.
            RefreshTaskTable();
            LoadTasks();
        }

        public static void Show(IWin32Window parent = null)
        {
            // Each call builds a new form and shows it modally through ShowFormDialog; parent may
            // be null.
            Form_TaskManage form = new Form_TaskManage();

            ShowFormDialog(form, parent);
        }

        private void HandleEmptyEventOne(object sender, EventArgs e)
        {
        }

        private void HandleEmptyEventTwo(object sender, EventArgs e)
        {
        }

        private void HandleRemoveSelected(object sender, EventArgs e)
        {
            RemoveSelectedRows();
        }

        private void RemoveSelectedRows()
        {
            // Each selected row's bound item is removed from the list, which also removes its row
            // from the grid.
            foreach (DataGridViewRow row in (IEnumerable)GetSelectedRows(taskGrid))
            {
                clsTask task = GetRowBoundItem(row) as clsTask;
                tasks.Remove(task);
            }
            // Cleared so that a later save does not find the removed task missing from the list
            // and add it back.
            currentTask = null;
            SaveTaskData(AppGlobals.DB, clsTask.ToString(tasks));
        }

        private void HandleDeleteClick(object sender, EventArgs e)
        {
            // Only an explicit No cancels the delete; any other result goes on to remove the rows.
            if (DialogHelper.ShowYesNo((string)LookupByIndex(27636), (string)LookupByIndex(27648), (Form)GetControlForm(this)) == DialogResult.No)
                return;

            RemoveSelectedRows();
        }

        private void HandleSaveClick(object sender, EventArgs e)
        {
            SaveTask();
        }

        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            ShowCurrentTask();
        }

        private void ShowCurrentTask()
        {
            // With no task, only the name and memo boxes are blanked; the radio buttons and the
            // file table keep their values.
            if (currentTask == null)
            {
                SetControlText(nameTextBox, "");
                SetControlText(remarkTextBox, "");
                return;
            }

            // A state equal to resource 9676 checks radioUpload; any other value, including an
            // unset one, checks radioDownload.
            if (AreStringsEqual(GetTaskState(currentTask), LookupByIndex(9676)))
                SetRadioChecked(radioUpload, true);
            else
                SetRadioChecked(radioDownload, true);

            SetControlText(nameTextBox, GetTaskName(currentTask));
            SetControlText(remarkTextBox, GetTaskMemo(currentTask));
            // The table is cleared first so files from the previously shown task do not stay mixed
            // in.
            taskTable.Clear();
            LoadFileStringToTable(taskTable, GetTaskFileList(currentTask));
        }

        private void SaveTask()
        {
            // With no selection, a new task is created and stamped with the current time.
            if (currentTask == null)
            {
                currentTask = new clsTask("");
                currentTask.creatTime = GetNow();
            }

            // The state defaults to one resource string and is replaced by the 9676 string only
            // when radioUpload is checked, matching the test in ShowCurrentTask.
            SetTaskState(currentTask, ResourceStrings.StringLookup.GetString(9732));
            if (IsRadioChecked(radioUpload))
                SetTaskState(currentTask, LookupByIndex(9676));

            // Every save marks the task to run and resets its forward value, whatever they held
            // before.
            currentTask.IsRun = true;
            SetTaskName(currentTask, GetControlText(nameTextBox));
            SetTaskMemo(currentTask, remarkTextBox.Text);
            SetTaskForward(currentTask, LookupByIndex(27688));
            SetTaskFileList(currentTask, ConvertTableToFileString(taskTable));

            // An existing task is already in the list and was edited in place, so only a new
            // object is added. After that it stays current, and later saves update it.
            if (!tasks.Contains(currentTask))
                tasks.Add(currentTask);

            // The whole list is serialized and written each time, not just the changed task.
            string data = clsTask.ToString(tasks);
            SaveTaskData(AppGlobals.DB, data);
        }

        private void LoadTasks()
        {
            // The bound list is cleared and refilled item by item so the grid shows the stored
            // tasks; currentTask is not reset here.
            ClearTaskCollection(tasks);
            List<clsTask> loaded = clsTask.Load();
            foreach (clsTask task in loaded)
            {
                tasks.Add(task);
            }
        }

        private void HandleGridRowEnter(object sender, EventArgs e)
        {
            // The first selected row's bound item becomes current; anything that is not a clsTask
            // gives null and blanks the editor.
            currentTask = GetRowBoundItem(GetSelectedRowAt(GetSelectedRows(taskGrid), 0)) as clsTask;
            ShowCurrentTask();
        }

        private void HandleRefreshClick(object sender, EventArgs e)
        {
            // Only the editor and file table are cleared; tasks are not reloaded from the
            // database.
            RefreshTaskTable();
        }

        /// <summary>
        /// 清空编辑区和文件表，下次保存为新任务
        /// </summary>
        private void RefreshTaskTable()
        {
            currentTask = null;
            ShowCurrentTask();
            // The file table is cleared here because ShowCurrentTask leaves it untouched when
            // currentTask is null.
            taskTable.Clear();
        }
    }
}
