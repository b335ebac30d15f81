/*
 * Two nested helpers of the FTP view are defined here. DownloadTransfer takes progress and trace
 * callbacks from one FtpClient, writes throttled progress and speed into its progress-grid item,
 * and turns the item's suspend and force-terminate flags into the client's suspend and stop flags.
 * Its ResumeTransfer loop clears the client's suspend once the item is no longer suspended.
 * DeleteWorker deletes a list of remote entries, opening a fresh connection for each, and clears
 * directory contents before removing the directory itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows.Forms;


using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.XSSF.UserModel;


using FluentFTP;

namespace zenmeVan
{
    public partial class UcFTP : UcExplorer
    {
        /// <summary>
        /// Per-download state shared between the client's callbacks and the resume-watching thread;
        /// client, item and helpers must be set before any callback runs.
        /// </summary>
        private sealed class DownloadTransfer
        {
            /// <summary>
            /// ftp连接
            /// </summary>
            public FtpClient client;
            /// <summary>
            /// 进度条目
            /// </summary>
            public clsPregressdgvItem item;
            /// <summary>
            /// 上次刷新进度的时间
            /// </summary>
            public DateTime lastSampleTime;
            /// <summary>
            /// 上次刷新时的进度
            /// </summary>
            public double lastProgress;
            /// <summary>
            /// ftp日志内容
            /// </summary>
            public string logText;
            /// <summary>
            /// Only while this is true does a matching trace line reset the retry budget, and that
            /// reset then clears it, so the budget is reset once per arming.
            /// </summary>
            public bool logPending;
            /// <summary>
            /// Gives access to the owning view's flags and to the RetriesLeft counter.
            /// </summary>
            public DownloadWorker helpers;

            /// <summary>
            /// 监视暂停后的恢复
            /// </summary>
            /// <param name="rrr"></param>
            internal void ResumeTransfer(object rrr)
            {
                // The item arrives as an object so the method can serve as a thread start routine.
                var x = (clsPregressdgvItem)rrr;

                // Polls every 500 ms and ends only when the owner's c_是否在打开状态 flag turns false.
                while (true)
                {
                    Thread.Sleep(500);

                    if (helpers.Owner.c_是否在打开状态 == false)
                    {
                        break;
                    }

                    // Undoes what ReportProgress sets on pause: when the item is resumed but the
                    // client is still suspended, suspend is cleared and NoopInterval is reset to
                    // 0.
                    if (!x.suspend && client.suspend)
                    {
                        x.State = ResourceStrings.StringLookup.GetString(13712);
                        client.suspend = false;
                        client.NoopInterval = 0;
                    }
                }
            }

            /// <summary>
            /// Progress callback. It checks stop conditions first, then the pause request, and only
            /// then updates the displayed values. Any exception is swallowed so the transfer is not
            /// interrupted.
            /// </summary>
            internal void ReportProgress(FtpProgress p)
            {
                try
                {
                    string s;
                    int kbs = 0;

                    string nstate = null;

                    if (helpers.Owner.c_是否在打开状态 == false)
                    {
                        client.stop = true;
                        return;
                    }

                    // 测试 暂停
                    if (item.IsForceTerminal)
                    {
                        // Force-terminate stops the client and has the owner clear this item's
                        // thread before any progress is written.
                        client.stop = true;
                        helpers.Owner.c_清除线程(item);
                        return;
                    }

                    if (item.suspend)
                    {
                        item.State = "后台执行";
                        client.suspend = true;
                        // While suspended the client is given a 500 ms NoopInterval.
                        client.NoopInterval = 500;
                    }

                    double num = (DateTime.Now - lastSampleTime).TotalMilliseconds;

                    // Throttles UI updates. With 150 ms elapsed and progress moving from 39.8 to
                    // 40.2, the change is 0.4, so nothing is written. Reaching 100 is always
                    // written.
                    if (num < 200 && p.Progress - lastProgress < 1 && p.Progress < 100)
                    {
                        return;
                    }

                    s = p.Progress.ToString("0.00") + "%";
                    // When the formatted text equals one looked-up string, another looked-up
                    // string is shown instead.
                    if (s == ResourceStrings.StringLookup.GetString(35160))
                        s = ResourceStrings.StringLookup.GetString(35176);

                    kbs = (int)p.TransferSpeed;
                    // Zero or negative speed leaves the previously shown speed in place.
                    if (kbs > 0)
                    {
                        nstate = (DirFileInfo.GetSizeString(kbs, false) + "s");
                        item.Speed = nstate;
                    }

                    item.Progress = s;
                    lastSampleTime = DateTime.Now;
                    lastProgress = p.Progress;
                }
                catch (Exception)
                {
                }
            }
            /// <summary>
            /// 接收ftp连接日志
            /// </summary>
            /// <param name="a"></param>
            /// <param name="b"></param>
            internal void AppendTrace(FtpTraceLevel a, string b)
            {
                try
                {
                    // The log grows with every trace line and is never trimmed here.
                    logText = logText + ResourceStrings.StringLookup.GetString(846) + b;
                    // Either marker line shows the data connection worked, so RetriesLeft is
                    // restored to 30.
                    if (b.Contains("226-Options: -a -l") || b.Contains("125-Accepted data connection"))
                    {
                        if (logPending)
                        {
                            helpers.RetriesLeft = 30;
                            logPending = false;
                        }
                    }
                }
                catch { }
            }


        }
        private sealed partial class DeleteWorker
        {
            /// <summary>
            /// 要删除的条目
            /// </summary>
            public List<DirFileInfo> entries;

            /// <summary>
            /// 所属的ftp界面
            /// </summary>
            public UcFTP Owner;

            /// <summary>
            /// 原始路径
            /// </summary>
            public string originalPath;

            /// <summary>
            /// 删除选中的文件和目录
            /// </summary>
            internal void DeleteEntries()
            {
                // The using declaration disposes each connection at the end of its iteration,
                // including on the early returns.
                foreach (var it in entries)
                {
                    using FtpClient iFtpClient = Owner.c_获取新的ftp连接();

                    iFtpClient.stop = false;

                    if (!Owner.c_是否在打开状态)
                    {
                        return;
                    }
                    // When c_删除执行 is set, the rest of the list is abandoned.
                    if (Owner.c_删除执行)
                    {
                        return;
                    }

                    if (it.Type == DirFileInfo.DiskItemType.Directory)
                    {
                        Owner.CurPath = it.FullName;
                        Owner.AddInfo("目录", ResourceStrings.StringLookup.GetString(13720) + it.FullName + " - 切换成功!", InfoType.message);

                        // Waits, polling every 300 ms, for the directory refresh triggered by the
                        // CurPath change to finish.
                        while (Owner.c_是否在刷新目录)
                        {
                            Thread.Sleep(300);
                        }

                        // Contents are removed first so the directory itself can then be deleted.
                        DeleteRemoteItems(it.FullName, iFtpClient);

                        try
                        {
                            iFtpClient.DeleteDirectorya(it.FullName);
                            Owner.AddInfo("文件", ResourceStrings.StringLookup.GetString(13720) + it.FullName + " - 删除成功!", InfoType.message);
                        }
                        catch (Exception ee)
                        {
                            Owner.AddInfo("文件", ResourceStrings.StringLookup.GetString(13720) + it.FullName + " - 删除失败!\r\n错误:" + ee.Message, InfoType.Warning);
                        }
                        // Directories skip the file-deletion steps below.
                        continue;
                    }

                    if (!Owner.c_是否在打开状态)
                    {
                        return;
                    }
                    if (Owner.c_删除执行)
                    {
                        return;
                    }

                    try
                    {
                        iFtpClient.DeleteFile(it.FullName);
                        Owner.AddInfo("文件", ResourceStrings.StringLookup.GetString(13720) + it.FullName + " - 删除成功!", InfoType.message);
                    }
                    catch (Exception ee)
                    {
                        Owner.AddInfo("文件", ResourceStrings.StringLookup.GetString(13720) + it.FullName + " - 删除失败!\r\n错误:" + ee.Message, InfoType.Warning);
                    }
                }
                // Reached only when the loop runs to completion; early returns leave CurPath on
                // the last directory visited.
                Owner.CurPath = originalPath;
            }
        }
    }
}
