using FluentFTP;
using SELDABEX;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using zenmeVan.ftp;

namespace zenmeVan
{
    public partial class UcFTP : UcExplorer
    {
        public UcFTP()
        {
            ConnectionLock = new object();
            TransferLock = new object();
            PendingLock = new object();
            ClientLock = new object();
            c_重名提示锁 = new object();
            ftpClientDi = new Dictionary<FtpClient, bool>();
            fileLista = new Dictionary<string, FileItem>();
            implementfileLista = new Dictionary<string, FileItem>();
            failfileLista = new Dictionary<string, FileItem>();
            filerdir = new Dictionary<string, string>();
            c_ftpDel = new Dictionary<string, string>();
            c_正在执行 = new List<clsPregressdgvItem>();
            c_最多实行线程 = 5;//同时传输的线程数
            c_existsMode = FtpRemoteExists.Overwrite;
            c_existsModeb = FtpLocalExists.Overwrite;
            c_缓存本地路径 = "";
            c_缓存ftp路径 = "";
            c_ftp所在位置 = "";
            key = "";
            sj = "";
            DownloadDataType = FtpDataType.Binary;
            TextEncoding = Encoding.UTF8;
            SessionSettings = new FtpSettings();
        }

        /// <summary>
        /// 下载线程已启动
        /// </summary>
        private bool IsDownloading;

        #region 连接
        /// <summary>
        /// 按服务器列表的行连接（地址、端口、用户名、密码）
        /// </summary>
        public void connecta(DataGridViewRow row)
        {
            this.row = row;
            connect(Convert.ToString(row.Cells[ResourceStrings.StringLookup.GetString(12736)].Value) + ":" + Convert.ToString(row.Cells[ResourceStrings.StringLookup.GetString(12752)].Value),
                Convert.ToString(row.Cells[ResourceStrings.StringLookup.GetString(12772)].Value), Convert.ToString(row.Cells["密码"].Value));
        }

        /// <summary>
        /// 连接FTP服务器，显示起始目录
        /// </summary>
        /// <param name="server">地址[:端口]</param>
        public void connect(string server, string user, string pass)
        {
            string[] hp = server.Split(':');
            if (hp.Length < 2 || !int.TryParse(hp[1], out Port))
                Port = 21;
            Password = pass;
            key = hp[0] + ":" + Port + ":" + user;
            _ftpClient = new FtpClient(hp[0], Port, new NetworkCredential(user, pass));
            _ftpClient.OnLogEvent += Event_ClientLog;
            c_读取链接配置(true);
            c_是否在打开状态 = true;
            try
            {
                _ftpClient.Connect();
            }
            catch (Exception ex)
            {
                ConnectedState = false;
                AddInfo("连接", hp[0] + " 连接失败：" + ex.Message, InfoType.Error);
                DialogHelper.ShowOk("错误", "连接失败：" + ex.Message, FindForm());
                return;
            }
            ConnectedState = true;
            CurPath = c_ftp所在位置 == "" ? "/" : c_ftp所在位置;
        }

        /// <summary>
        /// 读取站点的链接配置 FtpSiteEntries[key]：编码、连接模式、SSL、起始目录、端口
        /// </summary>
        /// <param name="首次">true：连接前；false：设置改变后重新连接</param>
        public void c_读取链接配置(bool 首次)
        {
            Dictionary<string, string[]> all = FtpConfigSync.FtpSettingsManager.FtpSiteEntries;
            if (!all.ContainsKey(key))
            {
                all[key] = new string[] { ResourceStrings.StringLookup.GetString(12824), ResourceStrings.StringLookup.GetString(12838), ResourceStrings.StringLookup.GetString(12942), ResourceStrings.StringLookup.GetString(12876), Port.ToString(), "" };
            }
            string[] v = all[key];
            try
            {
                TextEncoding = Encoding.GetEncoding(v[0]);
            }
            catch
            {
                TextEncoding = Encoding.UTF8;
            }
            string[] modes = { ResourceStrings.StringLookup.GetString(12838), ResourceStrings.StringLookup.GetString(12890), ResourceStrings.StringLookup.GetString(12902), ResourceStrings.StringLookup.GetString(12922) };
            FtpDataConnectionType[] types = { FtpDataConnectionType.AutoPassive, FtpDataConnectionType.PASV, FtpDataConnectionType.PORT, FtpDataConnectionType.AutoActive };
            dataType = types[Math.Max(0, Array.IndexOf(modes, v[1]))];
            encryption = v[2] == ResourceStrings.StringLookup.GetString(12954) && v[2] != ResourceStrings.StringLookup.GetString(12942) ? FtpEncryptionMode.Explicit : FtpEncryptionMode.None;
            c_ftp所在位置 = v[3].StartsWith("/") ? v[3] : "";
            int p;
            if (int.TryParse(v[4], out p))
                Port = p;

            _ftpClient.Encoding = TextEncoding;
            _ftpClient.DataConnectionType = dataType;
            _ftpClient.EncryptionMode = encryption;
            _ftpClient.DownloadDataType = DownloadDataType;
            _ftpClient.Port = Port;
            if (!首次)
                reconnection();
        }

