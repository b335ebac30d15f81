/*
 * Runs the background queues of the FTP explorer panel, one loop each for removing and uploading
 * the entries held in ucPregress. BeginUpload starts an UploadJob on its own threads, and c_上传第一步
 * keeps taking upload entries, gives each its own UploadItemJob thread and refreshes the listing
 * once the queue goes quiet. c_删除 polls for delete entries and uses a new FTP connection for each
 * one. Both loops stop when c_是否在打开状态 turns false. c_删除 also stops when c_删除执行 is set, which
 * CancelAllTransfers does.
 */
using FluentFTP;
using SELDABEX;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;


namespace zenmeVan
{
    public partial class UcFTP : UcExplorer
    {
        /// <summary>
        /// Static, so every UcFTP instance shares it; BeginUpload clears it under a lock on the
        /// dictionary itself.
        /// </summary>
        public static Dictionary<string, FtpListItem[]> c_缓存list=new Dictionary<string, FtpListItem[]>();

        private void RefreshPathDeferred(string a)
        {
            RefreshCurPath(a);
        }

        /// <summary>
        /// 取消删除并结束操作
        /// </summary>
        private void CancelAllTransfers()
        {
            // Setting this flag makes c_删除 return at its next check, before the queue is cleared
            // and the operation ended.
            c_删除执行 = true;
            Thread.Sleep(500);
            ucPregress.Tb_Clear();
            Thread.Sleep(500);
            c_操作结束();
        }

        public void c_删除()
        { 
            // Polls once a second while there is no entry to delete or the queue is paused.
            while (true)
            {
                if (!c_是否在打开状态)
                    return;
                if (c_删除执行)
                    return;

                clsPregressdgvItem Rts = ucPregress.get_一条数据(enumUpDownDel.Del);
                if (Rts != null && !c_暂停执行)
                {
                    FtpClient ftp = c_获取新的ftp连接();
                    ftp.stop = false;

                    // An entry that is not an existing file is treated as a directory and goes to
                    // DeleteDirectory.
                    if (ftp.FileExists(remoteItemFullname(Rts)))
                    {
                        try
                        {
                            // The entry leaves the queue with true before the delete runs; a
                            // failure below removes it again with false.
                            ucPregress.RemoveItem(Rts, true);
                            ftp.DeleteFile(remoteItemFullname(Rts));
                            this.AddInfo("从Ftp服务器删除", "删除" + remoteItemFullname(Rts) + "成功", InfoType.message);
                        }
                        catch (Exception ex)
                        {
                            AddInfo("从Ftp服务器删除", "删除" + remoteItemFullname(Rts) + " 发生错误! " + ex.Message, InfoType.Warning);
                            ucPregress.RemoveItem(Rts, false);
                        }
                    }
                    else
                    {
                        try
                        {
                            ftp.DeleteDirectory(remoteItemFullname(Rts));
                            this.AddInfo("从Ftp服务器删除", "删除" + remoteItemFullname(Rts) + "成功", InfoType.message);
                        }
                        catch (Exception ex)
                        {
                            AddInfo("从Ftp服务器删除", "删除" + Rts.Name + " 发生错误! " + ex.Message, InfoType.Warning);
                            ucPregress.RemoveItem(Rts, false);
                        }
                    }

                    bool Lock0Taken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(ftpClientDi, ref Lock0Taken);
                        // Done under a lock on ftpClientDi because other threads use the same map.
                        ftpClientDi[ftp] = true;//让该任务 结束退出
                    }
                    finally
                    {
                        if (Lock0Taken) System.Threading.Monitor.Exit(ftpClientDi);
                    }
                }
                else
                {
                    Thread.Sleep(1000);
                }
            } 
        }

