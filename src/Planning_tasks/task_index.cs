/*
 * Lists the scheduled transfer tasks held in the shared dictionary
 * FtpConfigSync.FtpSettingsManager.ScheduledTasks and lets the user add, enable, disable, delete
 * or edit them. On load the grid is rebound to the BindingList c_任务列表, its columns are retitled
 * and resized, and c_刷新数据 copies every dictionary entry into a display row under a lock on that
 * dictionary. CellMouseMove runs before a click: it records the hovered row's key and which of
 * four zones of the action column the pointer is in, and CellClick then carries out that zone's
 * action. A row and its dictionary entry are matched by position, so the list must be built in the
 * dictionary's own enumeration order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;





namespace zenmeVan.Planning_tasks
{
    /// <summary>
    /// 计划任务
    /// </summary>
    public partial class task_index : zenmeVan.FWinc
    {
        /// <summary>
        /// 任务列表
        /// </summary>
        BindingList<c_计划任务b> c_任务列表 = new BindingList<c_计划任务b>();


        /// <summary>
        /// Key of the row last passed over by the mouse, built in CellMouseMove as IP/port plus
        /// user name plus the c_负责人 of the dictionary entry at the same position; the tooltip
        /// lookup and MouseHover read it.
        /// </summary>
        public string c_经过表格行key="";

        /// <summary>
        /// 当前状态
        /// </summary>
        public string c_操作状态 = GetResourceString(0);


        public task_index()
        {

            // Builds the designer controls; the grid's designer columns are discarded again in
            // frm_load.
            InitializeComponent();

        }

        private void frm_load(object sender, EventArgs e)
        {
          
            // w stays 0 unless the grid is wider than 840 pixels; a nonzero w switches the loop
            // below to proportional widths.
            int w = 0;
                double ww = 0;
            string text = "";
            int width = 0;
            c_计划任务b task;

            //重绘列表和样式颜色
            if (FtpConfigSync.FtpSettingsManager.GetScreenScale() > 1d)
            {
                // Fonts shrink as the scale grows; at a scale of 1.25 the row and header text
                // become 8.5 / 1.25 = 6.8 points.
                this.dataGridViewTasks.RowsDefaultCellStyle.Font = new Font(GetResourceString(1644), (float)(8.5 / FtpConfigSync.FtpSettingsManager.GetScreenScale()), FontStyle.Regular);
                this.dataGridViewTasks.ColumnHeadersDefaultCellStyle.Font = new Font(GetResourceString(1644), (float)(8.5 / FtpConfigSync.FtpSettingsManager.GetScreenScale()), FontStyle.Bold);
            }
            // The add button's font is scaled even at a scale of 1, where it stays at 9 points.
            this.btnAdd.A_Fonta = new Font(GetResourceString(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), FontStyle.Regular);

            // Clearing the columns and setting DataSource makes the grid generate one column per
            // public property of c_计划任务b. The loop below indexes widths and HederTexts by that
            // column order, so both arrays need at least as many entries as there are generated
            // columns.
            this.dataGridViewTasks.Columns.Clear();
            this.dataGridViewTasks.DataSource = this.c_任务列表;

            if (this.dataGridViewTasks.Width > 840)
            {
                //分辨率较高时按比例计算列宽
                w = this.dataGridViewTasks.Width;
            }

            // A fresh row object is created only to read its HederTexts and widths arrays.
            task = new c_计划任务b();
            for (int i = 0; i < this.dataGridViewTasks.Columns.Count; i++)
            {
                if (w > 0)
                {
                    // Each design width is taken as a fraction of an 810-pixel layout; a width of
                    // 200 gives 200 / 810 ≈ 0.247. That fraction then goes through resource-based
                    // text formatting and is parsed back before it is used as a multiplier.
                    ww = (Convert.ToDouble(task.widths[i]) / Convert.ToDouble(810));

                    text = ww.ToString(GetResourceString(26272));
                    text = text.Replace(GetResourceString(26280), "");
                    if (text.Length == 1)
                    {
                        text = GetResourceString(0) + text;
                    }

                    // Convert.ToInt32 rounds the scaled width to the nearest whole pixel.
                    width = Convert.ToInt32(double.Parse(this.dataGridViewTasks.Width.ToString()) * double.Parse(GetResourceString(26286) + text));
                    this.dataGridViewTasks.Columns[i].HeaderText = task.HederTexts[i];
                    this.dataGridViewTasks.Columns[i].Width = width;
                }
                else
                {
                    // At 840 pixels or less, the design widths are used unchanged.
                    this.dataGridViewTasks.Columns[i].HeaderText = task.HederTexts[i];
                    this.dataGridViewTasks.Columns[i].Width = task.widths[i];
                }
            }

            // Rows are loaded only after the columns exist, because c_刷新数据 styles column 7.
            this.c_刷新数据();

        }

        private void dataGridViewTasks_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

        }

        /// <summary>
        /// 刷新任务列表
        /// </summary>
        public void c_刷新数据()
        {
            //临时变量
            c_计划任务b xx;

            // Column 7 is the eighth generated column, so this needs at least eight bound
            // properties.
            this.dataGridViewTasks.Columns[7].DefaultCellStyle.ForeColor = Color.Blue;
            //清空原有数据
            this.dataGridViewTasks.Rows.Clear();
            this.c_任务列表.Clear();//Mono 下 Rows.Clear 不清空绑定的列表

            // The dictionary is locked whenever this form reads or changes it, because other code
            // shares it.
            lock (FtpConfigSync.FtpSettingsManager.ScheduledTasks)
            {

                //重新加入数据
                foreach (KeyValuePair<string, c_计划任务> s in FtpConfigSync.FtpSettingsManager.ScheduledTasks)
                {
                    xx = new c_计划任务b();

                    // A direction equal to resource 13924 gets the Up icon, whose image-list key
                    // is the same resource; every other value, null included, gets the Down icon.
                    if (s.Value.c_上传下载 == GetResourceString(13924))
                    {
                        xx.Icon = this.GetIcon(enumUpDownDel.Up);
                    }
                    else
                    {
                        xx.Icon = this.GetIcon(enumUpDownDel.Down);
                    }

                    xx.c_备注 = s.Value.c_备注;
                    xx.c_ip端口 = s.Value.c_ip端口;
                    xx.c_用户名 = s.Value.c_用户名;
                    xx.c_是否启动 = s.Value.c_是否启动;
                    xx.c_最后一次执行时间 = s.Value.c_最后一次执行时间;
                    xx.c_最后一次是否成功 = s.Value.c_最后一次是否成功;

                    // Only disabled tasks get successfulbool set here; enabled tasks keep the
                    // value the new row object starts with.
                    if (!xx.c_是否启动)
                    {
                        xx.successfulbool = GetResourceString(12884);
                    }

                    // Adding to the bound list adds the grid row, in the same order the dictionary
                    // enumerates.
                    this.c_任务列表.Add(xx);
                }
            }

        }


        /// <summary>
        /// Looks up an imageListIcons image by the key the designer gave it; an enum value that no
        /// branch matches returns null.
        /// </summary>
        Image GetIcon(enumUpDownDel a)
        {
            Image img = null;
            if (a == enumUpDownDel.Del)
            {
                img = this.imageListIcons.Images[GetResourceString(13902)];
            }
            else if (a == enumUpDownDel.启动)
            {
                 img = this.imageListIcons.Images[GetResourceString(23440)];
            }
            else if(a==enumUpDownDel.Down)
            {
                img = this.imageListIcons.Images[ResourceStrings.StringLookup.GetString(13912)];
            }
            else if( a == enumUpDownDel.Up)
            {
                img = this.imageListIcons.Images[GetResourceString(13924)];
            }
            else if (a == enumUpDownDel.Copy)
            {
                img = this.imageListIcons.Images[GetResourceString(13890)];
            }

            return img;

        }

        private void dataGridViewTasks_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pictureBoxHeader_Paint(object sender, PaintEventArgs e)
        {

            // Draws a one-pixel frame with dark green left and right edges and top and bottom
            // edges in the grid-line colour.
            ControlPaint.DrawBorder(e.Graphics, pictureBoxHeader.ClientRectangle,
                               Color.FromArgb(0, 100, 0), 1, ButtonBorderStyle.Solid, // 左 
                               Color.FromArgb(44, 173, 78), 1, ButtonBorderStyle.Solid, // 上 
                               Color.FromArgb(0, 100, 0), 1, ButtonBorderStyle.Solid,// 右 
                               Color.FromArgb(44, 173, 78), 1, ButtonBorderStyle.Solid);// 下
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {

            // The current task count is passed to vIdXIWYpIW; only when it returns true does the
            // editor open, otherwise a message box is shown.
            if (SelectionShared.BitHelper.vIdXIWYpIW(FtpConfigSync.FtpSettingsManager.ScheduledTasks.Count, false, 0))
            {
                task_ftp xx = new task_ftp();
                xx.ShowDialog();
                // The list is rebuilt after the modal editor closes, so it reflects whatever the
                // editor saved.
                this.c_刷新数据();
            }
            else
            {
                SELDABEX.DialogHelper.ShowOk(ResourceStrings.StringLookup.GetString(5888), GetResourceString(26294), null);

            }
        }

        private void btnAdd_Load(object sender, EventArgs e)
        {

        }

        private void dataGridViewTasks_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridViewTasks_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            c_计划任务b x;
            string xxx;
            int ii = 0;
            task_ftp task;
            if (e.ColumnIndex < 0)
            {
                return;
            }
            if(e.RowIndex < 0)
            {
                return;
            }
            // The row's key is rebuilt from its bound object plus the c_负责人 of the dictionary
            // entry at the same position, which matches because c_刷新数据 added rows in enumeration
            // order.
            x = this.dataGridViewTasks.Rows[e.RowIndex].DataBoundItem as c_计划任务b;
            xxx = "";
            foreach (KeyValuePair<string, c_计划任务> s in FtpConfigSync.FtpSettingsManager.ScheduledTasks)
            {
                if (e.RowIndex == ii)
                {
                    xxx = x.c_ip端口 + x.c_用户名 + s.Value.c_负责人;
                    break;
                }
                ii++;
            }

            // Only the action column proceeds; it is found by its header text matching resource
            // 10776, the id the designer also uses for that column's header.
            if (this.dataGridViewTasks.Columns[e.ColumnIndex].HeaderText != GetResourceString(10776))
            {
                return;
            }

            // c_操作状态 holds the zone chosen by the last CellMouseMove: the first zone disables, the
            // second enables, the third deletes and the fourth edits.
            if (c_操作状态 == ResourceStrings.StringLookup.GetString(17074))
            {
                lock (FtpConfigSync.FtpSettingsManager.ScheduledTasks)
                {
                    if (FtpConfigSync.FtpSettingsManager.ScheduledTasks.ContainsKey(xxx))
                    {
                        // Both the stored entry and the bound row are updated; Refresh repaints so
                        // the row shows the new value.
                        FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_是否启动 = false;
                        x.c_是否启动 = false;

                        this.dataGridViewTasks.Refresh();
                    }
                }
            }

            if (c_操作状态 == ResourceStrings.StringLookup.GetString(10716))
            {
                lock (FtpConfigSync.FtpSettingsManager.ScheduledTasks)
                {
                    if (FtpConfigSync.FtpSettingsManager.ScheduledTasks.ContainsKey(xxx))
                    {
                        FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_是否启动 = true;
                        x.c_是否启动 = true;

                        this.dataGridViewTasks.Refresh();
                    }
                }
            }

            if (c_操作状态 == GetResourceString(20548))
            {
                lock (FtpConfigSync.FtpSettingsManager.ScheduledTasks)
                {
                    if (FtpConfigSync.FtpSettingsManager.ScheduledTasks.ContainsKey(xxx))
                    {
                        // 显示消息框     
                        DialogResult result = MessageBox.Show(GetResourceString(26324) + x.c_ip端口 + GetResourceString(6018), ResourceStrings.StringLookup.GetString(26324) + x.c_ip端口, MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            FtpConfigSync.FtpSettingsManager.ScheduledTasks.Remove(xxx);
                            // After a removal the whole list is rebuilt, because every later row's
                            // position and key change.
                            this.c_刷新数据();
                        }
                    }
                }
            }

            if (c_操作状态 == GetResourceString(21236))
            {
                lock (FtpConfigSync.FtpSettingsManager.ScheduledTasks)
                {
                    if (FtpConfigSync.FtpSettingsManager.ScheduledTasks.ContainsKey(xxx))
                    {
                        task = new task_ftp();
                        // The editor gets the stored entry itself, and the fields are copied back
                        // into the bound row once it closes.
                        task.Schedule = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx];
                        task.ShowDialog();
                        if (task.key != "") xxx = task.key;//保存时键可能改变

                        if (FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_上传下载 == GetResourceString(13924))
                        {
                            x.Icon = this.GetIcon(enumUpDownDel.Up);
                        }
                        else
                        {
                            x.Icon = this.GetIcon(enumUpDownDel.Down);
                        }
                        x.c_备注 = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_备注;
                        x.c_ip端口 = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_ip端口;
                        x.c_用户名 = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_用户名;
                        x.c_是否启动 = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_是否启动;
                        x.c_最后一次执行时间 = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_最后一次执行时间;
                        x.c_最后一次是否成功 = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_最后一次是否成功;

                        this.dataGridViewTasks.Refresh();
                    }
                }
            }

        }

        private void dataGridViewTasks_MouseHover(object sender, EventArgs e)
        {
          
          // Acts only once CellMouseMove has recorded a row key.
          if (!(c_经过表格行key ==""))
          {

                lock (FtpConfigSync.FtpSettingsManager.ScheduledTasks)
                {

                    if (FtpConfigSync.FtpSettingsManager.ScheduledTasks.ContainsKey(c_经过表格行key))
                    {

                        // Reads the entry for the hovered row; nothing is taken from it.
                        c_计划任务 xx = (FtpConfigSync.FtpSettingsManager.ScheduledTasks[c_经过表格行key]);


                    }
                 }
            }
        }

        private void dataGridViewTasks_MouseEnter(object sender, EventArgs e)
        {

        }

        private void dataGridViewTasks_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            int w;
            c_计划任务b xx;
            if (e.ColumnIndex < 0)
            {
                return;
            }
            if (e.RowIndex < 0)
            {
                return;
            }

            xx = this.dataGridViewTasks.Rows[e.RowIndex].DataBoundItem as c_计划任务b;

            // ElementAt(e.RowIndex) gives the same position-based match that CellClick uses.
            c_经过表格行key = xx.c_ip端口 + xx.c_用户名 + FtpConfigSync.FtpSettingsManager.ScheduledTasks.Values.ElementAt(e.RowIndex).c_负责人;

            if (this.dataGridViewTasks.Columns[e.ColumnIndex].HeaderText == GetResourceString(10776))
            {
                // The action cell is split into four zones of width w, starting at the cell's left
                // edge. Up to 120 pixels each zone is 30 wide; wider columns use a quarter of the
                // width minus 2, or minus 5 when that quarter is 42 or less. A 200-pixel column
                // gives 50 - 2 = 48, and a 160-pixel column gives 40 - 5 = 35.
                w = 30;
                if (this.dataGridViewTasks.Columns[e.ColumnIndex].Width > 120)
                {
                    w = (int)Math.Floor(this.dataGridViewTasks.Columns[e.ColumnIndex].Width / 4d);
                    if (w > 42)
                    {
                        w = w - 2;
                    }
                    else
                    {
                        w = w - 5;
                    }
                }

                // The state is reset first, so a pointer outside every zone leaves no action for a
                // click.
                c_操作状态 = GetResourceString(0);

                // e.Location is relative to the cell, which is why the zones start at 0,0; the
                // zone height of 20 matches the row template height.
                Point mousePos = e.Location; //获取鼠标位置

                Rectangle HcRange = new Rectangle(0, 0, this.dataGridViewTasks.Columns[e.ColumnIndex].Width, this.dataGridViewTasks.Rows[e.RowIndex].Height); //鼠标所在单元格的范围


                RectangleF r0 = new RectangleF(HcRange.Left, HcRange.Top, w, 20);
                // RectangleF.Contains includes the left edge and excludes the right, so x = w
                // falls in the second zone and the zones never overlap.
                if (r0.Contains(mousePos))
                {
                    c_操作状态 = ResourceStrings.StringLookup.GetString(17074);
                }

                RectangleF r1 = new RectangleF(HcRange.Left + w, HcRange.Top, w, 20);
                if (r1.Contains(mousePos))
                {
                    c_操作状态 = GetResourceString(10716);
                }

                RectangleF r2 = new RectangleF(HcRange.Left + w * 2, HcRange.Top, w, 20);
                if (r2.Contains(mousePos))
                {
                    c_操作状态 = GetResourceString(20548);
                }

                RectangleF r3 = new RectangleF(HcRange.Left + w * 3, HcRange.Top, w, 20);
                if (r3.Contains(mousePos))
                {
                    c_操作状态 = GetResourceString(21236);
                }

                // The action column gets no history tooltip.
                return;
            }

            lock (FtpConfigSync.FtpSettingsManager.ScheduledTasks)
            {
                string text = "";
                if (FtpConfigSync.FtpSettingsManager.ScheduledTasks.ContainsKey(c_经过表格行key))
                {
                    c_计划任务 y = (FtpConfigSync.FtpSettingsManager.ScheduledTasks[c_经过表格行key]);

                    string testr = "";
                    // The last result is matched against four resource values; any other value
                    // leaves the status text empty.
                    if (y.c_最后一次是否成功 == GetResourceString(17074))
                    {
                        testr = ResourceStrings.StringLookup.GetString(12422);
                    }
                    if (y.c_最后一次是否成功 == GetResourceString(10716))
                    {
                        testr = GetResourceString(14040);
                    }
                    if (y.c_最后一次是否成功 == GetResourceString(20548))
                    {
                        testr = GetResourceString(14048);
                    }
                    if (y.c_最后一次是否成功 == ResourceStrings.StringLookup.GetString(21236))
                    {
                        testr = GetResourceString(21368);
                    }

                    // The tooltip gives the last run time, then the status text, then a heading
                    // for the execution records.
                    text = string.Concat(new string[] { ResourceStrings.StringLookup.GetString(26336), y.c_最后一次执行时间, Environment.NewLine, GetResourceString(26358), testr, Environment.NewLine, GetResourceString(26372) });
                    string re = "";
                    foreach (var s in y.c_执行记录)
                    {
                        // Each record is placed before those already gathered, so they come out in
                        // reverse order: records A, B, C appear as C, B, A.
                        re = string.Concat(new string[] { Environment.NewLine, GetResourceString(26388), s.Key, GetResourceString(122), s.Value, re });
                    }
                    text = text + re;

                    // The text goes into the cell's own ToolTipText, which the grid shows when the
                    // pointer rests on that cell.
                    this.dataGridViewTasks.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = text;
                }

            }

        }

        private void panelMain_Resize(object sender, EventArgs e)
        {

        }

        private void dataGridViewTasks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            c_计划任务b xx;
            string xxx;
            int ii;
            task_ftp task;
            if (e.ColumnIndex < 0)
            {
                return;
            }
           
            if (e.RowIndex < 0)
            {
                return;
            }

          
            // Double-clicking any cell of a row opens the same editor as the fourth action zone,
            // with the same position-based key lookup.
            xx = this.dataGridViewTasks.Rows[e.RowIndex].DataBoundItem as c_计划任务b;
             xxx = "";
            ii = 0;

            foreach (KeyValuePair<string, c_计划任务> s in FtpConfigSync.FtpSettingsManager.ScheduledTasks)
            {

                if (e.RowIndex == ii)
                {
                    xxx = xx.c_ip端口 + xx.c_用户名 + s.Value.c_负责人;
                    break;

                }
                ii++;

            }

            lock (FtpConfigSync.FtpSettingsManager.ScheduledTasks)
            {
                if (FtpConfigSync.FtpSettingsManager.ScheduledTasks.ContainsKey(xxx))
                {
                    task = new task_ftp();
                    task.Schedule = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx];
                    task.ShowDialog();
                    // When the editor reports a new key, the following reads use that key so they
                    // reach the saved entry.
                    if (task.key != "") xxx = task.key;//保存时键可能改变

                    //赋值
                    if (FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_上传下载 == GetResourceString(13924))
                    {
                        xx.Icon = this.GetIcon(enumUpDownDel.Up);
                    }
                    else
                    {
                        xx.Icon = this.GetIcon(enumUpDownDel.Down);
                    }
                    xx.c_备注 = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_备注;
                    xx.c_ip端口 = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_ip端口;
                    xx.c_用户名 = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_用户名;
                    xx.c_是否启动 = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_是否启动;
                    xx.c_最后一次执行时间 = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_最后一次执行时间;
                    xx.c_最后一次是否成功 = FtpConfigSync.FtpSettingsManager.ScheduledTasks[xxx].c_最后一次是否成功;

                    this.dataGridViewTasks.Refresh();
                }
            }
           
        }

        private void panelMain_Paint(object sender, PaintEventArgs e)
        {

        }

        private void toolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            // The tooltip text is drawn from its top-left corner in a 9-point font divided by the
            // screen scale, matching the add button's font.
            Font font = new Font(GetResourceString(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), FontStyle.Regular);
            e.Graphics.DrawString(e.ToolTipText, font, Brushes.Black, new PointF(0f, 0f));
        }

        /// <summary>
        /// It is static so the field initializer for c_操作状态 can call it.
        /// </summary>
        internal static string GetResourceString(int id)
        {
            return ResourceStrings.StringLookup.GetString(id);
        }

       
    }
}
