/*
 * Downloads remote FTP files and folders to a local directory and reports progress through list
 * items owned by this control. DoDownS asks how to handle existing local files, copies and
 * connects a separate FtpClient, adds one progress item for the whole batch, and runs
 * DownloadBatchState.Execute on a new thread. It then calls StartTaskManager, which starts at most
 * one background ProgressContext loop. DownloadDirectory walks a remote tree recursively and hands
 * each file to DoDownFile. DoDownFile either downloads in place through DownloadWithProgress or,
 * when UseMultiThread is set, attaches a new thread and its own item for each file.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using FluentFTP;

namespace zenmeVan
{
    /// <summary>
    /// 处理文件/文件夹上传与下载
    /// </summary>
    public partial class UcProgress : UserControl, IProgress
    {
        #region 上传或下载的线程进度
        /// <summary>
        /// 上传或下载的线程进度
        /// </summary>
        public void StartTaskManager(string Dest, UcExplorer UcE = null)
        {
            ProgressContext context = new ProgressContext();
            context.Host = this;
            context.Explorer = UcE;
            context.CurrentPath = Dest;
            // Only one manager task is ever started: once managerTask is set, later calls return
            // here, so the context built above is dropped and later Dest and UcE values are not
            // used.
            if (managerTask != null) return;
            context.MaxRunning = 3;
            managerTask = Task.Factory.StartNew(new Action(context.Run));
        }
        #endregion

        /// <summary>
        /// 下载多目录文件
        /// </summary>
        /// <param name="Source">【远程】要下载的目录或文件路径</param>
        /// <param name="Dest">【本地机】保存下载的目标目录</param>
        public void DoDownS(List<DirFileInfo> Source, string Dest, string RootPath, FtpClient _Ftp, UcExplorer ucL = null)
        {
            DownloadBatchState batch = new DownloadBatchState();
            batch.Files = Source;
            batch.BasePath = Dest;
            batch.Progress = this;
            // The default of 0 stays in effect for any dialog result other than Cancel, Ignore or
            // Retry.
            batch.Mode = 0;//0 重命名（加黑体）  1 替换  2 跳过  
            //目标文件夹已有同名文件，选择操作方式
            DialogResult dr = CheckLocFile(batch.Files, batch.BasePath);
            // Cancel aborts before any client is copied or any item is added, so a cancelled batch
            // leaves nothing to clean up.
            if (dr == DialogResult.Cancel) return;
            if (dr == DialogResult.Ignore) batch.Mode = 1;
            if (dr == DialogResult.Retry) batch.Mode = 2;

            string title = (string)GetResourceText(9732);
            //展示下载操作  文件数量和总大小信息 
            long size = DirFileInfo.GetListLength(batch.Files);
            string ListName = DirFileInfo.GetListName(batch.Files); //文件名称

            // The batch gets its own connected copy of the client, so it does not share a
            // connection with the caller's _Ftp.
            batch.Client = UcFTP.FtpClientCopyAndConnect(_Ftp);
            AddMessage((string)GetResourceText(846) + title + (string)GetResourceText(1970),
                (string)GetResourceText(13720) + ListName + (string)GetResourceText(9188) + batch.BasePath + (string)GetResourceText(9200));
            batch.WorkerThread = null;
            batch.Item = AddItem(enumUpDownDel.Down, DirFileInfo.GetListName(batch.Files), size, (string)GetResourceText(13932), (string)GetResourceText(13766), (string)GetResourceText(14104), null, "");
            batch.WorkerThread = new Thread(new ThreadStart(batch.Execute));
            batch.WorkerThread.Priority = ThreadPriority.Normal;
            // The thread starts before TaskFtp, TaskThread and order are set on the item below, so
            // those fields may still be unset while Execute begins.
            batch.WorkerThread.Start();
            batch.Item.TaskFtp = batch.Client;
            batch.Item.TaskThread = batch.WorkerThread;
            batch.Item.order = NextOrder();
            StartTaskManager(batch.BasePath, ucL);
        }
        void ReleaseFtpClient(FtpClient f)
        {
            // The client is removed from activeFtpClients even when it is null; only a non-null
            // client is disposed.
            activeFtpClients.Remove(f);
            if (f != null)
            {
                DisposeFtpClient(f);
            }
        }
        /// <summary>
        /// 下载远程目录下的全部文件
        /// </summary>
        /// <param name="ftp">控件FTP</param>
        /// <param name="localDir">要保存到此计算机的目录</param>
        /// <param name="remoteDir">远程站点上的目录</param>
        private void DownloadDirectory(FtpClient ftp, string localDir, string remoteDir, int transferModel, clsPregressdgvItem progressItem = null)
        {
            long thisTotal = 0;
            // Every entry in remoteDir is listed once, and the sum of all their sizes is added to
            // the shared progress item before any download starts. The item's total therefore
            // grows as each subfolder is reached.
            FtpListItem[] items = (FtpListItem[])GetListing(ftp, remoteDir, FtpListOption.AllFiles);
            thisTotal = items.Sum(x => x.Size);
            if (progressItem != null)
                SetItemSize(progressItem, progressItem.Size + thisTotal);
            CreateDirectory(localDir);
            for (int i = 0; i < items.Length; i++)
            {
                var item = items[i];
                // Cancellation is checked before each entry, so a forced stop ends this level and,
                // through the returns, every enclosing level.
                if (progressItem != null && progressItem.IsForceTerminal)
                    return;
                // create the local path
                string localPath = (string)CombinePath(localDir, GetFtpItemName(item));
                // Entries whose names resolve outside localDir are skipped. For example, with
                // localDir C:\dl, a name of ..\x resolves to C:\x, which does not start with
                // C:\dl\, so nothing is written there.
                if (!IsInsideFolder(localDir, localPath))
                    continue;

                // if it's a directory, create it
                // otherwise it is a file, download it
                if (item.Type != FtpFileSystemObjectType.Directory)
                {
                    DoDownFile(ftp, localPath, item.FullName, transferModel, item.Size, progressItem);
                }
                else
                {
                    // Subfolders recurse with the same client and progress item, so one item
                    // accumulates size and progress for the whole tree.
                    DownloadDirectory(ftp, localPath, item.FullName, transferModel, progressItem);
                }
            }
        }
        private static bool IsInsideFolder(string baseDir, string path)
        {
            try
            {
                // Trailing separators are trimmed and one is added back, so C:\dl matches C:\dl\a
                // but not C:\dlx\a. The comparison ignores case, and any path that GetFullPath
                // rejects counts as outside.
                string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        protected void DoDownFile(FtpClient ftpDown, string localPath, string remotePath, int transferModel, long size = 0, clsPregressdgvItem PregressItem = null)
        {
            FileTransferState state = new FileTransferState();
            state.Client = ftpDown;
            state.Owner = this;
            state.FileName = remotePath;
            state.LocalPath = localPath;
            state.FileSize = size;
            Thread thd = null;
            state.TaskName = state.LocalPath;
            // With transferModel 0, an existing local file is not overwritten: a warning is logged
            // and the file is skipped.
            if (FileExists(state.LocalPath) && transferModel == 0) //目标文件  
            {
                AddInfoItem((string)GetResourceText(9732), (string)JoinTwo(state.LocalPath, GetResourceText(14116)), InfoType.Warning);
                return;
            }

            //状态信息
            if (UseMultiThread)
            {
                state.Item = AddItem(enumUpDownDel.Down, state.FileName, state.FileSize,
                    (string)GetResourceText(13704), "", "", (string)JoinTwo(GetResourceText(13780), state.TaskName), "");
            }
            else
            {
                state.Item = PregressItem;
            }
            SetMemo(state.Item, JoinTwo(GetResourceText(13780), state.TaskName));
            // A negative item size is reset to 0 before any progress is added to it.
            if (GetItemSize(state.Item) < 0)
            {
                SetItemSize(state.Item, 0);
            }

            if (!UseMultiThread)
            {
                // A negative size means the size is unknown, so it is fetched from the server
                // before the download starts.
                if (state.FileSize < 0)
                {
                    state.FileSize = GetFileSize(state.Client, state.FileName);
                }
                try
                {
                    if (PregressItem.IsForceTerminal) return;
                    bool isSuccess = DownloadWithProgress(state.Client, state.LocalPath, state.FileName, state.FileSize, state.Item);
                    if (isSuccess)
                    {
                        AddInfoItem((string)GetResourceText(9732), (string)ConcatStrings(new string[] { (string)GetResourceText(13720), state.FileName, (string)GetResourceText(9188), state.TaskName, (string)GetResourceText(13726) }), InfoType.message);
                    }
                    else
                    {
                        AddInfoItem((string)GetResourceText(9732), (string)ConcatStrings(new string[] { (string)GetResourceText(13720), state.FileName, (string)GetResourceText(9188), state.TaskName, (string)GetResourceText(13444) }), InfoType.Warning);
                    }
                }
                catch (Exception ex)
                {
                    AddInfoItem((string)GetResourceText(9732), (string)ConcatStrings(new string[] { (string)GetResourceText(13720), state.FileName, (string)GetResourceText(9188), state.TaskName, (string)GetResourceText(14142), (string)GetExceptionMessage(ex) }), InfoType.Error);
                }
                // Didsize grows by the file's size whether the download succeeded, failed or threw
                // an exception, so done bytes track files attempted.
                state.Item.Didsize += state.FileSize;
                return;
            }

            // In multithread mode the thread is created but not started here. It is stored on the
            // item as TaskThread, together with its client and an order number.
            thd = new Thread(new ThreadStart(state.Run));
            SetIsBackground(thd, true);
            state.Item.TaskFtp = state.Client;
            state.Item.order = NextOrder();
            state.Item.TaskThread = thd;
        }

        bool DownloadWithProgress(FtpClient f, string localFile, string remoteFile, long size, clsPregressdgvItem obj)
        {
            bool b = false;
            DownloadState fp = new DownloadState();
            fp.Owner = this;
            fp.TotalSize = size;
            fp.Item = obj;
            fp.StartTime = GetNow();
            fp.LastProgress = 0d;
            Action<FtpProgress> progressfp = fp.UpdateProgress;
            // The directory part is cut at the last occurrence of the separator resource text and
            // is created if missing, because FileStream does not create parent folders.
            string savedir = (string)CutText(localFile, 0, LastIndexOfText(localFile, GetResourceText(96)));
            if (!DirectoryExists(savedir))
            {
                CreateDirectory(savedir);
            }
            Stream st = null;
            try
            {
                // FileMode.Create truncates an existing file, and the download starts at offset 0,
                // so a partly downloaded file is never resumed.
                st = new FileStream(localFile, FileMode.Create, FileAccess.ReadWrite);
                bool result = f.Download(st, remoteFile, 0, progressfp);
                st.Close();
                b = result;
            }
            catch (Exception ex)
            {
                if (st != null) CloseStream(st);
                // An exception during a forced stop is logged as a warning, while any other
                // failure is logged as an error with the exception message. Both cases return
                // false.
                if (fp.Item.IsForceTerminal)
                {
                    AddInfoItem((string)GetResourceText(9732), localFile + (string)GetResourceText(14158), InfoType.Warning);
                }
                else
                {
                    AddInfoItem((string)GetResourceText(9732), localFile + (string)GetResourceText(14172) + (string)GetExceptionMessage(ex) + (string)GetResourceText(14188), InfoType.Error);
                }
                b = false;
            }
            return b;
        }
    }
}