        /// <summary>
        /// 添加多文件到队列
        /// </summary>
        /// <param name="Source">待上传的条目</param>
        /// <param name="Dest">目标文件夹</param>
        public void BeginUpload(List<DirFileInfo> Source, string Dest)
        {
            UploadJob job = new UploadJob();
            job.Owner = this;
            job.Items = Source;
            job.ftpPath = Dest;
            // The cache is cleared even when the connection check below fails.
            lock (c_缓存list)
            {
                c_缓存list.Clear();
            }
            // Without a connection the job is dropped and no thread starts.
            if (!connected)
            {
                DialogHelper.ShowOk("提示", "未连接到FTP服务器！\r\n 是否选择【创建】左侧列表栏中的模板？", FindForm());
                return;
            }
            UploadRefreshPending = true;
            // Clears any cancel left by CancelAllTransfers so a later delete loop is not stopped
            // at once.
            c_删除执行 = false;//清理取消删除标记 

            job.Finished = false;
            //--启动此线程 第一步---遍历上传
            Thread th = new Thread(job.UploadItems);
            th.IsBackground = true;
            th.Start(); 
            //--启动此线程 第二步---找到任务并执行
            if (!IsUploading)
            {
                Thread th1 = new Thread(job.StartUpload);
                th1.IsBackground = true; 
                th1.Start();
            }
            UploadAdded = true;//有数据 了  
        }

        /// <summary>
        /// 线程执行
        /// </summary>
        public void c_上传第一步()
        {
            int busyWaits = 0;
            while (true)
            {
                if (!c_是否在打开状态)
                    return;

                if (!c_是否可以添加新线程())
                {
                    Thread.Sleep(50);
                    // At 50 ms per wait, 100 waits in a row (about 5 s) refresh the directory
                    // once. The count is then held at 101 and never reset here, so this refresh
                    // happens at most once per run of the loop.
                    busyWaits = busyWaits + 1;
                    if (busyWaits == 100)
                    {
                        busyWaits = 101;
                        RefreshDir(CurPath);
                    }
                    if (busyWaits > 101)
                        busyWaits = 101;
                    continue;
                }

                //待上传的对象 
                UploadItemJob job = new UploadItemJob();
                job.Owner = this;
                // While paused no entry is taken, so the item stays null and the steps below are
                // skipped.
                job.Item = c_暂停执行 ? null : ucPregress.get_一条数据(enumUpDownDel.Up); 

                // The queue is empty, so the directories gathered in filerdir are created now, and
                // then the set is emptied even if creation failed.
                if (job.Item == null && !c_暂停执行)
                {
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(filerdir, ref lockTaken);
                        if (filerdir.Count > 0)
                        {
                            FtpClient ftp = c_获取新的ftp连接();
                            ftp.stop = false;
                            try
                            {
                                foreach (var d in filerdir)
                                {
                                    if (!ftp.DirectoryExists(d.Value))
                                        ftp.CreateDirectory(d.Value);
                                }
                            }
                            catch { }
                        }
                        filerdir.Clear();
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            System.Threading.Monitor.Exit(filerdir);
                        }
                    }
                }

                if (job.Item != null && !c_暂停执行)
                {
                    Thread th = new Thread(job.Run);
                    th.IsBackground = true;
                    th.Start();
                    // Loops again at once without sleeping, so several entries can start in quick
                    // succession while thread slots are free.
                    continue;
                }

                // IdleSeconds grows by one per idle second, so the refresh waits for at least
                // three idle passes.
                if (UploadAdded && !c_暂停执行 && IdleSeconds > 2)
                {
                    UploadAdded = false;
                    RefreshDir(CurPath);
                }
                if (UploadRefreshPending && IdleSeconds > 2)
                {
                    // The pending refresh runs only once no upload entries remain.
                    if (!ucPregress.get_有无数据(enumUpDownDel.Up))
                    {
                        UploadRefreshPending = false;
                        RefreshDir(CurPath);
                    }
                }
                IdleSeconds++;
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="Rts"></param>
        public void UploadFile(clsPregressdgvItem Rts)
        {
            Thread th = null;
            UploadWorker worker = new UploadWorker();
            worker.Owner = this; 
            worker.NameExists = false;
            // The worker gets ten retries, and NameExists starts false.
            worker.RetriesLeft = 10;
            th = new Thread(worker.RunUpload); 
            th.IsBackground = true;
            // The thread is stored on the entry before it starts, so other code can reach it
            // through Rts.TaskThread.
            Rts.TaskThread = th; 
            th.Start(Rts);
        }
    }
}
