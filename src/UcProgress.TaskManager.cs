/*
 * Schedules queued transfer items and runs batch downloads for the progress control.
 * ProgressContext.Run polls the host's item list, starts waiting items' threads in ascending order
 * until MaxRunning are active, and refreshes the explorer's current path at intervals. It exits
 * once no items and no active threads remain, then clears the host's managerTask.
 * DownloadBatchState.Execute walks a list of remote entries, applies the Mode rule to existing
 * local targets, downloads each directory or file through the host, then disposes the client and
 * removes the item.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FluentFTP;

namespace zenmeVan
{
    public partial class UcProgress : UserControl, IProgress
    {
        #region Variable Section


        public delegate void ParocessDelegate();


        #endregion

        #region 进度条更新线程

        private sealed partial class ProgressContext
        {
            internal void Run()
            {
                Thread.Sleep(100);
                Stopwatch sw = new Stopwatch();
                sw.Start();

                while (true)
                {
                    Thread.Sleep(10);
                    bool isFinished = false;
                    try
                    {
                        bool started = false;
                        // Counting and starting happen under one lock on Items, so each pass works
                        // on a consistent list.
                        lock (Host.Items)
                        {
                            if (Host.ActiveThreads.Count < 1 && Host.Items.Count < 1)
                            {
                                isFinished = true;
                            }
                            else
                            {
                                // An item counts as running once IsRun is set and until
                                // timeFinished leaves DateTime.MinValue.
                                int runningCount = Host.Items.Count(w => w.IsRun && w.timeFinished == DateTime.MinValue);
                                // This continue skips the rest of the pass, including the refresh,
                                // so nothing starts while all slots are full, e.g. MaxRunning 3
                                // with 3 running.
                                if (runningCount >= MaxRunning)
                                    continue;
                                // Items flagged ForTimeSpan are never started here, and waiting
                                // items are taken in ascending order.
                                var waiting = Host.Items.ToList().FindAll(fd => fd.IsRun == false && fd.ForTimeSpan == false)
                                   .OrderBy(ss => ss.order).ToList();
                                // With MaxRunning 3, one running and five waiting, the loop starts
                                // the first two by order.
                                for (int i = 0; i < MaxRunning - runningCount; i++)
                                {
                                    if (i >= waiting.Count)
                                        break;
                                    // IsRun is set before Start, so later passes count this item
                                    // as running and never start its thread again.
                                    waiting[i].IsRun = true;
                                    waiting[i].State = ResourceStrings.StringLookup.GetString(13974);
                                    waiting[i].TaskThread.Start();
                                    started = true;
                                }
                            }
                        }
                        if (isFinished)
                            break;
                        // The explorer is refreshed only in a pass that started something, and
                        // only after refreshInterval milliseconds.
                        if (sw.ElapsedMilliseconds > Host.refreshInterval && started)
                        {
                            if (Explorer != null)
                                Explorer.RefreshCurPath(CurrentPath);
                            sw.Restart();
                        }
                    }
                    catch (Exception) { }
                }
                // A final refresh after the loop shows the finished state.
                if (Explorer != null)
                {
                    Explorer.RefreshCurPath(CurrentPath);
                }
                Host.managerTask = null;
            }
        }
        #endregion

        #region 执行文件上传/下载

        private sealed class DownloadBatchState
        {
            public clsPregressdgvItem Item;
            public List<DirFileInfo> Files;
            public string BasePath;
            public int Mode;
            public UcProgress Progress;
            public FtpClient Client;
            public Thread WorkerThread;

            /// <summary>
            /// Mode 1 skips existing local targets, Mode 2 picks another path through GetNExitDir
            /// or GetNExitFile, and any other mode passes the existing path on.
            /// </summary>
            internal void Execute()
            {
                Item.State = ResourceStrings.StringLookup.GetString(13974);

                foreach (DirFileInfo file in Files)
                {
                    string localPath = SELDABEX.AppGlobals.CombinePath(BasePath, file.Name);
                    // Entries whose name would resolve outside BasePath, such as one holding "..",
                    // are skipped.
                    if (!IsInsideBase(BasePath, localPath))
                        continue;
                    if (file.ItemType == DirFileInfo.DiskItemType.Directory)
                    {
                        if (Directory.Exists(localPath))
                        {
                            if (Mode == 1)
                                continue;
                            if (Mode == 2)
                                localPath = Progress.GetNExitDir(localPath);
                        }
                        Progress.DownloadDirectory(Client, localPath, file.FullName, Mode, Item);
                    }
                    else
                    {
                        if (File.Exists(localPath))
                        {
                            if (Mode == 1)
                                continue;
                            if (Mode == 2)
                                localPath = Progress.GetNExitFile(localPath);
                        }
                        Progress.DoDownFile(Client, localPath, file.FullName, Mode, file.longSize, Item);
                    }

                    // The stop flag is checked after each entry, so the current entry finishes
                    // first.
                    if (Item.IsForceTerminal)
                    {
                        Progress.AddMessage(ResourceStrings.StringLookup.GetString(9732), ResourceStrings.StringLookup.GetString(35548));
                        break;
                    }
                }

                // The client is disposed after the loop, whether it ended normally or by
                // termination.
                if (Client != null)
                    Client.Dispose();
                if (!Item.IsForceTerminal)
                    Item.IsSuccess = true;
                Progress.RemoveItem(Item, true);
                WorkerThread = null;
            }

            /// <summary>
            /// For base "C:\dl", the root becomes "C:\dl\", so "C:\dl\a.txt" passes, while
            /// "C:\dlx\a" and the base itself fail; any path error returns false.
            /// </summary>
            private static bool IsInsideBase(string basePath, string path)
            {
                try
                {
                    string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
                    string full = Path.GetFullPath(path);
                    if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        root += Path.DirectorySeparatorChar;
                    return full.Length > root.Length && full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        #endregion
    }
}
