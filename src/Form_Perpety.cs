/*
 * Shows a modal properties dialog for one or more DirFileInfo items and lets the user set a
 * three-digit permission value on them over FTP. The static Show builds the form and hands it a
 * connected copy of the caller's FtpClient. ShowM fills the labels from the first item while
 * ClsDFSize totals sizes in the background and reports through eventSizeChange. Nine checkboxes
 * feed three cached digit strings, which are joined into the permission text box. The modify
 * buttons apply that text to every stored item through a fresh FtpClient built from the copy's
 * host, port and credentials.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FluentFTP;

namespace zenmeVan
{
    public class Form_Perpety:zenmeVan.FWinc
    {

        /// <summary>
        /// 修改权限
        /// </summary>
        private FtpClient ftp = null;

        /// <summary>
        /// 当前目录数据ftp修改专用
        /// </summary>
        private List<DirFileInfo> filesinfo = new List<DirFileInfo>();

        /// <summary>
        /// 设置的权限值
        /// </summary>
        private string OperateOwnerValues = "7";//与窗体初始的勾选（全部勾选，777）一致
        /// <summary>
        /// Group and other digits of the permission value, each "0" to "7". They start at "7" to
        /// match the checked boxes, so the first click on any box still yields a full three-digit
        /// string.
        /// </summary>
        private string OperateGroupValues = "7";
        private string OperateOtherValues = "7";

        /// <summary>
        ///  消息框类型
        /// </summary>
        System.Windows.Forms.MessageBoxButtons mbmessagebuttons;

        /// <summary>
        /// 消息框执行结果
        /// </summary>
        System.Windows.Forms.DialogResult mbdialogresult;

        /// <summary>
        /// 大小统计
        /// </summary>
        private ClsDFSize clsDF = new ClsDFSize();

        /// <summary>
        /// 修改权限线程运行标志
        /// </summary>
        private bool modifying = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button关闭;
        private System.Windows.Forms.Label label标题;
        private System.Windows.Forms.Panel panel按钮;
        private System.Windows.Forms.TabControl tabControl属性;
        private System.Windows.Forms.TabPage tabPage常规;
        private System.Windows.Forms.TabPage tabPage其他;
        private System.Windows.Forms.Button button修改;
        private System.Windows.Forms.Button button同步修改;
        private System.Windows.Forms.CheckBox checkBox所有者写入;
        private System.Windows.Forms.CheckBox checkBox所有者读取;
        private System.Windows.Forms.Label label控件类型;
        private System.Windows.Forms.Label label控件显示大小;
        private System.Windows.Forms.Label label修改时间标题;
        private System.Windows.Forms.Label label控件的文件类型;
        private System.Windows.Forms.Label label所有者;
        private System.Windows.Forms.Label label访问时间标题;
        private System.Windows.Forms.Label label创建时间标题;
        private System.Windows.Forms.Label label控件大小标题;
        private System.Windows.Forms.Label label位置标题;
        private System.Windows.Forms.Label label显示大小标题;
        private System.Windows.Forms.Label label类型标题;
        private System.Windows.Forms.PictureBox pictureBox分隔线4;
        private System.Windows.Forms.PictureBox pictureBox分隔线3;
        private System.Windows.Forms.PictureBox pictureBox分隔线2;
        private System.Windows.Forms.PictureBox pictureBox分隔线1;
        private System.Windows.Forms.TextBox textBox控件文件名;
        private System.Windows.Forms.PictureBox pictureBox控件图标;
        private System.Windows.Forms.Label Label控件剩余空间;
        private System.Windows.Forms.Label Label控件大小;
        private System.Windows.Forms.Label Label控件最近访问;
        private System.Windows.Forms.Label Label控件数据已修改;
        private System.Windows.Forms.Label Label控件下次访问;
        private System.Windows.Forms.Label Label控件创建时间;
        private System.Windows.Forms.CheckBox checkBox其他执行;
        private System.Windows.Forms.CheckBox checkBox其他写入;
        private System.Windows.Forms.CheckBox checkBox其他读取;
        private System.Windows.Forms.Label label其他用户;
        private System.Windows.Forms.CheckBox checkBox组执行;
        private System.Windows.Forms.CheckBox checkBox组写入;
        private System.Windows.Forms.CheckBox checkBox组读取;
        private System.Windows.Forms.Label label组;
        private System.Windows.Forms.CheckBox checkBox所有者执行;
        private System.Windows.Forms.TextBox textBox权限值;
        private System.Windows.Forms.Label label权限值;

        public Form_Perpety()
        {
            InitializeComponent();
            // These assignments override the true values that InitializeComponent sets, so they
            // must stay after it.
            ShowMin = false;
            ShowMax = false;
            // InitializeComponent has already attached Form_SetDialogResult to FormClosing. On
            // close, the result is therefore set before Form_FormClosing stops the count and
            // disposes the form.
            FormClosing += new FormClosingEventHandler(Form_FormClosing);
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="Pwin"></param>
        public static void Show(List<DirFileInfo> fs, System.Windows.Forms.IWin32Window Pwin, FtpClient ftp = null)
        {
            // An empty list shows nothing. This guard is what lets ShowM and SetInfo read fs[0]
            // without checking.
            if (fs.Count < 1) return;

            Form_Perpety one = new Form_Perpety();

            //使用副本链接FTP，修改完成后关闭新FTP
            FtpClient ftpc = UcFTP.FtpClientCopyAndConnect(ftp);


            // The form keeps the copy, not the caller's client. The modify handlers later read its
            // Host, Port and Credentials to open their own connections.
            one.ShowM(fs, ftpc);

            // Blocks until the form closes. The DialogResult set by the buttons is not returned to
            // the caller of Show.
            one.ShowDialog();
        }

        /// <summary>
        /// 显示属性
        /// </summary>
        /// <param name="fs"></param>
        protected void ShowM(List<DirFileInfo> fs, FtpClient ftp)
        {
            // Renaming is disabled for a multi-item selection or a disk item. SetInfo repeats the
            // multi-item case and also removes the border.
            if (fs.Count > 1 || fs[0].IsDisc)
            {
                textBox控件文件名.ReadOnly = true;
            }

            //信息
            SetInfo(fs);
            // Subscribing before RefreshSize starts means a size update raised during the count
            // reaches the handler.
            clsDF.eventSizeChange += ClsDF_eventSizeChange;
            clsDF.RefreshSize(fs, ftp);

            // filesinfo and ftp are stored only here, so the modify buttons rely on ShowM having
            // run first.
            this.filesinfo = fs;

            this.ftp = ftp;
        }

        /// <summary>
        /// 显示属性信息
        /// </summary>
        /// <param name="fs"></param>
        void SetInfo(List<DirFileInfo> fs)
        {
            try
            {
                String countLabel = "";

                // With several items, only the first item's details are shown, and countLabel is
                // appended after its path in the location label.
                if (fs.Count > 1)
                {
                    textBox控件文件名.ReadOnly = true;
                    textBox控件文件名.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    countLabel = "文件数量:";
                }


                DirFileInfo one = fs[0];


                textBox控件文件名.Text = DirFileInfo.GetListSimpleName(fs);


                Label控件创建时间.Text = one.CreateTime;
                Label控件数据已修改.Text = one.ModifyTime;
                // The access-time label also shows ModifyTime; no separate access time is read.
                Label控件下次访问.Text = one.ModifyTime;

                label控件显示大小.Text = "";




                Label控件最近访问.Text = one.FullName + countLabel;
                // This is the initial size taken from the item itself. m信息显示 later replaces it
                // with the counted total.
                Label控件大小.Text = one.Size + "（" + one.longSize.ToString() + " 字节" + "）";
                if (one.IsDisc)
                {
                    // For a disk, FullName is used as the drive root for DriveInfo. If DriveInfo
                    // throws, the empty catch ends SetInfo, leaving the later labels and the icon
                    // unset.
                    Label控件剩余空间.Text = one.DriverTotalSpace + "（" + new DriveInfo(one.FullName).AvailableFreeSpace.ToString() + " 字节" + "）";
                    label控件的文件类型.Text = "磁盘文件系统:";
                    label控件大小标题.Text = "磁盘类型:";
                }

                //分类
                //查后缀来分
                label控件类型.Text = one.Extension;
                // The type label is chosen in priority order: the extension first, replaced by the
                // folder text for directories, then by the drive text when the path ends in ":\",
                // as in "C:\".
                if (one.ItemType == DirFileInfo.DiskItemType.Directory)
                    label控件类型.Text = "文件夹";

                if (one.FullName.EndsWith(":\\"))
                    label控件类型.Text = "磁盘驱动器";

                //获取图标
                if (one.Icon != null)
                    pictureBox控件图标.BackgroundImage = Bitmap.FromHicon(one.Icon.Handle);
                else
                    pictureBox控件图标.BackgroundImage = Bitmap.FromHicon(GetSystemIcon.GetIcon(one, false).Handle);
            }
            catch
            {

            }
        }



        private void ClsDF_eventSizeChange(object sender, EventArgs e)
        {
            try
            {
                // Acts only when the event is raised off the UI thread; Invoke then runs m信息显示 on
                // the UI thread and waits for it. Exceptions, such as Invoke on a form disposed by
                // closing, are swallowed.
                if (this.InvokeRequired)
                {
                    this.Invoke(new System.Windows.Forms.MethodInvoker(m信息显示));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 信息显示
        /// </summary>
        private void m信息显示()
        {
            // N0 groups thousands by the current culture, so 1234567 becomes "1,234,567" under
            // en-US.
            Label控件大小.Text = clsDF.Size + "（" + clsDF._Size.ToString("N0") + " 字节" + "）";

            // This overwrites the free-space text that SetInfo set for disks with ClsDFSize's
            // cluster figures.
            Label控件剩余空间.Text = clsDF.ClusterSize + "（" + clsDF._clusterSize.ToString("N0") + " 字节" + "）";
        }



        /// <summary>
        /// 关闭窗体事件回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            //中止大小统计
            if (clsDF != null)
            {
                // ForceStop is set so the background size count can end once the form is closing.
                clsDF.ForceStop = true;
            }
            this.Dispose();
        }

        /// <summary>
        /// 关闭时返回执行结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_SetDialogResult(object sender, FormClosingEventArgs e)
        {
            // Copies whatever a button last stored, so each close path must assign mbdialogresult
            // before Close; the field starts as None.
            this.DialogResult = mbdialogresult;
        }



        /// <summary>
        /// 消息框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button确定_Click(object sender, EventArgs e)
        {
            // Maps the stored button set to a result: No by default and for YesNo, OK for OK,
            // Cancel for OKCancel.
            mbdialogresult = System.Windows.Forms.DialogResult.No;
            if (mbmessagebuttons == System.Windows.Forms.MessageBoxButtons.YesNo)
            {
                mbdialogresult = System.Windows.Forms.DialogResult.No;
            }
            if (mbmessagebuttons == System.Windows.Forms.MessageBoxButtons.OK)
            {
                mbdialogresult = System.Windows.Forms.DialogResult.OK;
            }
            if (mbmessagebuttons == System.Windows.Forms.MessageBoxButtons.OKCancel)
            {
                mbdialogresult = System.Windows.Forms.DialogResult.Cancel;
            }

            Close();
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button强制确定_Click(object sender, EventArgs e)
        {
            // Wired to button关闭; it reports Yes and closes without applying any permissions.
            mbdialogresult = System.Windows.Forms.DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// 在当前线程修改权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button同步修改_Click(object sender, EventArgs e)
        {
            // Runs on the UI thread, so the window blocks until every item is processed.
            FtpClient client = new FtpClient(this.ftp.Host, this.ftp.Port, this.ftp.Credentials);
            client.Connect();
            // If Connect leaves the client unconnected, the form stays open and nothing changes.
            if (!client.IsConnected)
            {
                return;
            }

            foreach (var item in filesinfo)
            {
                // The text is parsed as a decimal integer, so "755" becomes 755 and its digits
                // remain owner, group and other. Non-integer text throws here uncaught, so the
                // loop stops and the remaining items are not processed.
                client.SetFilePermissions(item.FullName, Convert.ToInt32(textBox权限值.Text));
            }

            mbdialogresult = System.Windows.Forms.DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// 启动修改权限线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button修改_Click(object sender, EventArgs e)
        {
            // modifying keeps a second worker from starting while one runs. The worker clears it
            // on each exit path.
            if (modifying)
            {
                MessageBox.Show(GetText(6866));
                return;
            }

            modifying = true;
            Thread thread = new Thread(new ParameterizedThreadStart(ModifyPermissionsThread));
            thread.IsBackground = true;
            // The text is read here on the UI thread and passed in, so the worker never touches
            // the text box. IsBackground lets the process exit without waiting for the worker.
            thread.Start(textBox权限值.Text);
        }

        /// <summary>
        /// 循环线程用
        /// </summary>
        /// <param name="obj">权限值（界面线程上读出的文本框内容）</param>
        private void ModifyPermissionsThread(object obj)
        {
            // Collects one line per failed item ("path：message" plus CRLF) and any error from
            // creating or connecting the client. An empty string means success.
            string 错误 = "";
            try
            {
                //遍历设置权限参数
                FtpClient ftp = new FtpClient(this.ftp.Host, this.ftp.Port, this.ftp.Credentials);

                ftp.Connect();
                if (ftp.IsConnected == false)
                {
                    modifying = false;
                    return;
                }


                foreach (var item in filesinfo) {
                    try
                    {
                        // Parsing happens inside the per-item try, so bad text fails each item
                        // separately; for example, two items and the text "7a5" give two lines.
                        ftp.SetFilePermissions(item.FullName, Convert.ToInt32((string)obj));
                    } catch (Exception ex) { 错误 += item.FullName + "：" + ex.Message + "\r\n"; }
                }
            }
            catch (Exception ex)
            {
                错误 += ex.Message;
            }

            //执行完毕清除运行标志
            modifying = false;

            //有失败时提示并留在窗体上；窗体已关闭时不再显示
            try
            {
                // Both outcomes run on the UI thread through Invoke. Errors show a message and
                // keep the form open for another try, while no errors closes it with Yes. If the
                // form is already disposed, Invoke throws and the catch drops the outcome.
                if (错误 != "")
                    this.Invoke((MethodInvoker)delegate { MessageBox.Show(this, "修改权限失败：\r\n" + 错误); });
                else
                    this.Invoke((MethodInvoker)CloseAfterModify);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 关闭消息窗体
        /// </summary>
        void CloseAfterModify()
        {
            // Yes is set before Close so that Form_SetDialogResult passes it on.
            mbdialogresult = System.Windows.Forms.DialogResult.Yes;
            Close();

        }

        private void checkBox所有者读取_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateOwnerDigit();
        }

        private void checkBox所有者写入_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateOwnerDigit();
        }

        private void checkBox所有者执行_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateOwnerDigit();
        }

        /// <summary>
        /// 计算所有者权限位
        /// </summary>
        public void UpdateOwnerDigit()
        {
            // Sums read=4, write=2 and execute=1 into one digit, so read plus execute gives 5. The
            // other two digits come from cached fields, for example "5"+"7"+"7" = "577", so a
            // value typed by hand is replaced on the next click.
            int value = 0;
            if (checkBox所有者读取.Checked)
                value += 4;
            if (checkBox所有者写入.Checked)
                value += 2;
            if (checkBox所有者执行.Checked)
                value++;
            OperateOwnerValues = value.ToString();
            textBox权限值.Text = OperateOwnerValues + OperateGroupValues + OperateOtherValues;
        }

        private void checkBox组读取_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateGroupDigit();
        }

        private void checkBox组写入_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateGroupDigit();
        }

        private void checkBox组执行_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateGroupDigit();
        }

        /// <summary>
        /// 计算组权限位
        /// </summary>
        public void UpdateGroupDigit()
        {
            // Same 4/2/1 sum as the owner digit, written to the middle position.
            int value = 0;
            if (checkBox组读取.Checked)
                value += 4;
            if (checkBox组写入.Checked)
                value += 2;
            if (checkBox组执行.Checked)
                value++;
            OperateGroupValues = value.ToString();
            textBox权限值.Text = OperateOwnerValues + OperateGroupValues + OperateOtherValues;
        }

        private void checkBox其他读取_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateOtherDigit();
        }

        private void checkBox其他写入_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateOtherDigit();
        }

        private void checkBox其他执行_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateOtherDigit();
        }

        /// <summary>
        /// 计算其他用户权限位
        /// </summary>
        public void UpdateOtherDigit()
        {
            // Same sum for the last digit. Unchecking all three boxes gives "0", as in "770".
            int value = 0;
            if (checkBox其他读取.Checked)
                value += 4;
            if (checkBox其他写入.Checked)
                value += 2;
            if (checkBox其他执行.Checked)
                value++;
            OperateOtherValues = value.ToString();
            textBox权限值.Text = OperateOwnerValues + OperateGroupValues + OperateOtherValues;
        }

        internal static string GetText(int id)
        {
            return ResourceStrings.StringLookup.GetString(id);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with all nine permission boxes checked, matching the cached "7"
        /// digits, and with the synchronous modify button hidden. Form_SetDialogResult is attached
        /// to FormClosing here, ahead of the constructor's handler. ShowMin and ShowMax are set
        /// true here and turned off again by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button关闭 = new System.Windows.Forms.Button();
            this.label标题 = new System.Windows.Forms.Label();
            this.panel按钮 = new System.Windows.Forms.Panel();
            this.button修改 = new System.Windows.Forms.Button();
            this.button同步修改 = new System.Windows.Forms.Button();
            this.tabControl属性 = new System.Windows.Forms.TabControl();
            this.tabPage常规 = new System.Windows.Forms.TabPage();
            this.textBox权限值 = new System.Windows.Forms.TextBox();
            this.label权限值 = new System.Windows.Forms.Label();
            this.checkBox其他执行 = new System.Windows.Forms.CheckBox();
            this.checkBox其他写入 = new System.Windows.Forms.CheckBox();
            this.checkBox其他读取 = new System.Windows.Forms.CheckBox();
            this.label其他用户 = new System.Windows.Forms.Label();
            this.checkBox组执行 = new System.Windows.Forms.CheckBox();
            this.checkBox组写入 = new System.Windows.Forms.CheckBox();
            this.checkBox组读取 = new System.Windows.Forms.CheckBox();
            this.label组 = new System.Windows.Forms.Label();
            this.checkBox所有者执行 = new System.Windows.Forms.CheckBox();
            this.checkBox所有者写入 = new System.Windows.Forms.CheckBox();
            this.checkBox所有者读取 = new System.Windows.Forms.CheckBox();
            this.Label控件数据已修改 = new System.Windows.Forms.Label();
            this.Label控件下次访问 = new System.Windows.Forms.Label();
            this.Label控件创建时间 = new System.Windows.Forms.Label();
            this.Label控件剩余空间 = new System.Windows.Forms.Label();
            this.Label控件大小 = new System.Windows.Forms.Label();
            this.Label控件最近访问 = new System.Windows.Forms.Label();
            this.label控件类型 = new System.Windows.Forms.Label();
            this.label控件显示大小 = new System.Windows.Forms.Label();
            this.label修改时间标题 = new System.Windows.Forms.Label();
            this.label控件的文件类型 = new System.Windows.Forms.Label();
            this.label所有者 = new System.Windows.Forms.Label();
            this.label访问时间标题 = new System.Windows.Forms.Label();
            this.label创建时间标题 = new System.Windows.Forms.Label();
            this.label控件大小标题 = new System.Windows.Forms.Label();
            this.label位置标题 = new System.Windows.Forms.Label();
            this.label显示大小标题 = new System.Windows.Forms.Label();
            this.label类型标题 = new System.Windows.Forms.Label();
            this.pictureBox分隔线4 = new System.Windows.Forms.PictureBox();
            this.pictureBox分隔线3 = new System.Windows.Forms.PictureBox();
            this.pictureBox分隔线2 = new System.Windows.Forms.PictureBox();
            this.pictureBox分隔线1 = new System.Windows.Forms.PictureBox();
            this.textBox控件文件名 = new System.Windows.Forms.TextBox();
            this.pictureBox控件图标 = new System.Windows.Forms.PictureBox();
            this.tabPage其他 = new System.Windows.Forms.TabPage();
            this.panel按钮.SuspendLayout();
            this.tabControl属性.SuspendLayout();
            this.tabPage常规.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox分隔线4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox分隔线3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox分隔线2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox分隔线1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox控件图标)).BeginInit();
            this.SuspendLayout();
            // 
            // button关闭
            // 
            this.button关闭.Location = new System.Drawing.Point(212, 3);
            this.button关闭.Name = GetText(6886);
            this.button关闭.Size = new System.Drawing.Size(73, 22);
            this.button关闭.TabIndex = 27;
            this.button关闭.Text = GetText(1672);
            this.button关闭.UseVisualStyleBackColor = true;
            this.button关闭.Click += new System.EventHandler(this.Button强制确定_Click);
            // 
            // label标题
            // 
            this.label标题.AutoSize = true;
            this.label标题.BackColor = System.Drawing.Color.Transparent;
            this.label标题.Font = new System.Drawing.Font(GetText(1632), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label标题.ForeColor = System.Drawing.Color.White;
            this.label标题.Location = new System.Drawing.Point(10, 3);
            this.label标题.Name = GetText(1758);
            this.label标题.Size = new System.Drawing.Size(74, 22);
            this.label标题.TabIndex = 28;
            this.label标题.Text = GetText(6580);
            // 
            // panel按钮
            // 
            this.panel按钮.Controls.Add(this.button修改);
            this.panel按钮.Controls.Add(this.button同步修改);
            this.panel按钮.Controls.Add(this.button关闭);
            this.panel按钮.Location = new System.Drawing.Point(2, 468);
            this.panel按钮.Name = GetText(6498);
            this.panel按钮.Size = new System.Drawing.Size(371, 28);
            this.panel按钮.TabIndex = 31;
            // 
            // button修改
            // 
            this.button修改.Location = new System.Drawing.Point(293, 3);
            this.button修改.Name = GetText(6916);
            this.button修改.Size = new System.Drawing.Size(73, 22);
            this.button修改.TabIndex = 27;
            this.button修改.Text = GetText(6944);
            this.button修改.UseVisualStyleBackColor = true;
            this.button修改.Click += new System.EventHandler(this.Button修改_Click);
            // 
            // button同步修改
            // 
            this.button同步修改.Location = new System.Drawing.Point(131, 3);
            this.button同步修改.Name = GetText(6956);
            this.button同步修改.Size = new System.Drawing.Size(73, 22);
            this.button同步修改.TabIndex = 27;
            this.button同步修改.Text = GetText(1664);
            this.button同步修改.UseVisualStyleBackColor = true;
            this.button同步修改.Visible = false;
            this.button同步修改.Click += new System.EventHandler(this.Button同步修改_Click);
            // 
            // tabControl属性
            // 
            this.tabControl属性.Controls.Add(this.tabPage常规);
            this.tabControl属性.Controls.Add(this.tabPage其他);
            this.tabControl属性.Location = new System.Drawing.Point(6, 29);
            this.tabControl属性.Name = GetText(6978);
            this.tabControl属性.SelectedIndex = 0;
            this.tabControl属性.Size = new System.Drawing.Size(364, 436);
            this.tabControl属性.TabIndex = 32;
            // 
            // tabPage常规
            // 
            this.tabPage常规.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
            this.tabPage常规.Controls.Add(this.textBox权限值);
            this.tabPage常规.Controls.Add(this.label权限值);
            this.tabPage常规.Controls.Add(this.checkBox其他执行);
            this.tabPage常规.Controls.Add(this.checkBox其他写入);
            this.tabPage常规.Controls.Add(this.checkBox其他读取);
            this.tabPage常规.Controls.Add(this.label其他用户);
            this.tabPage常规.Controls.Add(this.checkBox组执行);
            this.tabPage常规.Controls.Add(this.checkBox组写入);
            this.tabPage常规.Controls.Add(this.checkBox组读取);
            this.tabPage常规.Controls.Add(this.label组);
            this.tabPage常规.Controls.Add(this.checkBox所有者执行);
            this.tabPage常规.Controls.Add(this.checkBox所有者写入);
            this.tabPage常规.Controls.Add(this.checkBox所有者读取);
            this.tabPage常规.Controls.Add(this.Label控件数据已修改);
            this.tabPage常规.Controls.Add(this.Label控件下次访问);
            this.tabPage常规.Controls.Add(this.Label控件创建时间);
            this.tabPage常规.Controls.Add(this.Label控件剩余空间);
            this.tabPage常规.Controls.Add(this.Label控件大小);
            this.tabPage常规.Controls.Add(this.Label控件最近访问);
            this.tabPage常规.Controls.Add(this.label控件类型);
            this.tabPage常规.Controls.Add(this.label控件显示大小);
            this.tabPage常规.Controls.Add(this.label修改时间标题);
            this.tabPage常规.Controls.Add(this.label控件的文件类型);
            this.tabPage常规.Controls.Add(this.label所有者);
            this.tabPage常规.Controls.Add(this.label访问时间标题);
            this.tabPage常规.Controls.Add(this.label创建时间标题);
            this.tabPage常规.Controls.Add(this.label控件大小标题);
            this.tabPage常规.Controls.Add(this.label位置标题);
            this.tabPage常规.Controls.Add(this.label显示大小标题);
            this.tabPage常规.Controls.Add(this.label类型标题);
            this.tabPage常规.Controls.Add(this.pictureBox分隔线4);
            this.tabPage常规.Controls.Add(this.pictureBox分隔线3);
            this.tabPage常规.Controls.Add(this.pictureBox分隔线2);
            this.tabPage常规.Controls.Add(this.pictureBox分隔线1);
            this.tabPage常规.Controls.Add(this.textBox控件文件名);
            this.tabPage常规.Controls.Add(this.pictureBox控件图标);
            this.tabPage常规.ForeColor = System.Drawing.Color.White;
            this.tabPage常规.Location = new System.Drawing.Point(4, 22);
            this.tabPage常规.Name = GetText(7004);
            this.tabPage常规.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage常规.Size = new System.Drawing.Size(356, 410);
            this.tabPage常规.TabIndex = 0;
            this.tabPage常规.Text = GetText(7024);
            // 
            // textBox权限值
            // 
            this.textBox权限值.Location = new System.Drawing.Point(93, 383);
            this.textBox权限值.Name = GetText(7032);
            this.textBox权限值.Size = new System.Drawing.Size(73, 21);
            this.textBox权限值.TabIndex = 16;
            this.textBox权限值.Text = GetText(7052);
            // 
            // label权限值
            // 
            this.label权限值.AutoSize = true;
            this.label权限值.Location = new System.Drawing.Point(26, 386);
            this.label权限值.Name = GetText(7062);
            this.label权限值.Size = new System.Drawing.Size(53, 12);
            this.label权限值.TabIndex = 15;
            this.label权限值.Text = GetText(7078);
            // 
            // checkBox其他执行
            // 
            this.checkBox其他执行.AutoSize = true;
            this.checkBox其他执行.Checked = true;
            this.checkBox其他执行.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox其他执行.Location = new System.Drawing.Point(250, 363);
            this.checkBox其他执行.Name = GetText(7090);
            this.checkBox其他执行.Size = new System.Drawing.Size(66, 16);
            this.checkBox其他执行.TabIndex = 14;
            this.checkBox其他执行.Text = GetText(7116);
            this.checkBox其他执行.UseVisualStyleBackColor = true;
            this.checkBox其他执行.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBox其他执行_MouseUp);
            // 
            // checkBox其他写入
            // 
            this.checkBox其他写入.AutoSize = true;
            this.checkBox其他写入.Checked = true;
            this.checkBox其他写入.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox其他写入.Location = new System.Drawing.Point(181, 363);
            this.checkBox其他写入.Name = GetText(7130);
            this.checkBox其他写入.Size = new System.Drawing.Size(66, 16);
            this.checkBox其他写入.TabIndex = 12;
            this.checkBox其他写入.Text = GetText(7162);
            this.checkBox其他写入.UseVisualStyleBackColor = true;
            this.checkBox其他写入.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBox其他写入_MouseUp);
            // 
            // checkBox其他读取
            // 
            this.checkBox其他读取.AutoSize = true;
            this.checkBox其他读取.Checked = true;
            this.checkBox其他读取.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox其他读取.Location = new System.Drawing.Point(99, 363);
            this.checkBox其他读取.Name = GetText(7176);
            this.checkBox其他读取.Size = new System.Drawing.Size(66, 16);
            this.checkBox其他读取.TabIndex = 13;
            this.checkBox其他读取.Text = GetText(7216);
            this.checkBox其他读取.UseVisualStyleBackColor = true;
            this.checkBox其他读取.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBox其他读取_MouseUp);
            // 
            // label其他用户
            // 
            this.label其他用户.AutoSize = true;
            this.label其他用户.Location = new System.Drawing.Point(26, 364);
            this.label其他用户.Name = GetText(7230);
            this.label其他用户.Size = new System.Drawing.Size(65, 12);
            this.label其他用户.TabIndex = 11;
            this.label其他用户.Text = GetText(7246);
            // 
            // checkBox组执行
            // 
            this.checkBox组执行.AutoSize = true;
            this.checkBox组执行.Checked = true;
            this.checkBox组执行.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox组执行.Location = new System.Drawing.Point(251, 339);
            this.checkBox组执行.Name = GetText(7260);
            this.checkBox组执行.Size = new System.Drawing.Size(66, 16);
            this.checkBox组执行.TabIndex = 10;
            this.checkBox组执行.Text = GetText(7116);
            this.checkBox组执行.UseVisualStyleBackColor = true;
            this.checkBox组执行.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBox组执行_MouseUp);
            // 
            // checkBox组写入
            // 
            this.checkBox组写入.AutoSize = true;
            this.checkBox组写入.Checked = true;
            this.checkBox组写入.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox组写入.Location = new System.Drawing.Point(182, 339);
            this.checkBox组写入.Name = GetText(7286);
            this.checkBox组写入.Size = new System.Drawing.Size(66, 16);
            this.checkBox组写入.TabIndex = 8;
            this.checkBox组写入.Text = GetText(7162);
            this.checkBox组写入.UseVisualStyleBackColor = true;
            this.checkBox组写入.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBox组写入_MouseUp);
            // 
            // checkBox组读取
            // 
            this.checkBox组读取.AutoSize = true;
            this.checkBox组读取.Checked = true;
            this.checkBox组读取.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox组读取.Location = new System.Drawing.Point(100, 339);
            this.checkBox组读取.Name = GetText(7318);
            this.checkBox组读取.Size = new System.Drawing.Size(66, 16);
            this.checkBox组读取.TabIndex = 9;
            this.checkBox组读取.Text = GetText(7216);
            this.checkBox组读取.UseVisualStyleBackColor = true;
            this.checkBox组读取.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBox组读取_MouseUp);
            // 
            // label组
            // 
            this.label组.AutoSize = true;
            this.label组.Location = new System.Drawing.Point(27, 340);
            this.label组.Name = GetText(6062);
            this.label组.Size = new System.Drawing.Size(53, 12);
            this.label组.TabIndex = 7;
            this.label组.Text = GetText(7358);
            // 
            // checkBox所有者执行
            // 
            this.checkBox所有者执行.AutoSize = true;
            this.checkBox所有者执行.Checked = true;
            this.checkBox所有者执行.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox所有者执行.Location = new System.Drawing.Point(251, 318);
            this.checkBox所有者执行.Name = GetText(7370);
            this.checkBox所有者执行.Size = new System.Drawing.Size(66, 16);
            this.checkBox所有者执行.TabIndex = 6;
            this.checkBox所有者执行.Text = GetText(7116);
            this.checkBox所有者执行.UseVisualStyleBackColor = true;
            this.checkBox所有者执行.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBox所有者执行_MouseUp);
            // 
            // checkBox所有者写入
            // 
            this.checkBox所有者写入.AutoSize = true;
            this.checkBox所有者写入.Checked = true;
            this.checkBox所有者写入.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox所有者写入.Location = new System.Drawing.Point(182, 318);
            this.checkBox所有者写入.Name = GetText(7394);
            this.checkBox所有者写入.Size = new System.Drawing.Size(66, 16);
            this.checkBox所有者写入.TabIndex = 5;
            this.checkBox所有者写入.Text = GetText(7162);
            this.checkBox所有者写入.UseVisualStyleBackColor = true;
            this.checkBox所有者写入.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBox所有者写入_MouseUp);
            // 
            // checkBox所有者读取
            // 
            this.checkBox所有者读取.AutoSize = true;
            this.checkBox所有者读取.Checked = true;
            this.checkBox所有者读取.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox所有者读取.Location = new System.Drawing.Point(100, 318);
            this.checkBox所有者读取.Name = GetText(7424);
            this.checkBox所有者读取.Size = new System.Drawing.Size(66, 16);
            this.checkBox所有者读取.TabIndex = 5;
            this.checkBox所有者读取.Text = GetText(7216);
            this.checkBox所有者读取.UseVisualStyleBackColor = true;
            this.checkBox所有者读取.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBox所有者读取_MouseUp);
            // 
            // Label控件数据已修改
            // 
            this.Label控件数据已修改.AutoSize = true;
            this.Label控件数据已修改.Location = new System.Drawing.Point(69, 280);
            this.Label控件数据已修改.Name = GetText(7462);
            this.Label控件数据已修改.Size = new System.Drawing.Size(0, 12);
            this.Label控件数据已修改.TabIndex = 4;
            // 
            // Label控件下次访问
            // 
            this.Label控件下次访问.AutoSize = true;
            this.Label控件下次访问.Location = new System.Drawing.Point(69, 255);
            this.Label控件下次访问.Name = GetText(7494);
            this.Label控件下次访问.Size = new System.Drawing.Size(0, 12);
            this.Label控件下次访问.TabIndex = 4;
            // 
            // Label控件创建时间
            // 
            this.Label控件创建时间.AutoSize = true;
            this.Label控件创建时间.Location = new System.Drawing.Point(69, 230);
            this.Label控件创建时间.Name = GetText(7530);
            this.Label控件创建时间.Size = new System.Drawing.Size(0, 12);
            this.Label控件创建时间.TabIndex = 4;
            // 
            // Label控件剩余空间
            // 
            this.Label控件剩余空间.AutoSize = true;
            this.Label控件剩余空间.Location = new System.Drawing.Point(69, 191);
            this.Label控件剩余空间.Name = GetText(7564);
            this.Label控件剩余空间.Size = new System.Drawing.Size(0, 12);
            this.Label控件剩余空间.TabIndex = 4;
            // 
            // Label控件大小
            // 
            this.Label控件大小.AutoSize = true;
            this.Label控件大小.Location = new System.Drawing.Point(69, 166);
            this.Label控件大小.Name = GetText(7592);
            this.Label控件大小.Size = new System.Drawing.Size(0, 12);
            this.Label控件大小.TabIndex = 4;
            // 
            // Label控件最近访问
            // 
            this.Label控件最近访问.AutoSize = true;
            this.Label控件最近访问.Location = new System.Drawing.Point(69, 141);
            this.Label控件最近访问.Name = GetText(7616);
            this.Label控件最近访问.Size = new System.Drawing.Size(0, 12);
            this.Label控件最近访问.TabIndex = 4;
            // 
            // label控件类型
            // 
            this.label控件类型.AutoSize = true;
            this.label控件类型.Location = new System.Drawing.Point(69, 77);
            this.label控件类型.Name = GetText(7646);
            this.label控件类型.Size = new System.Drawing.Size(0, 12);
            this.label控件类型.TabIndex = 4;
            // 
            // label控件显示大小
            // 
            this.label控件显示大小.AutoSize = true;
            this.label控件显示大小.Location = new System.Drawing.Point(69, 102);
            this.label控件显示大小.Name = GetText(7670);
            this.label控件显示大小.Size = new System.Drawing.Size(0, 12);
            this.label控件显示大小.TabIndex = 3;
            // 
            // label修改时间标题
            // 
            this.label修改时间标题.AutoSize = true;
            this.label修改时间标题.Location = new System.Drawing.Point(9, 280);
            this.label修改时间标题.Name = GetText(7702);
            this.label修改时间标题.Size = new System.Drawing.Size(65, 12);
            this.label修改时间标题.TabIndex = 3;
            this.label修改时间标题.Text = GetText(7720);
            // 
            // label控件的文件类型
            // 
            this.label控件的文件类型.AutoSize = true;
            this.label控件的文件类型.Location = new System.Drawing.Point(9, 191);
            this.label控件的文件类型.Name = GetText(7734);
            this.label控件的文件类型.Size = new System.Drawing.Size(65, 12);
            this.label控件的文件类型.TabIndex = 3;
            this.label控件的文件类型.Text = GetText(7770);
            // 
            // label所有者
            // 
            this.label所有者.AutoSize = true;
            this.label所有者.Location = new System.Drawing.Point(27, 319);
            this.label所有者.Name = GetText(7784);
            this.label所有者.Size = new System.Drawing.Size(77, 12);
            this.label所有者.TabIndex = 3;
            this.label所有者.Text = GetText(7802);
            // 
            // label访问时间标题
            // 
            this.label访问时间标题.AutoSize = true;
            this.label访问时间标题.Location = new System.Drawing.Point(9, 255);
            this.label访问时间标题.Name = GetText(7818);
            this.label访问时间标题.Size = new System.Drawing.Size(65, 12);
            this.label访问时间标题.TabIndex = 3;
            this.label访问时间标题.Text = GetText(7834);
            // 
            // label创建时间标题
            // 
            this.label创建时间标题.AutoSize = true;
            this.label创建时间标题.Location = new System.Drawing.Point(9, 230);
            this.label创建时间标题.Name = GetText(7848);
            this.label创建时间标题.Size = new System.Drawing.Size(65, 12);
            this.label创建时间标题.TabIndex = 3;
            this.label创建时间标题.Text = GetText(7864);
            // 
            // label控件大小标题
            // 
            this.label控件大小标题.AutoSize = true;
            this.label控件大小标题.Location = new System.Drawing.Point(27, 166);
            this.label控件大小标题.Name = GetText(7878);
            this.label控件大小标题.Size = new System.Drawing.Size(41, 12);
            this.label控件大小标题.TabIndex = 3;
            this.label控件大小标题.Text = GetText(7912);
            // 
            // label位置标题
            // 
            this.label位置标题.AutoSize = true;
            this.label位置标题.Location = new System.Drawing.Point(27, 141);
            this.label位置标题.Name = GetText(7922);
            this.label位置标题.Size = new System.Drawing.Size(41, 12);
            this.label位置标题.TabIndex = 3;
            this.label位置标题.Text = GetText(7938);
            // 
            // label显示大小标题
            // 
            this.label显示大小标题.AutoSize = true;
            this.label显示大小标题.Location = new System.Drawing.Point(9, 102);
            this.label显示大小标题.Name = GetText(7948);
            this.label显示大小标题.Size = new System.Drawing.Size(65, 12);
            this.label显示大小标题.TabIndex = 3;
            this.label显示大小标题.Text = GetText(7964);
            this.label显示大小标题.Visible = false;
            // 
            // label类型标题
            // 
            this.label类型标题.AutoSize = true;
            this.label类型标题.Location = new System.Drawing.Point(9, 77);
            this.label类型标题.Name = GetText(5086);
            this.label类型标题.Size = new System.Drawing.Size(65, 12);
            this.label类型标题.TabIndex = 3;
            this.label类型标题.Text = GetText(7978);
            // 
            // pictureBox分隔线4
            // 
            this.pictureBox分隔线4.BackColor = System.Drawing.Color.Silver;
            this.pictureBox分隔线4.Location = new System.Drawing.Point(9, 305);
            this.pictureBox分隔线4.Name = GetText(7992);
            this.pictureBox分隔线4.Size = new System.Drawing.Size(340, 1);
            this.pictureBox分隔线4.TabIndex = 2;
            this.pictureBox分隔线4.TabStop = false;
            // 
            // pictureBox分隔线3
            // 
            this.pictureBox分隔线3.BackColor = System.Drawing.Color.Silver;
            this.pictureBox分隔线3.Location = new System.Drawing.Point(9, 216);
            this.pictureBox分隔线3.Name = GetText(8018);
            this.pictureBox分隔线3.Size = new System.Drawing.Size(340, 1);
            this.pictureBox分隔线3.TabIndex = 2;
            this.pictureBox分隔线3.TabStop = false;
            // 
            // pictureBox分隔线2
            // 
            this.pictureBox分隔线2.BackColor = System.Drawing.Color.Silver;
            this.pictureBox分隔线2.Location = new System.Drawing.Point(9, 127);
            this.pictureBox分隔线2.Name = GetText(8044);
            this.pictureBox分隔线2.Size = new System.Drawing.Size(340, 1);
            this.pictureBox分隔线2.TabIndex = 2;
            this.pictureBox分隔线2.TabStop = false;
            // 
            // pictureBox分隔线1
            // 
            this.pictureBox分隔线1.BackColor = System.Drawing.Color.Silver;
            this.pictureBox分隔线1.Location = new System.Drawing.Point(9, 63);
            this.pictureBox分隔线1.Name = GetText(8070);
            this.pictureBox分隔线1.Size = new System.Drawing.Size(340, 1);
            this.pictureBox分隔线1.TabIndex = 2;
            this.pictureBox分隔线1.TabStop = false;
            // 
            // textBox控件文件名
            // 
            this.textBox控件文件名.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
            this.textBox控件文件名.ForeColor = System.Drawing.Color.White;
            this.textBox控件文件名.Location = new System.Drawing.Point(70, 20);
            this.textBox控件文件名.Name = GetText(8096);
            this.textBox控件文件名.Size = new System.Drawing.Size(279, 21);
            this.textBox控件文件名.TabIndex = 1;
            // 
            // pictureBox控件图标
            // 
            this.pictureBox控件图标.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox控件图标.Location = new System.Drawing.Point(9, 6);
            this.pictureBox控件图标.Name = GetText(8124);
            this.pictureBox控件图标.Size = new System.Drawing.Size(48, 48);
            this.pictureBox控件图标.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox控件图标.TabIndex = 0;
            this.pictureBox控件图标.TabStop = false;
            // 
            // tabPage其他
            // 
            this.tabPage其他.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
            this.tabPage其他.ForeColor = System.Drawing.Color.White;
            this.tabPage其他.Location = new System.Drawing.Point(4, 22);
            this.tabPage其他.Name = GetText(8158);
            this.tabPage其他.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage其他.Size = new System.Drawing.Size(356, 410);
            this.tabPage其他.TabIndex = 1;
            this.tabPage其他.Text = GetText(8178);
            // 
            // Form_Perpety
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 500);
            this.Controls.Add(this.tabControl属性);
            this.Controls.Add(this.panel按钮);
            this.Name = GetText(8186);
            this.ShowBorderLine = true;
            this.ShowMax = true;
            this.ShowMiddleLine = true;
            this.ShowMin = true;
            this.ShowTitle = true;
            this.Text = GetText(8214);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_SetDialogResult);
            this.Controls.SetChildIndex(this.panel按钮, 0);
            this.Controls.SetChildIndex(this.tabControl属性, 0);
            this.panel按钮.ResumeLayout(false);
            this.tabControl属性.ResumeLayout(false);
            this.tabPage常规.ResumeLayout(false);
            this.tabPage常规.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox分隔线4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox分隔线3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox分隔线2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox分隔线1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox控件图标)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