        /// <summary>
        /// 新的已连接的ftp连接（传输用），登记到 ftpClientDi；已标记结束的连接在此释放
        /// </summary>
        public FtpClient c_获取新的ftp连接()
        {
            lock (ftpClientDi)
            {
                foreach (FtpClient done in new List<FtpClient>(ftpClientDi.Keys))
                {
                    if (ftpClientDi[done])
                    {
                        ftpClientDi.Remove(done);
                        try { done.Dispose(); } catch { }
                    }
                }
            }
            FtpClient c = new SuspendableFtpClient(_ftpClient.Host, _ftpClient.Port, _ftpClient.Credentials);
            c.Encoding = _ftpClient.Encoding;
            c.EncryptionMode = _ftpClient.EncryptionMode;
            c.DataConnectionType = _ftpClient.DataConnectionType;
            c.DownloadDataType = _ftpClient.DownloadDataType;
            while (c_是否在打开状态)
            {
                try
                {
                    c.Connect();
                    break;
                }
                catch (Exception ex)
                {
                    AddInfo("连接", ex.Message + "，" + SessionSettings.connect_RetrySeconds + "秒后重试", InfoType.Warning);
                    Thread.Sleep(SessionSettings.connect_RetrySeconds * 1000);
                }
            }
            lock (ftpClientDi)
            {
                ftpClientDi[c] = false;
            }
            return c;
        }

        /// <summary>
        /// 重新连接
        /// </summary>
        protected override void reconnection()
        {
            try
            {
                _ftpClient.Disconnect();
                _ftpClient.Connect();
                ConnectedState = true;
                RefreshDir(CurPath);
            }
            catch (Exception ex)
            {
                ConnectedState = false;
                AddInfo("连接", ex.Message, InfoType.Error);
            }
        }

        /// <summary>
        /// 关闭：结束所有任务，断开连接
        /// </summary>
        public void close()
        {
            DisconnectAllClients();
            try
            {
                _ftpClient.Disconnect();
            }
            catch { }
        }

        /// <summary>
        /// ftp连接日志显示到信息栏
        /// </summary>
        public void Event_ClientLog(FtpTraceLevel level, string text)
        {
            if (level == FtpTraceLevel.Verbose)
                return;
            InfoType tp = InfoType.message;
            if (level == FtpTraceLevel.Error) tp = InfoType.Error;
            else if (level == FtpTraceLevel.Warn) tp = InfoType.Warning;
            else if (text.StartsWith("Command")) tp = InfoType.Command;
            else if (text.StartsWith("Response")) tp = InfoType.Response;
            AddInfo("FTP ", text, tp);
        }
        #endregion

        #region 目录
        /// <summary>
        /// 刷新目录（后台线程读取列表）
        /// </summary>
        protected override void RefreshDir(string Path)
        {
            if (_ftpClient == null)
                return;
            RefreshJob holder = new RefreshJob();
            holder.Owner = this;
            holder.Folder = Path;
            RefreshThread = new Thread(holder.RefreshDirectory);
            RefreshThread.IsBackground = true;
            RefreshThread.Start();
        }

