namespace zenmeVan.Planning_tasks
{
    partial class task_index
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle alternatingCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle column1CellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelTop = new System.Windows.Forms.Panel();
            this.btnAdd = new zenmeVan.solvonix._c_textbutton();
            this.pictureBoxHeader = new System.Windows.Forms.PictureBox();
            this.panelMain = new System.Windows.Forms.Panel();
            this.dataGridViewTasks = new System.Windows.Forms.DataGridView();
            this.columnIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnActions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeader)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTasks)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btnAdd);
            this.panelTop.Controls.Add(this.pictureBoxHeader);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 34);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = GetResourceString(6498);
            this.panelTop.Size = new System.Drawing.Size(840, 33);
            this.panelTop.TabIndex = 27;
            // 
            // btnAdd
            // 
            this.btnAdd.A_circular = false;
            this.btnAdd.A_Colora = System.Drawing.Color.White;
            this.btnAdd.A_Fonta = new System.Drawing.Font(GetResourceString(1644), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.BorderPadding = new string[] {
        ResourceStrings.StringLookup.GetString(21236),
        ResourceStrings.StringLookup.GetString(21236)};
            this.btnAdd.A_pictureBox2Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.A_pictureBox2bool = false;
            this.btnAdd.A_pictureBox2Dock = System.Windows.Forms.DockStyle.None;
            this.btnAdd.A_pictureBox2img = null;
            this.btnAdd.A_pictureBox2Location = new System.Drawing.Point(137, 5);
            this.btnAdd.A_pictureBox2Size = new System.Drawing.Size(105, 98);
            this.btnAdd.A_pictureBox2SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.btnAdd.A_text = GetResourceString(26400);
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(757, 6);
            this.btnAdd.Name = GetResourceString(10784);
            this.btnAdd.Size = new System.Drawing.Size(71, 21);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.Load += new System.EventHandler(this.btnAdd_Load);
            // 
            // pictureBoxHeader
            // 
            this.pictureBoxHeader.BackColor = System.Drawing.Color.White;
            this.pictureBoxHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxHeader.Image = zenmeVan.Properties.Resources.tmd20;
            this.pictureBoxHeader.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxHeader.Name = GetResourceString(8070);
            this.pictureBoxHeader.Size = new System.Drawing.Size(840, 33);
            this.pictureBoxHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxHeader.TabIndex = 0;
            this.pictureBoxHeader.TabStop = false;
            this.pictureBoxHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxHeader_Paint);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.dataGridViewTasks);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 67);
            this.panelMain.Name = GetResourceString(6482);
            this.panelMain.Size = new System.Drawing.Size(840, 440);
            this.panelMain.TabIndex = 28;
            this.panelMain.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMain_Paint);
            this.panelMain.Resize += new System.EventHandler(this.panelMain_Resize);
            // 
            // dataGridViewTasks
            // 
            this.dataGridViewTasks.AllowUserToAddRows = false;
            this.dataGridViewTasks.AllowUserToDeleteRows = false;
            this.dataGridViewTasks.AllowUserToResizeRows = false;
            alternatingCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(255)))), ((int)(((byte)(244)))));
            this.dataGridViewTasks.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.dataGridViewTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewTasks.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridViewTasks.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewTasks.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.Font = new System.Drawing.Font(GetResourceString(1644), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerCellStyle.ForeColor = System.Drawing.Color.Black;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTasks.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dataGridViewTasks.ColumnHeadersHeight = 25;
            this.dataGridViewTasks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnIcon,
            this.column1,
            this.column2,
            this.column3,
            this.column4,
            this.column5,
            this.column6,
            this.columnActions});
            this.dataGridViewTasks.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(173)))), ((int)(((byte)(78)))));
            this.dataGridViewTasks.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewTasks.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewTasks.Name = GetResourceString(14314);
            this.dataGridViewTasks.ReadOnly = true;
            rowHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderCellStyle.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), 9F);
            rowHeaderCellStyle.ForeColor = System.Drawing.Color.Transparent;
            rowHeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTasks.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
            this.dataGridViewTasks.RowHeadersVisible = false;
            this.dataGridViewTasks.RowHeadersWidth = 51;
            rowsCellStyle.Font = new System.Drawing.Font(GetResourceString(1644), 9F);
            this.dataGridViewTasks.RowsDefaultCellStyle = rowsCellStyle;
            this.dataGridViewTasks.RowTemplate.Height = 20;
            this.dataGridViewTasks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTasks.Size = new System.Drawing.Size(840, 405);
            this.dataGridViewTasks.TabIndex = 53;
            this.dataGridViewTasks.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTasks_CellClick);
            this.dataGridViewTasks.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTasks_CellContentClick);
            this.dataGridViewTasks.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTasks_CellDoubleClick);
            this.dataGridViewTasks.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewTasks_CellMouseMove);
            this.dataGridViewTasks.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewTasks_CellPainting);
            this.dataGridViewTasks.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridViewTasks_Paint);
            this.dataGridViewTasks.MouseEnter += new System.EventHandler(this.dataGridViewTasks_MouseEnter);
            this.dataGridViewTasks.MouseHover += new System.EventHandler(this.dataGridViewTasks_MouseHover);
            // 
            // columnIcon
            // 
            this.columnIcon.HeaderText = GetResourceString(13806);
            this.columnIcon.MinimumWidth = 6;
            this.columnIcon.Name = GetResourceString(13788);
            this.columnIcon.ReadOnly = true;
            this.columnIcon.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.columnIcon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.columnIcon.Width = 60;
            // 
            // column1
            // 
            column1CellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column1.DefaultCellStyle = column1CellStyle;
            this.column1.HeaderText = GetResourceString(13882);
            this.column1.MinimumWidth = 6;
            this.column1.Name = GetResourceString(13814);
            this.column1.ReadOnly = true;
            this.column1.Width = 200;
            // 
            // column2
            // 
            this.column2.HeaderText = GetResourceString(13856);
            this.column2.MinimumWidth = 6;
            this.column2.Name = ResourceStrings.StringLookup.GetString(13828);
            this.column2.ReadOnly = true;
            this.column2.Width = 50;
            // 
            // column3
            // 
            this.column3.HeaderText = ResourceStrings.StringLookup.GetString(26202);
            this.column3.MinimumWidth = 6;
            this.column3.Name = GetResourceString(13082);
            this.column3.ReadOnly = true;
            // 
            // column4
            // 
            this.column4.HeaderText = ResourceStrings.StringLookup.GetString(26192);
            this.column4.MinimumWidth = 6;
            this.column4.Name = ResourceStrings.StringLookup.GetString(13864);
            this.column4.ReadOnly = true;
            // 
            // column5
            // 
            this.column5.HeaderText = GetResourceString(26412);
            this.column5.Name = GetResourceString(26428);
            this.column5.ReadOnly = true;
            this.column5.Width = 120;
            // 
            // column6
            // 
            this.column6.HeaderText = GetResourceString(26446);
            this.column6.Name = GetResourceString(26458);
            this.column6.ReadOnly = true;
            this.column6.Width = 80;
            // 
            // columnActions
            // 
            this.columnActions.HeaderText = GetResourceString(10776);
            this.columnActions.Name = GetResourceString(26476);
            this.columnActions.ReadOnly = true;
            this.columnActions.Width = 120;
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 413);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = ResourceStrings.StringLookup.GetString(6466);
            this.panelBottom.Size = new System.Drawing.Size(840, 35);
            this.panelBottom.TabIndex = 0;
            // 
            // imageListIcons
            // 
            this.imageListIcons.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcons.Images.SetKeyName(0, GetResourceString(13902));
            this.imageListIcons.Images.SetKeyName(1, GetResourceString(13924));
            this.imageListIcons.Images.SetKeyName(2, ResourceStrings.StringLookup.GetString(13912));
            this.imageListIcons.Images.SetKeyName(3, GetResourceString(13890));
            this.imageListIcons.Images.SetKeyName(4, GetResourceString(23440));
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            this.toolTip.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.toolTip_Draw);
            // 
            // imageListStatus
            // 
            this.imageListStatus.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStatus.Images.SetKeyName(0, GetResourceString(23440));
            // 
            // task_index
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(840, 507);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelTop);
            this.Name = GetResourceString(26542);
            this.ShowBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(0)))));
            this.ShowBorderLine = true;
            this.ShowMax = true;
            this.ShowMiddleLine = true;
            this.ShowMin = true;
            this.ShowTitle = true;
            this.Text = GetResourceString(26566);
            this.Load += new System.EventHandler(this.frm_load);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeader)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTasks)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.PictureBox pictureBoxHeader;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.DataGridView dataGridViewTasks;
        private zenmeVan.solvonix._c_textbutton btnAdd;
        private System.Windows.Forms.ImageList imageListIcons;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ImageList imageListStatus;
        private System.Windows.Forms.DataGridViewImageColumn columnIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnActions;
    }
}
