/*
 * Manages the transfer queue behind the progress grid: it builds grid rows for copy, download and
 * delete jobs, moves grid updates onto the UI thread, and lets worker threads claim queued tasks.
 * Worker threads call get_一条数据 to take the first matching task, and the lock on Items makes sure
 * two workers cannot both take it. Menu handlers pause, stop or terminate the selected tasks by
 * changing their State and IsRun flags and acting on each task's thread and FTP client.
 * CheckStateExit lets a caller block until a finished task leaves the queue or its state changes.
 */
using FluentFTP;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Management;
using System.Management.Instrumentation;

namespace zenmeVan
{
    public partial class UcProgress : UserControl, IProgress
    {
        #region 操作界面
        public void RemoveItem(clsPregressdgvItem R, bool SF = true)
        {
            // The item, host and success flag are bundled so that ApplyItemState can read them on
            // the grid's UI thread. Any exception thrown by Invoke is discarded.
            ItemStateUpdater updater = new ItemStateUpdater();
            updater.Item = R;
            updater.Host = this;
            updater.Succeeded = SF;
            try
            {
                Grid.Invoke(new MethodInvoker(updater.ApplyItemState));
            }
            catch
            {
            }
        }
        private void ThrottledRefresh()
        {
            // A refresh is skipped when the last one was less than 300 ms ago. For example, 200 ms
            // later it is skipped and 350 ms later it runs. While LastRefresh is still
            // DateTime.MinValue, the refresh always runs. LastRefresh is read here but not set.
            bool tooSoon = false;
            if (LastRefresh != DateTime.MinValue)
            {
                TimeSpan spantime = DateTime.Now - LastRefresh;
                tooSoon = spantime.TotalMilliseconds < 300;
            }
            if (tooSoon)
            {
                return;
            }

            Grid.Invoke(new MethodInvoker(RefreshGrid));
        }
        public UcInfo ucInfoCotrol
        {
            get { return infoControl; }
            set { infoControl = value; }
        }
        /// <summary>
        /// Each of these logging helpers does nothing when ucInfo is null, and each passes false as
        /// the last argument of AddInfo.
        /// </summary>
        private void AddInfoItem(string aa, string bb, InfoType c)
        {
            if (ucInfo != null)
            {
                ucInfo.AddInfo(aa, bb, c, false);
            }
        }     
        private void AddMessage(string aa, string bb)
        {
            if (ucInfo != null)
            {
                ucInfo.AddInfo(aa, bb, InfoType.message, false);
            }

        }
        private void AddError(string aa, string bb)
        {
            if (ucInfo != null)
            {
                ucInfo.AddInfo(aa, bb, InfoType.Error, false);
            }

        }
        private void Warning(string aa, string bb)
        {
            if (ucInfo != null)
            {
                ucInfo.AddInfo(aa, bb, InfoType.Warning, false);
            }

        }
        #endregion
        public void AddActionCopy00(List<DirFileInfo> Source, DirFileInfo Dest, FtpClient theClient = null)
        {
            // If the source list is empty, the method returns before building a row, and
            // _webClient is left unchanged.
            if (Source.Count < 1)
                return;
            string Actionst = "复制";
            // "下载" labels a transfer whose destination is on the web, and "复制" labels a local
            // copy.
            if (Dest.IsWeb)
                Actionst = "下载";
            ListViewItem item = new ListViewItem();
            // The subitems, in order, are the destination path, the total size of the sources, the
            // action label, the "等待" state and an empty column. Unlike Del, this method does not
            // set item.Text.
            item.SubItems.Add(Dest.FullName);
            item.SubItems.Add(DirFileInfo.GetListSize(Source));
            item.SubItems.Add(Actionst);
            item.SubItems.Add("等待");
            item.SubItems.Add("");
            AddCopyEntry(Source, Dest, item, theClient);
            // The client is stored only after the entry has been registered.
            _webClient = theClient;
        }

        private void AddCopyEntry(List<DirFileInfo> sourcem, DirFileInfo Dest, ListViewItem item, FtpClient theclient)
        {
        }

        private void RegisterDeleteTask(List<DirFileInfo> source, ListViewItem item, FtpClient theClient)
        {
        }

        /// <summary>
        /// 20250123
        /// </summary>
        private void DelFilesHelper(List<DirFileInfo> source, ListViewItem item)
        {
        }

