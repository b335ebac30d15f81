/*
 * Implements the commands of a remote FTP panel: new folder or file, rename, properties, delete,
 * download, upload, going up a directory, site settings and control of the transfer queues. Rename
 * and the remote overwrite check work directly through the shared `_ftpClient` field. Creation
 * runs on a task through `FolderFileRequest`, and the transfer controls hand their work to
 * background threads. Before a transfer, the overwrite checks collect the targets that already
 * exist and show one dialog listing them. Edited site settings are written back under `key` and
 * then saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using zenmeVan.ftp;
using SELDABEX;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace zenmeVan
{
    /// <summary>
    /// 与FTP相关的功能
    /// </summary>
    public partial class UcFTP : UcExplorer
    {
        #region FTP
        /// <summary>
        /// 新建文件夹
        /// </summary>
        /// <param name="Folder"></param>
        ///<param name="File"></param>
        protected override void DoNewFolderFile(string Folder = "",string File = "")
        {
            //在当前目录下新建（新连接），完成后刷新：FolderFileRequest.CreateFolderOrFile
            FolderFileRequest request = new FolderFileRequest { Panel = this, remotePath = Folder, targetName = File };
            // `StartNew` returns at once, so the UI thread is not held while the server works; the
            // request carries this panel so it can act on it afterwards.
            Task.Factory.StartNew(request.CreateFolderOrFile);
        }
        /// <summary>
        /// 重命名文件或文件夹
        /// </summary>
        /// <param name="Dfi">路径</param>
        /// <param name="NewName">新名字</param>
        protected override void DoReName(DirFileInfo Dfi, string NewName)
        {
            // Parent path, the localized text 96 and the new name are joined, then two `Replace`
            // calls substitute looked-up strings, so the resulting target path is what the
            // existence checks and the move receive.
            string newPath = ((string)GetParentPath(Dfi) + GetLocalizedText2(96) + NewName).Replace(ResourceStrings.StringLookup.GetString(2140), (string)GetLocalizedText2(96)).Replace(ResourceStrings.StringLookup.GetString(96), (string)GetLocalizedText2(90));
            // Files and folders are tested with different existence calls, so a file name does not
            // collide with a folder of the same name in this check.
            if (IsFileItem(Dfi))
            {
                // The move below is given `Overwrite`, so this check is the only thing that keeps
                // an existing target from being replaced; when it exists, only the dialog is
                // shown.
                if (_ftpClient.FileExists(newPath))
                {
                    DialogHelper.ShowOk("提示", GetLocalizedText2(12274) + NewName + " 已存在", FindForm());
                }
                else
                {
                    // Exceptions from the client are not caught here; the listing is refreshed
                    // only after the move returns.
                    _ftpClient.MoveFile((string)GetItemFullName2(Dfi), newPath, FluentFTP.FtpRemoteExists.Overwrite);
                    RefreshCurPath(CurPath);
                }
            }
            else if (_ftpClient.DirectoryExists(newPath))
            {
                DialogHelper.ShowOk("提示", "文件夹 " + NewName + " 已存在", FindForm());
            }
            else
            {
                // Same rule as for files: move only when no folder with the new path exists, then
                // refresh.
                _ftpClient.MoveDirectory((string)GetItemFullName2(Dfi), newPath, FluentFTP.FtpRemoteExists.Overwrite);
                RefreshCurPath(CurPath);
            }

        }
        /// <summary>
        /// 属性
        /// </summary>
        protected override void ShowPerpety()
        {
            // The shared client is passed so the properties form can query the server for the
            // selected items.
            Form_Perpety.Show(selectItems, FindForm(), _ftpClient);
        }

        protected override void DoPaste()
        {
            // An empty copy list ends the paste with no effect.
            if (List_Copy.Count < 1)
            {
                return;
            }

        }
        #endregion


        #region Method         
        /// <summary>
        /// 复制ftpclient ，并设置合理的下载类型
        /// </summary>
        /// <param name="_ftp"></param>
        /// <returns></returns>
        public static FluentFTP.FtpClient FtpClientCopyAndConnect(FluentFTP.FtpClient _ftp)
        {
            // Any exception, including one thrown by `Connect`, turns into a null return, so
            // callers must test for null.
            try
            {
                // The new client is built from the source's host, port and credentials, giving the
                // caller a separate connection instead of sharing `_ftpClient`.
                FluentFTP.FtpClient c = new FluentFTP.FtpClient(_ftp.Host, _ftp.Port, _ftp.Credentials);
                int counter = 50;
                while (c == null)
                {
                    c = new FluentFTP.FtpClient(_ftp.Host, _ftp.Port, _ftp.Credentials);
                    if (c == null)
                    {
                        Thread.Sleep(200);
                        counter--;
                        if (counter < 0)
                        {
                            return null;
                        }
                    }
                }
                // Encoding, encryption mode and download data type are copied before connecting,
                // so names and transfers are handled as on the source client.
                c.Encoding = _ftp.Encoding;
                c.EncryptionMode = _ftp.EncryptionMode;
                c.DownloadDataType = _ftp.DownloadDataType;
                if (c != null)
                {
                    c.Connect();
                }
                return c;
            }
            catch
            {
                return null;
            }

        }
        #endregion
        #region 删除
        protected override void DoDel(List<DirFileInfo> Source)
        {
                // An empty selection returns before `_DoDel` is reached.
                if (Source.Count < 1) return;
                _DoDel(Source);
        }
        #endregion
        #region 下载
        /// <summary>
        /// 下载
        /// </summary>
        protected override void DoDown()
        {
            // Downloading needs an attached local panel; its current path is the destination and
            // the current selection is the source.
            if (ucLoc != null)
            {

                DoDown(selectItems, ucLoc.CurPath);
            }
           

        }

        /// <summary>
        /// Combines `dest` with each item name and checks the server by item type; the existing
        /// paths gather in `str`, one per line, while `str1` and `str2` mark which kinds were
        /// found.
        /// </summary>
        private System.Windows.Forms.DialogResult ConfirmFtpOverwrite(List<DirFileInfo> lst, string dest)
        {

            string str = "";
            string str1 = "";
            string str2 = "";
            foreach (DirFileInfo m in lst)
            {
                string name = m.Name;
                name = AppGlobals.CombinePath(dest, name);
                if (m.ItemType == DirFileInfo.DiskItemType.Directory)
                {
                    if (_ftpClient.DirectoryExists(name))
                    {
                        str1 = "文件夹";
                        str += string.Concat(name, Environment.NewLine);
                    }
                }
                else if (_ftpClient.FileExists(name))
                {
                    str2 = "文件";
                    str += string.Concat(name, Environment.NewLine);
                }
            }
            // With no existing target, `OK` is returned without showing any dialog.
            if (str != "")
            {
                // For example, one existing folder and one existing file give the kind text
                // "文件夹,文件"; only files give "文件".
                if (str2 != "" && str1 != "")
                {
                    str1 = string.Concat(str1, ",", str2);
                }
                else
                {
                    str1 = string.Concat(str1, str2);
                }
                str = string.Concat("检测到要覆盖的", str1, ":", Environment.NewLine, str);
                DialogResult dialogResult = DialogHelper.ShowFile("新建", str, base.FindForm());
                return dialogResult;
            }
            else
            {
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// Same overwrite check as the FTP version, but against the local disk with
        /// `Directory.Exists` and `File.Exists`; the dialog title comes from looked-up string 9732.
        /// </summary>
        public System.Windows.Forms.DialogResult CheckLocFile(List<DirFileInfo> lst, string dest)
        {
            string str = "";
            string str1 = "";
            string str2 = "";
            foreach (DirFileInfo m in lst)
            {
                string name = AppGlobals.CombinePath(dest, m.Name);
                if (m.ItemType == DirFileInfo.DiskItemType.Directory)
                {
                    if (Directory.Exists(name))
                    {
                        str1 = "文件夹";
                        str += string.Concat(name, Environment.NewLine);
                    }
                }
                else if (File.Exists(name))
                {
                    str2 = "文件";
                    str += string.Concat(name, Environment.NewLine);
                }
            }
            if (str == "")
            {
                return DialogResult.OK;
            }
            if (str2 != "" && str1 != "")
            {
                str1 = string.Concat(str1, ",", str2);
            }
            else
            {
                str1 = string.Concat(str1, str2);
            }
            str = string.Concat("检测到要覆盖的", str1, ":", Environment.NewLine, str);
            return DialogHelper.ShowFile(ResourceStrings.StringLookup.GetString(9732), str, base.FindForm());
        }
        #endregion
        #region 上传
        /// <summary>
        /// Static entry point that forwards the text unchanged to `UploadHandlers`.
        /// </summary>
        public static void upload(string text)//委托
        {
            UploadHandlers(text);

        }
        public override void DoUp(List<DirFileInfo> Source, string Dest)
        {


            // Source items and the remote destination go straight to `BeginUpload`.
            BeginUpload(Source, Dest);



        }
        /// <summary>
        /// Maps a local path to a remote one: `Replace` removes every occurrence of `current_path`,
        /// text 96 becomes text 90, and a leading "/" is ensured. The `ftp` root is prepended
        /// unless it is empty or equals text 90; for example, remainder "/a.txt" with `ftp` "/site"
        /// gives "/site/a.txt".
        /// </summary>
        public string local_ftpx(string path,string current_path,string ftp)
        {
            
            string ftp_x = path.Replace(current_path, "").Replace((string)GetLocalizedText2(96), (string)GetLocalizedText2(90));
            if (ftp_x.Substring(0, 1) != "/")
            {
                ftp_x = GetLocalizedText2(90) + ftp_x;
            }
            if (!(ftp == "" || ftp == (string)GetLocalizedText2(90)))
            {
                ftp_x = ftp + ftp_x;
            }
            return ftp_x;
        }
        #endregion
        #region 目录操作
        /// <summary>
        /// 向上一目录
        /// </summary>
        protected override void DoUpDir()
        {

            // Examples: "/a/b/" trims to "/a/b" and becomes "/a"; "/a" has its last slash at index
            // 0 and becomes "/"; "/" trims to "" and `CurPath` is left unchanged.
            if (CurPath != "" && CurPath != null)
            {
                //远程路径的上一级（按 / 截取）
                string p = CurPath.TrimEnd('/');
                

                if (p != "")
                {
                    CurPath = p.LastIndexOf('/') > 0 ? p.Substring(0, p.LastIndexOf('/')) : "/";

                }
            }
        }

        /// <summary>
        /// 深度搜索
        /// </summary>
        protected override void DoSearchDeep()
        {
            // Deep search only shows a notice.
            DialogHelper.ShowOk("提示", "继续升级中", null);
        }
        #endregion
        /// <summary>
        /// 系统设置
        /// </summary>
        public override void Setting()
        {
            // The dialog receives the current entry for `key`; a result is stored only when the
            // dialog set `c_设置后`.
            Setting1 a = new Setting1();
            a.c_传输过来 = FtpConfigSync.FtpSettingsManager.FtpSiteEntries[key];
            a.ShowDialog();
            if (a.c_设置后 != null)
            {
                string[] b = a.c_设置后;
                // The entry is replaced and the connection settings are reloaded only when `key`
                // is present, yet the settings are saved either way.
                if (FtpConfigSync.FtpSettingsManager.FtpSiteEntries.ContainsKey(key))
                {
                    FtpConfigSync.FtpSettingsManager.FtpSiteEntries[key] = b;
                    c_读取链接配置(false);
                }
                FtpConfigSync.FtpSettingsManager.SaveFtpSettings();
            }
        }
        /// <summary>
        /// 删除线程
        /// </summary>
        public void Deleteerror()
        {
            Thread thread;
            thread = new Thread(new ThreadStart(delegate () { }));
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// 传输删除
        /// </summary>
        public void Transportdelete()
        {
            Thread thread;           
            // Cancelling runs on a background thread so the UI stays responsive, and
            // `IsBackground` lets the process exit without waiting for it.
            thread = new Thread(new ThreadStart(CancelAllTransfers));
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// 开始
        /// </summary>
        public void Errorcontinues()
        {
            Thread thread;
            // Failed files are requeued off the UI thread in the same way.
            thread = new Thread(new ThreadStart(RequeueFailedFiles));
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// 继续下载
        /// </summary>
        public void acontinue()
        {
            // A download or upload worker is started only when that direction is not already
            // running, which avoids a second worker.
            if (!IsDownloading)
            {
                Thread threadd;
                threadd = new Thread(new ThreadStart(StartDownload));
                threadd.IsBackground = true;
                threadd.Start();
            }
            if (!IsUploading)
            {
                Thread threadd1;
                threadd1 = new Thread(new ThreadStart(StartUpload));
                threadd1.IsBackground = true;
                threadd1.Start();
            }
            // `ResumeOperation` is started every time; it runs alongside any workers started
            // above, with no ordering between them.
            Thread thread;
            thread = new Thread(new ThreadStart(ResumeOperation));
            thread.IsBackground = true;
            thread.Start();

        }
        /// <summary>
        /// 暂停下载
        /// </summary>
        public void suspend()
        {
            Thread thread;
            // `PauseOperation` runs on a background thread, so this method returns before the
            // pause takes effect.
            thread = new Thread(new ThreadStart(PauseOperation));
            thread.IsBackground = true;
            thread.Start();
        }

    }
}