        /// <summary>
        /// 删除选中的文件和目录（在传输列表显示进度）
        /// </summary>
        private void _DoDel(List<DirFileInfo> Source)
        {
            DeleteRequest req = new DeleteRequest();
            req.OwnerControl = this;
            req.FileList = Source;
            req.RootPath = CurPath;
            req.StatusMessage = "";
            req.CurrentItemText = "";
            req.ItemStatus = "";
            req.TotalCount = Source.Count;
            req.Progress = ucPregress.AddItem(enumUpDownDel.Del, DirFileInfo.GetListName(Source), DirFileInfo.GetListLength(Source), ResourceStrings.StringLookup.GetString(13712), "", "", null, "");
            Thread th = new Thread(req.RunDeleteTree);
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// 删除队列条目对应的远程全路径
        /// </summary>
        private string remoteItemFullname(clsPregressdgvItem Rts)
        {
            return Rts.Name;
        }
        #endregion

        #region 下载
        /// <summary>
        /// 添加多文件到下载队列
        /// </summary>
        /// <param name="Source">待下载的条目</param>
        /// <param name="Dest">本地目标文件夹</param>
        public void DoDown(List<DirFileInfo> Source, string Dest)
        {
            if (!connected)
            {
                DialogHelper.ShowOk("提示", "未连接到FTP服务器！", FindForm());
                return;
            }
            DownloadJob job = new DownloadJob();
            job.Owner = this;
            job.Items = Source;
            job.BasePath = Dest;
            job.Finished = false;
            c_删除执行 = false;//清理取消删除标记
            //--第一步---遍历下载
            Thread th = new Thread(job.ProcessItems);
            th.IsBackground = true;
            th.Start();
            //--第二步---找到任务并执行
            if (!IsDownloading)
            {
                Thread th1 = new Thread(job.StartDownload);
                th1.IsBackground = true;
                th1.Start();
            }
        }

        /// <summary>
        /// 线程执行（下载）
        /// </summary>
        public void c_下载第一步()
        {
            bool 有数据 = false;
            while (true)
            {
                if (!c_是否在打开状态)
                {
                    IsDownloading = false;
                    return;
                }
                if (c_暂停执行 || !c_是否可以添加新线程())
                {
                    Thread.Sleep(50);
                    continue;
                }

                //待下载的对象
                clsPregressdgvItem item = ucPregress.get_一条数据(enumUpDownDel.Down);
                if (item != null)
                {
                    有数据 = true;
                    c_添加新线程(item);
                    DownloadWorker helpers = new DownloadWorker();
                    helpers.Owner = this;
                    helpers.NameExists = false;
                    helpers.RetriesLeft = 10;
                    Thread th = new Thread(helpers.down);
                    th.IsBackground = true;
                    item.TaskThread = th;
                    th.Start(item);
                    continue;
                }

                //下载完成后刷新本地目录
                if (有数据 && !ucPregress.get_有无数据(enumUpDownDel.Down) && ucLoc != null)
                {
                    有数据 = false;
                    ucLoc.RefreshCurPath(ucLoc.CurPath);
                }
                Thread.Sleep(1000);
            }
        }
        #endregion

        private sealed partial class UploadWorker
        {
            internal static UploadWorker CachedInstance;
        }

        private sealed partial class DownloadWorker
        {
            internal static DownloadWorker Instance;

            internal static void SetItemMemo(object item, object memo) => ((clsPregressdgvItem)item).Memo = (string)memo;

            internal static void DisconnectClient(object client) => ((FtpClient)client).Disconnect();

            internal static void AbortThread(object thread) => ((Thread)thread).Abort();
        }

        private void ShowMessage(object message) => ShowMessage("提示", (string)message);

        internal static object GetLocalizedText2(int id) => ResourceStrings.StringLookup.GetString(id);

        internal static object FormatStringWithArg(object format, object arg) => string.Format((string)format, arg);

        internal static object GetStartupPath() => Application.StartupPath;

        internal static void StartProcess(object path) => Process.Start((string)path);

        internal static object CopyAndConnectClient(object client) => FtpClientCopyAndConnect((FtpClient)client);

        internal static bool IsClientConnected(object client) => ((FtpClient)client).IsConnected;

        internal static void DisposeClient(object client) => ((FtpClient)client).Dispose();

        internal static void InvokeControl(object control, object method) => ((Control)control).Invoke((Delegate)method);

        internal static object GetListItemName2(object item) => ((FtpListItem)item).Name;

        internal static void SetModifyTime(object df, object time) => ((DirFileInfo)df).ModifyTime = (string)time;

        internal static void SetLastAccessTime(object df, object time) => ((DirFileInfo)df).LastAccessTime = (string)time;

        internal static void SetParentPath(object df, object path) => ((DirFileInfo)df).ParentPath = (string)path;

        internal static void SetExtension(object df, object ext) => ((DirFileInfo)df).Extension = (string)ext;

        internal static object GetParentPath(object df) => ((DirFileInfo)df).ParentPath;

        internal static bool IsFileItem(object df) => ((DirFileInfo)df).IsFile;

        internal static object GetItemFullName2(object df) => ((DirFileInfo)df).FullName;
    }
}