        #region 删除Del
        /// <summary>
        ///  20250123 删除
        /// </summary>
        /// <param name="source"></param>
        /// <param name="theClient"></param>
        private void Del(List<DirFileInfo> source, FtpClient theClient = null)
        {
            if (source.Count < 1) return;

            string Actionst = "删除";
            ListViewItem item = new ListViewItem();
            // In a delete row the first column holds the names of the sources, because a delete
            // has no destination.
            item.Text = DirFileInfo.GetListName(source);
            item.SubItems.Add(DirFileInfo.GetListSize(source));
            item.SubItems.Add(Actionst);
            item.SubItems.Add("等待");
            item.SubItems.Add("");

            // With no FTP client, DelFilesHelper runs first. The task is registered in both cases.
            if (theClient == null)
            {
                DelFilesHelper(source, item);
            }
            RegisterDeleteTask(source, item, theClient);
        }
        #endregion

        private void HandleGridMouseDown(object sender, MouseEventArgs e)
        {
        }

        private void HandleLoad(object sender, EventArgs e)
        {
        }

        public bool CheckStateExit(clsPregressdgvItem R, bool Zs = true)
        {
            // The method returns true when R is no longer in Items or when the check throws, and
            // false as soon as R.State is not "完成". If R is "完成" and Zs is true, it checks again
            // every 50 ms. For example, a finished row that is later removed returns true after
            // the next poll. If Zs is false, one check of a finished row returns false at once.
            bool exit = false;
            string State = "完成";
            while (true)
            {
                try
                {
                    if (!Items.Contains(R))
                    {
                        exit = true;
                        return exit;
                    }
                    if (R.State != State)
                    {
                        exit = false;
                        return exit;
                    }
                }
                catch (Exception)
                {
                    exit = true;
                    return exit;
                }
                if (!Zs)
                {
                    return exit;
                }
                Thread.Sleep(50);
            }
        }

        private void OnStartClick(object sender, EventArgs e)
        {
            // The start, pause and stop buttons pass 0, 1 and 2 to ControlSelectedTasks.
            ControlSelectedTasks(0);
        }

        private void OnPauseClick(object sender, EventArgs e)
        {
            ControlSelectedTasks(1);
        }

        private void OnStopClick(object sender, EventArgs e)
        {
            ControlSelectedTasks(2);
        }

        private void OnPauseAllClick(object sender, EventArgs e)
        {
            // The menu items are switched so that only resume stays available, and then suspend()
            // runs.
            PauseAllMenuItem.Enabled = false;
            ResumeAllMenuItem.Enabled = true;
            suspend();
        }

        private void PauseSelectedTasks()
        {
            List<clsPregressdgvItem> list = this.GetSelectedItems();
            foreach (clsPregressdgvItem task in list)
            {
                try
                {
                    // A task with no thread, or whose Suspend call throws, is still marked as not
                    // running, with State "完成" and an empty speed.
                    Thread taskThread = task.TaskThread;
                    if (taskThread != null)
                    {
                        taskThread.Suspend();
                    }
                }
                catch
                {
                }
                task.IsRun = false;
                task.State = "完成";
                task.Speed = "";
            }
        }

        private void TerminateItem(clsPregressdgvItem task)
        {
            // The force flag is set before the thread is aborted. The task is then marked "暂停" and
            // its FTP client, if any, is disposed.
            task.IsForceTerminal = true;
            if (task.TaskThread != null && task.TaskThread.IsAlive)
            {
                Thread taskThread = task.TaskThread;
                if (taskThread != null)
                {
                    taskThread.Abort();
                }
            }
            task.State = "暂停";
            task.IsRun = false;
            FtpClient taskFtp = task.TaskFtp;
            if (taskFtp != null)
            {
                taskFtp.Dispose();
            }
        }

        /// <summary>
        /// 获取第一条未操作数据.状态为“等待”
        /// </summary>
        /// <param name="a"></param>
        /// <param name="State"></param>
        /// <returns></returns>
        public clsPregressdgvItem get_一条数据(enumUpDownDel a, string State = "等待")
        {
            clsPregressdgvItem Entity1 = null;
            // The lock on Items makes the search and the state change a single step, so two worker
            // threads cannot claim the same task. The task is claimed by replacing its state with
            // a resource string, so later calls no longer match it. If no task matches, the method
            // returns null.
            lock (this.Items)
            {
                foreach (clsPregressdgvItem Entity2 in this.Items)
                {
                    if (Entity2.enumUpDownDel == a && Entity2.State == State)
                    {
                        Entity2.State = ResourceStrings.StringLookup.GetString(13712);
                        Entity1 = Entity2;
                        return Entity1;
                    }
                }
            }
            return Entity1;
        }


        /// <summary>
        /// 是否有满足条件的数据
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public bool get_有无数据(enumUpDownDel a)
        {
            bool b = false;
            // Only the task kind is compared, so this returns true for a matching task in any
            // state.
            lock (this.Items)
            {
                foreach (clsPregressdgvItem Entity1 in this.Items)
                {
                    if (Entity1.enumUpDownDel == a)
                    {
                        b = true;
                        return b;
                    }
                }
            }
            return b;
        }
    }
}
