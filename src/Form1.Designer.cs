namespace zenmeVan
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LogoPictureBox = new System.Windows.Forms.PictureBox();
            this.RegStateControl = new zenmeVan.seldabex.UcRegState1();
            this.HostTextBox = new System.Windows.Forms.TextBox();
            this.refreshButton = new System.Windows.Forms.Button();
            this.importButton = new System.Windows.Forms.Button();
            this.addTaskButton = new System.Windows.Forms.Button();
            this.editTaskButton = new System.Windows.Forms.Button();
            this.ActionButton = new System.Windows.Forms.Button();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.remarkColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hostColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.portColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.passwordColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ownerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c_锁屏窗口 = new zenmeVan.c_锁屏();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // LogoPictureBox
            // 
            this.LogoPictureBox.Image = zenmeVan.Properties.Resources.logo;
            this.LogoPictureBox.Location = new System.Drawing.Point(6, 4);
            this.LogoPictureBox.Name = "LogoPictureBox";
            this.LogoPictureBox.Size = new System.Drawing.Size(55, 55);
            this.LogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoPictureBox.TabIndex = 0;
            this.LogoPictureBox.TabStop = false;
            // 
            // RegStateControl
            // 
            this.RegStateControl.Location = new System.Drawing.Point(67, 4);
            this.RegStateControl.Name = "RegStateControl";
            this.RegStateControl.Size = new System.Drawing.Size(487, 55);
            this.RegStateControl.TabIndex = 1;
            this.RegStateControl.Visible = false;
            // 
            // HostTextBox
            // 
            this.HostTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HostTextBox.Location = new System.Drawing.Point(564, 6);
            this.HostTextBox.Name = "HostTextBox";
            this.HostTextBox.Size = new System.Drawing.Size(330, 21);
            this.HostTextBox.TabIndex = 2;
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.refreshButton.Location = new System.Drawing.Point(564, 34);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(60, 25);
            this.refreshButton.TabIndex = 3;
            this.refreshButton.Text = "刷新";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // importButton
            // 
            this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.importButton.Location = new System.Drawing.Point(630, 34);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(60, 25);
            this.importButton.TabIndex = 4;
            this.importButton.Text = "导入";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.OnImportFileClick);
            // 
            // addTaskButton
            // 
            this.addTaskButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addTaskButton.Location = new System.Drawing.Point(696, 34);
            this.addTaskButton.Name = "addTaskButton";
            this.addTaskButton.Size = new System.Drawing.Size(66, 25);
            this.addTaskButton.TabIndex = 5;
            this.addTaskButton.Text = "添加任务";
            this.addTaskButton.UseVisualStyleBackColor = true;
            this.addTaskButton.Click += new System.EventHandler(this.OnAddTaskClick);
            // 
            // editTaskButton
            // 
            this.editTaskButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editTaskButton.Location = new System.Drawing.Point(768, 34);
            this.editTaskButton.Name = "editTaskButton";
            this.editTaskButton.Size = new System.Drawing.Size(66, 25);
            this.editTaskButton.TabIndex = 6;
            this.editTaskButton.Text = "计划任务";
            this.editTaskButton.UseVisualStyleBackColor = true;
            this.editTaskButton.Click += new System.EventHandler(this.OnEditTaskClick);
            // 
            // ActionButton
            // 
            this.ActionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionButton.Location = new System.Drawing.Point(840, 34);
            this.ActionButton.Name = "ActionButton";
            this.ActionButton.Size = new System.Drawing.Size(54, 25);
            this.ActionButton.TabIndex = 7;
            this.ActionButton.Text = "已注册";
            this.ActionButton.UseVisualStyleBackColor = true;
            this.ActionButton.Visible = false;
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 64);
            this.mainSplitContainer.Name = "mainSplitContainer";
            this.mainSplitContainer.Panel1.Controls.Add(this.dataGrid);
            this.mainSplitContainer.Panel2Collapsed = true;
            this.mainSplitContainer.Size = new System.Drawing.Size(900, 496);
            this.mainSplitContainer.TabIndex = 8;
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGrid.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.remarkColumn,
            this.hostColumn,
            this.portColumn,
            this.userColumn,
            this.passwordColumn,
            this.ownerColumn});
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.Size = new System.Drawing.Size(900, 496);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellDoubleClick);
            // 
            // remarkColumn（账号第2项：备注）
            // 
            this.remarkColumn.HeaderText = ResourceStrings.StringLookup.GetString(16552);
            this.remarkColumn.Name = ResourceStrings.StringLookup.GetString(16552);
            this.remarkColumn.ReadOnly = true;
            // 
            // hostColumn（第3项：IP）
            // 
            this.hostColumn.HeaderText = ResourceStrings.StringLookup.GetString(12736);
            this.hostColumn.Name = ResourceStrings.StringLookup.GetString(12736);
            this.hostColumn.ReadOnly = true;
            // 
            // portColumn（第4项：端口）
            // 
            this.portColumn.HeaderText = ResourceStrings.StringLookup.GetString(12752);
            this.portColumn.Name = ResourceStrings.StringLookup.GetString(12752);
            this.portColumn.ReadOnly = true;
            // 
            // userColumn（第5项：用户名）
            // 
            this.userColumn.HeaderText = ResourceStrings.StringLookup.GetString(12772);
            this.userColumn.Name = ResourceStrings.StringLookup.GetString(12772);
            this.userColumn.ReadOnly = true;
            // 
            // passwordColumn（第6项：密码，不显示）
            // 
            this.passwordColumn.HeaderText = "密码";
            this.passwordColumn.Name = "密码";
            this.passwordColumn.ReadOnly = true;
            this.passwordColumn.Visible = false;
            // 
            // ownerColumn（第1项：负责人）
            // 
            this.ownerColumn.HeaderText = ResourceStrings.StringLookup.GetString(16580);
            this.ownerColumn.Name = ResourceStrings.StringLookup.GetString(16580);
            this.ownerColumn.ReadOnly = true;
            // 
            // c_锁屏窗口
            // 
            this.c_锁屏窗口.Name = "c_锁屏窗口";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.ActionButton);
            this.Controls.Add(this.editTaskButton);
            this.Controls.Add(this.addTaskButton);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.HostTextBox);
            this.Controls.Add(this.RegStateControl);
            this.Controls.Add(this.LogoPictureBox);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FTP管理";
            this.Activated += new System.EventHandler(this.OnFocusSearchBox);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Load += new System.EventHandler(this.OnFormLoadNoOp);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox HostTextBox;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.Button addTaskButton;
        private System.Windows.Forms.Button editTaskButton;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn remarkColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn hostColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn portColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn userColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn passwordColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ownerColumn;
        private c_锁屏 c_锁屏窗口;
    }
}
