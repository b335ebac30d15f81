/*
 * Shows a dialog with a local disk explorer and an FTP explorer side by side. The caller sets the
 * server credentials before showing it, and the Load handler uses them to connect the FTP
 * explorer. When the form closes, each explorer's current folder is copied into public fields, so
 * the caller can read both paths after the dialog ends.
 */
using System;
using System.Windows.Forms;
using zenmeVan.solvonix;
using System.Drawing;
using System.ComponentModel;
using FtpConfigSync;

namespace zenmeVan.Planning_tasks
{
    public class ftp_Link_settings : zenmeVan.FWinc
    {
        //FTP服务器访问凭据
        public string _Server = "";
        /// <summary>
        /// The Load handler reads these to connect, so they must be set before the form is shown.
        /// </summary>
        public string _HostUser = "";
        public string _HostPassword = "";
        //FTP 远程资源文件夹
        public string ftpPath = "";//在FTP资源浏览器中被点击的文件夹地址
        /// <summary>
        /// Both path fields are filled only in the FormClosed handler and stay empty until then.
        /// </summary>
        public string LocaPath = "";//在本地磁盘资源浏览器中被点击的文件夹地址
        public ftp_Link_settings()
        {
            InitializeComponent();
            // This runs after InitializeComponent because the explorers do not exist until it
            // creates them.
            localExplorer.c_缩减右键功能 = true;
            ftpExplorer.c_缩减右键功能 = true;
        }
        private void Form_Link_settings_Load(object sender, EventArgs e)
        {
            //设置界面显示比例
            if (FtpSettingsManager.GetScreenScale() > 1)
            {
                // Shrinks the button font as screen scaling rises, e.g. a scale of 1.5 gives 12 /
                // 1.5 = 8 points.
                closeButton.A_Fonta = new Font(ResourceStrings.StringLookup.GetString(1644), (float)(12.0 / FtpSettingsManager.GetScreenScale()), FontStyle.Regular);
            }
            //连接FTP
            ftpExplorer.connect(_Server, _HostUser, _HostPassword);
            // Splits the form evenly at runtime, e.g. a width of 800 gives 400, replacing the
            // designer's 393.
            splitContainer1.SplitterDistance = Convert.ToInt32(this.Width / 2);
        }
        private void FrmLinkSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            //提取FTP浏览器界面当前文件夹路径
            ftpPath = ftpExplorer.CurPath;
            //提取本地磁盘浏览器界面当前文件夹路径
            LocaPath = localExplorer.CurPath;
            //把FTP浏览器界面改成关闭状态
            ftpExplorer.c_是否在打开状态 = false;
        }
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which records both explorer paths.
            this.Close();
        }
        private void ucLocal_Load(object sender, EventArgs e)
        {
        }
        private void ucFtp_Load(object sender, EventArgs e)
        {
        }
        private void ucFtp_Click(object sender, EventArgs e)
        {
        }
        private void FtpLF_左侧_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void FtpLF_右侧_MouseDown(object sender, MouseEventArgs e)
        {
        }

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
            Form_Link_settings = new System.Windows.Forms.Panel();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            localExplorer = new zenmeVan.UcLocal();
            ftpExplorer = new zenmeVan.UcFTP();
            panel_标题 = new System.Windows.Forms.Panel();
            closeButton = new zenmeVan.solvonix._c_textbutton();
            Form_Link_settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panel_标题.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            Form_Link_settings.Controls.Add(splitContainer1);
            Form_Link_settings.Controls.Add(panel_标题);
            Form_Link_settings.Dock = System.Windows.Forms.DockStyle.Fill;
            Form_Link_settings.Location = new System.Drawing.Point(0, 34);
            Form_Link_settings.Name = "panel1";
            Form_Link_settings.Size = new System.Drawing.Size(800, 402);
            Form_Link_settings.TabIndex = 27;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(localExplorer);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(ftpExplorer);
            splitContainer1.Size = new System.Drawing.Size(800, 353);
            splitContainer1.SplitterDistance = 393;
            splitContainer1.TabIndex = 1;
            // 
            // UcLocal
            // 
            localExplorer.AutoSize = true;
            localExplorer.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
            localExplorer.ConnectedState = false;
            localExplorer.CurPath = ResourceStrings.StringLookup.GetString(8246);
            localExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            localExplorer.ListViewBackColor = System.Drawing.Color.White;
            localExplorer.Location = new System.Drawing.Point(0, 0);
            localExplorer.Name = ResourceStrings.StringLookup.GetString(23094);
            localExplorer.Size = new System.Drawing.Size(393, 353);
            localExplorer.TabIndex = 0;
            localExplorer.Title = ResourceStrings.StringLookup.GetString(9256);
            localExplorer.TitleToolTip = "";
            localExplorer.uRightButtonMenu = true;
            localExplorer.uShowState = false;
            localExplorer.Load += new EventHandler(this.ucLocal_Load);
            localExplorer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FtpLF_左侧_MouseDown);
            // 
            // UcFTP
            // 
            ftpExplorer.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
            ftpExplorer.ConnectedState = false;
            ftpExplorer.CurPath = "";
            ftpExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            ftpExplorer.ListViewBackColor = System.Drawing.Color.White;
            ftpExplorer.Location = new System.Drawing.Point(0, 0);
            ftpExplorer.Name = ResourceStrings.StringLookup.GetString(23114);
            ftpExplorer.Size = new System.Drawing.Size(403, 353);
            ftpExplorer.TabIndex = 0;
            ftpExplorer.Title = ResourceStrings.StringLookup.GetString(13072);
            ftpExplorer.TitleToolTip = "";
            ftpExplorer.uRightButtonMenu = true;
            ftpExplorer.uShowState = true;
            ftpExplorer.Load += new EventHandler(this.ucFtp_Load);
            ftpExplorer.Click += new EventHandler(this.ucFtp_Click);
            ftpExplorer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FtpLF_右侧_MouseDown);
            // 
            // panel_标题
            // 
            panel_标题.BackColor = Color.FromArgb(83, 192, 109);
            panel_标题.Controls.Add(this.closeButton);
            panel_标题.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel_标题.Location = new System.Drawing.Point(0, 353);
            panel_标题.Name = "panel_标题";
            panel_标题.Size = new System.Drawing.Size(800, 49);
            panel_标题.TabIndex = 0;
            // 
            // closeButton
            // 
            closeButton.A_circular = false;
            closeButton.A_Colora = System.Drawing.Color.FromArgb(255, 255, 255);
            closeButton.A_Fonta = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            closeButton.BorderPadding = new[] { ResourceStrings.StringLookup.GetString(10716), ResourceStrings.StringLookup.GetString(10716) };
            closeButton.A_pictureBox2Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            closeButton.A_pictureBox2bool = false;
            closeButton.A_pictureBox2Dock = System.Windows.Forms.DockStyle.None;
            closeButton.A_pictureBox2img = null;
            closeButton.A_pictureBox2Location = new System.Drawing.Point(137, 5);
            closeButton.A_pictureBox2Size = new System.Drawing.Size(105, 98);
            closeButton.A_pictureBox2SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            closeButton.A_text = ResourceStrings.StringLookup.GetString(1664);
            closeButton.BackColor = Color.FromArgb(0, 125, 0);
            closeButton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            closeButton.Location = new System.Drawing.Point(724, 18);
            closeButton.Name = ResourceStrings.StringLookup.GetString(10784);
            closeButton.Size = new System.Drawing.Size(43, 21);
            closeButton.TabIndex = 0;
            closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // LFTLinkSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 436);
            this.Controls.Add(this.Form_Link_settings);
            this.Name = "文件夹显示内容列表";
            ShowBorderColor = Color.FromArgb(0, 110, 0);
            ShowBorderLine = true;
            ShowMax = true;
            ShowMiddleLine = true;
            ShowMin = true;
            ShowTitle = true;
            this.Text = "配置FTP服务器链接";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmLinkSettings_FormClosed);
            this.Load += new System.EventHandler(this.Form_Link_settings_Load);
            this.Controls.SetChildIndex(Form_Link_settings, 0);
            Form_Link_settings.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            panel_标题.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region 附加项目-本地磁盘浏览器**
        private zenmeVan.UcLocal localExplorer;
        #endregion
        #region 附加项目-FTP浏览器**
        private zenmeVan.UcFTP ftpExplorer;
        #endregion
        private System.Windows.Forms.Panel Form_Link_settings;
        private System.Windows.Forms.Panel panel_标题;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private _c_textbutton closeButton;
        private IContainer components = null;
    }
}
