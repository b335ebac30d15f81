using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using FtpConfigSync;
using SELDABEX;
using zenmeVan.ftp;

namespace zenmeVan
{
    public partial class Form1 : Form
    {
        //第一次激活时把焦点放到搜索框
        private bool jh = true;

        //账号的项数：0 分组 1 负责人 2 备注 3 IP 4 端口 5 用户名 6 密码 7 到期时间 8 其它
        private const int c_账号项数 = 9;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            //屏幕缩放比例：各窗体按它缩小字体
            using (Graphics g = this.CreateGraphics())
            {
                FtpSettingsManager.SetScreenScale(Math.Max(1d, g.DpiX / 96d));
            }
            FtpSettingsManager.FtpHostEntries = new Dictionary<string, string[]>();
            FtpSettingsManager.FtpSiteEntries = new Dictionary<string, string[]>();
            FtpSettingsManager.ScheduledTasks = new Dictionary<string, c_计划任务>();
            FtpSettingsManager.ValueCache = new Dictionary<string, string>();
            FtpSettingsManager.FileIcons = new Dictionary<string, Icon>();
            FtpSettingsManager.ErrorMessages = new List<string>();
            FtpSettingsManager.ExcludedNames = new List<string>();
            FtpSettingsManager.FtpWindow = new FtpForm();
            FtpSettingsManager.ActiveProtocol = GetLocalizedString(16482);

            //FTP账号：每行一个，逗号分隔
            foreach (string line in SplitLines(AppGlobals.DB.GetFtpHost()))
            {
                string[] item = GetHostFields(line);
                FtpSettingsManager.FtpHostEntries[GetHostKey(item)] = item;
            }
            //站点设置：每行 key,设置...
            foreach (string line in SplitLines(AppGlobals.DB.GetFtpSetting()))
            {
                string[] item = SplitFields(line);
                FtpSettingsManager.FtpSiteEntries[item[0]] = item.Skip(1).ToArray();
            }
            //计划任务：每行一个JSON
            JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
            foreach (string line in SplitLines(AppGlobals.DB.GetFileTask()))
            {
                c_计划任务 task = javaScriptSerializer.Deserialize<c_计划任务>(line);
                FtpSettingsManager.ScheduledTasks[task.c_ip端口 + task.c_用户名 + task.c_负责人] = task;
            }
            //锁屏密码："d" + \0 + 密码
            string[] lockInfo = AppGlobals.DB.GetNodeString("ftpInfo").Split(new char[1]);
            if (lockInfo[0] == "d")
            {
                FtpSettingsManager.LockScreenPassword = lockInfo[1];
            }
            tianjiashuju();
            RefreshRegistrationState();
            ThreadPool.QueueUserWorkItem(ReportUsageStatistics);

            //计划任务的执行线程
            FtpSettingsManager.TaskRunnerEnabled = true;
            Thread thread = new Thread(new ThreadStart(new TaskScheduling.TaskWatchdog().Watch));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 未处理的异常
        /// </summary>
        public static void c_错误(string txt)
        {
            MessageBox.Show(txt, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 添加数据：把FTP账号填入列表
        /// </summary>
        public void tianjiashuju()
        {
            dataGrid.Rows.Clear();
            foreach (KeyValuePair<string, string[]> keyValuePair in FtpSettingsManager.FtpHostEntries)
            {
                string[] item = keyValuePair.Value;
                //列的顺序：备注 IP 端口 用户名 密码 负责人
                dataGrid.Rows.Add(item[2], item[3], item[4], item[5], item[6], item[1]);
            }
        }

        /// <summary>
        /// 导入：每行是逗号分隔的账号各项，已有的账号跳过，保存后刷新列表
        /// </summary>
        private void ImportRows(string[] rows)
        {
            foreach (string line in rows)
            {
                //不到密码一项的行不是账号
                if (SplitFields(line).Length < 7)
                {
                    continue;
                }
                string[] item = GetHostFields(line);
                string key = GetHostKey(item);
                if (!FtpSettingsManager.FtpHostEntries.ContainsKey(key))
                {
                    FtpSettingsManager.FtpHostEntries.Add(key, item);
                }
            }
            FtpSettingsManager.SaveFtpSettings();
            tianjiashuju();
        }

        /// <summary>
        /// 表格的行改成文本导入的格式：去掉各项两边的空白，只留账号的项数
        /// </summary>
        private void NormalizeRows(string[] rows)
        {
            for (int i = 0; i < rows.Length; i++)
            {
                string[] item = GetHostFields(rows[i]).Take(c_账号项数).Select(s => s.Trim()).ToArray();
                rows[i] = string.Join((string)GetLocalizedString(604), item);
            }
        }

        /// <summary>
        /// 关闭：保存后退出程序
        /// </summary>
        private void Form1_Closed()
        {
            FtpSettingsManager.TaskRunnerEnabled = false;
            FtpSettingsManager.SaveFtpSettings();
            Application.Exit();
        }

        private void ShowTaskWindow(Form form)
        {
            form.ShowDialog();
        }

        /// <summary>
        /// 双击一行：打开该服务器的FTP窗口
        /// </summary>
        private void dataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            FtpWindowPositioner positioner = new FtpWindowPositioner();
            positioner.RowIndex = e.RowIndex;
            positioner.Owner = this;
            this.Invoke(new VoidAction(positioner.PositionFormOverRow));
        }

        //账号的键：IP:端口:用户名
        private static string GetHostKey(string[] item)
        {
            return item[3] + ":" + item[4] + ":" + item[5];
        }

        //账号的各项，不足账号项数的补空
        private string[] GetHostFields(string line)
        {
            List<string> item = new List<string>(SplitFields(line));
            while (item.Count < c_账号项数)
            {
                item.Add("");
            }
            return item.ToArray();
        }

        private string[] SplitFields(string line)
        {
            return line.Split(new string[] { (string)GetLocalizedString(604) }, StringSplitOptions.None);
        }

        private string[] SplitLines(string text)
        {
            return text.Split(new string[] { (string)GetLocalizedString(846) }, StringSplitOptions.RemoveEmptyEntries);
        }

        private object GetLocalizedString(int id) => ResourceStrings.StringLookup.GetString(id);
        private void SetDialogTitle(FileDialog dialog, string title) => dialog.Title = title;
        private void SetRestoreDirectory(FileDialog dialog, bool b) => dialog.RestoreDirectory = b;
        private void SetInitialDirectory(FileDialog dialog, string path) => dialog.InitialDirectory = path;
        private void SetDialogFileName(FileDialog dialog, string name) => dialog.FileName = name;
        private void DisposeDialog(FileDialog dialog) => dialog.Dispose();
        private string GetStartupPath() => Application.StartupPath;
        private bool IsNotEqual(object a, object b) => (string)a != (string)b;
        private bool IsEncryptedContent(string text) => FtpSettingsManager.TryDecodeBase64(text);
        private object SplitStringWithOptions(string text, string[] separator, StringSplitOptions options) => text.Split(separator, options);
        private bool TextMatches(string text, string value) => text.Contains(value);
        private bool IsWindowMinimized() => this.WindowState == FormWindowState.Minimized;
    }
}
