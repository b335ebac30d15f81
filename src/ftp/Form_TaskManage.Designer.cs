using System;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan.ftp
{
    partial class Form_TaskManage
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnHostList = new System.Windows.Forms.Button();
            this.taskGrid = new System.Windows.Forms.DataGridView();
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.radioUpload = new System.Windows.Forms.RadioButton();
            this.radioDownload = new System.Windows.Forms.RadioButton();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.remarkTextBox = new System.Windows.Forms.TextBox();
            this.hostListPanel = new System.Windows.Forms.Panel();
            this.sideLabel01 = new System.Windows.Forms.Label();
            this.connectionGroup = new System.Windows.Forms.GroupBox();
            this.connectionGrid = new System.Windows.Forms.DataGridView();
            this.deletePanel = new System.Windows.Forms.Panel();
            this.detailPanelOne = new System.Windows.Forms.Panel();
            this.detailPanelTwo = new System.Windows.Forms.Panel();
            this.detailPanelFour = new System.Windows.Forms.Panel();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskGrid)).BeginInit();
            this.gridContextMenu.SuspendLayout();
            this.hostListPanel.SuspendLayout();
            this.connectionGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectionGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // headerPanel 工具栏
            // 
            this.headerPanel.BackColor = Color.White;
            this.headerPanel.Controls.Add(this.btnAdd);
            this.headerPanel.Controls.Add(this.btnSave);
            this.headerPanel.Controls.Add(this.btnDelete);
            this.headerPanel.Controls.Add(this.btnHostList);
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new Size(760, 38);
            // 
            // btnAdd 新建：清空编辑区
            // 
            this.btnAdd.BackColor = Color.FromArgb(44, 173, 78);
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.ForeColor = Color.White;
            this.btnAdd.Location = new Point(10, 7);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 25);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "新建";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.HandleRefreshClick);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.FromArgb(44, 173, 78);
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(95, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 25);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.HandleSaveClick);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = Color.FromArgb(44, 173, 78);
            this.btnDelete.FlatStyle = FlatStyle.Flat;
            this.btnDelete.ForeColor = Color.White;
            this.btnDelete.Location = new Point(180, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 25);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new EventHandler(this.HandleDeleteClick);
            // 
            // btnHostList 服务器列表
            // 
            this.btnHostList.BackColor = Color.FromArgb(44, 173, 78);
            this.btnHostList.FlatStyle = FlatStyle.Flat;
            this.btnHostList.ForeColor = Color.White;
            this.btnHostList.Location = new Point(265, 7);
            this.btnHostList.Name = "btnHostList";
            this.btnHostList.Size = new Size(90, 25);
            this.btnHostList.TabIndex = 3;
            this.btnHostList.Text = "服务器列表";
            this.btnHostList.UseVisualStyleBackColor = false;
            this.btnHostList.Click += new EventHandler(this.ShowHostList);
            // 
            // taskGrid 任务列表
            // 
            this.taskGrid.AllowUserToAddRows = false;
            this.taskGrid.AllowUserToDeleteRows = false;
            this.taskGrid.AllowUserToResizeRows = false;
            this.taskGrid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(241, 255, 244);
            this.taskGrid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.taskGrid.BackgroundColor = SystemColors.ButtonHighlight;
            this.taskGrid.BorderStyle = BorderStyle.None;
            this.taskGrid.ColumnHeadersHeight = 25;
            this.taskGrid.ContextMenuStrip = this.gridContextMenu;
            this.taskGrid.GridColor = Color.FromArgb(44, 173, 78);
            this.taskGrid.Location = new Point(10, 75);
            this.taskGrid.MultiSelect = false;
            this.taskGrid.Name = "taskGrid";
            this.taskGrid.ReadOnly = true;
            this.taskGrid.RowHeadersVisible = false;
            this.taskGrid.RowTemplate.Height = 24;
            this.taskGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.taskGrid.Size = new Size(740, 240);
            this.taskGrid.TabIndex = 4;
            this.taskGrid.CellMouseClick += new DataGridViewCellMouseEventHandler(this.HandleGridRowEnter);
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.Items.AddRange(new ToolStripItem[] { this.menuItemEdit, this.menuItemDelete });
            this.gridContextMenu.Name = "gridContextMenu";
            this.menuItemEdit.Name = "menuItemEdit";
            this.menuItemEdit.Text = "编辑";
            this.menuItemEdit.Click += new EventHandler(this.HandleGridRowEnter);
            this.menuItemDelete.Name = "menuItemDelete";
            this.menuItemDelete.Text = "删除";
            this.menuItemDelete.Click += new EventHandler(this.HandleRemoveSelected);
            // 
            // nameLabel / nameTextBox 任务名
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(10, 333);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "任务名";
            this.nameTextBox.Location = new Point(60, 329);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new Size(300, 21);
            this.nameTextBox.TabIndex = 5;
            // 
            // radioUpload / radioDownload 任务状态（上传 / 下载）
            // 
            this.radioUpload.Checked = true;
            this.radioUpload.Location = new Point(380, 331);
            this.radioUpload.Name = "radioUpload";
            this.radioUpload.Size = new Size(60, 16);
            this.radioUpload.TabIndex = 6;
            this.radioUpload.TabStop = true;
            this.radioUpload.Text = (string)LookupByIndex(9676);
            this.radioDownload.Location = new Point(450, 331);
            this.radioDownload.Name = "radioDownload";
            this.radioDownload.Size = new Size(60, 16);
            this.radioDownload.TabIndex = 7;
            this.radioDownload.Text = (string)LookupByIndex(9732);
            // 
            // descriptionLabel / remarkTextBox 备注
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new Point(10, 365);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Text = "备注";
            this.remarkTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.remarkTextBox.Location = new Point(60, 362);
            this.remarkTextBox.Multiline = true;
            this.remarkTextBox.Name = "remarkTextBox";
            this.remarkTextBox.ScrollBars = ScrollBars.Vertical;
            this.remarkTextBox.Size = new Size(690, 100);
            this.remarkTextBox.TabIndex = 8;
            // 
            // hostListPanel 服务器列表（浮层）
            // 
            this.hostListPanel.BackColor = Color.White;
            this.hostListPanel.BorderStyle = BorderStyle.FixedSingle;
            this.hostListPanel.Controls.Add(this.connectionGroup);
            this.hostListPanel.Controls.Add(this.sideLabel01);
            this.hostListPanel.Location = new Point(60, 26);
            this.hostListPanel.Name = "hostListPanel";
            this.hostListPanel.Size = new Size(640, 330);
            this.hostListPanel.Visible = false;
            this.sideLabel01.Cursor = Cursors.Hand;
            this.sideLabel01.Dock = DockStyle.Top;
            this.sideLabel01.Name = "sideLabel01";
            this.sideLabel01.Size = new Size(638, 22);
            this.sideLabel01.Text = "关闭";
            this.sideLabel01.TextAlign = ContentAlignment.MiddleRight;
            this.sideLabel01.Click += new EventHandler(this.HideHostList);
            this.connectionGroup.Controls.Add(this.connectionGrid);
            this.connectionGroup.Dock = DockStyle.Fill;
            this.connectionGroup.Name = "connectionGroup";
            this.connectionGroup.Text = "FTP服务器";
            this.connectionGrid.AllowUserToAddRows = false;
            this.connectionGrid.AllowUserToDeleteRows = false;
            this.connectionGrid.BackgroundColor = SystemColors.ButtonHighlight;
            this.connectionGrid.BorderStyle = BorderStyle.None;
            this.connectionGrid.Dock = DockStyle.Fill;
            this.connectionGrid.Name = "connectionGrid";
            this.connectionGrid.ReadOnly = true;
            this.connectionGrid.RowHeadersVisible = false;
            this.connectionGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.connectionGrid.Size = new Size(630, 288);
            // 
            // deletePanel / detailPanelOne / detailPanelTwo / detailPanelFour（运行周期面板，未启用）
            // 
            this.deletePanel.Name = "deletePanel";
            this.deletePanel.Visible = false;
            this.detailPanelOne.Name = "detailPanelOne";
            this.detailPanelOne.Visible = false;
            this.detailPanelTwo.Name = "detailPanelTwo";
            this.detailPanelTwo.Visible = false;
            this.detailPanelFour.Name = "detailPanelFour";
            this.detailPanelFour.Visible = false;
            // 
            // Form_TaskManage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(760, 480);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.taskGrid);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.radioUpload);
            this.Controls.Add(this.radioDownload);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.remarkTextBox);
            this.Controls.Add(this.deletePanel);
            this.Controls.Add(this.detailPanelOne);
            this.Controls.Add(this.detailPanelTwo);
            this.Controls.Add(this.detailPanelFour);
            this.Controls.Add(this.hostListPanel);
            this.Name = "Form_TaskManage";
            this.ShowBorderColor = Color.FromArgb(0, 125, 0);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FTP推送任务";
            this.Load += new EventHandler(this.Form_TaskManage_Load);
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.hostListPanel, 0);
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.taskGrid)).EndInit();
            this.gridContextMenu.ResumeLayout(false);
            this.hostListPanel.ResumeLayout(false);
            this.connectionGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.connectionGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
