/*
 * Handles the local side of transfers for the progress control. It streams a file from an FTP
 * server to disk while reporting speed and progress for a grid item, and builds unused file,
 * folder and remote names by adding a number to the name. It also asks the user before replacing
 * local items and moves selected queue items to the front. DownloadFile depends on CheckStateExit,
 * GetItemSize, SetSpeed and SetProgress of this class. ReorderItems locks the shared Items list
 * while it moves entries, and NextOrder gives new items an order after all existing ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SELDABEX;
using zenmeVan.Properties;
using FluentFTP;

namespace zenmeVan
{
    public partial class UcProgress : System.Windows.Forms.UserControl, IProgress
    {
        /// <summary>
        /// Returns one more than the largest order in Items, or 1 when the list is empty; for
        /// example, orders 3 and 7 give 8.
        /// </summary>
        int NextOrder()
        {
            if (Items.Count == 0)
            {
                return 1;
            }
            else
                return Items.Max(e => e.order) + 1;
        }

        /// <summary>
        /// Returns true when neither an exception nor a stop request has set msg. Exceptions from
        /// GetFileSize, OpenRead or the FileStream constructor happen before the try block and
        /// reach the caller.
        /// </summary>
        bool DownloadFile(FluentFTP.FtpClient _ftp, string path, string fn, clsPregressdgvItem it)
        {
            long s;
            Stream sour = null;
            System.IO.FileStream fdest = null;
            int iBufferSize;

            s = _ftp.GetFileSize(fn);
            sour = _ftp.OpenRead(fn, FtpDataType.Binary);
            fdest = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);

            // The buffer size in KB depends on the remote size: 128 by default, 1024 above 10 MB,
            // and 4086 above 1 GB.
            iBufferSize = 128;
            if (s > 1024 * 1024 * 10)
            {
                iBufferSize = 1024;
            }
            if (s > 1024 * 1024 * 1024)
            {
                iBufferSize = 4086;
            }
            byte[] bt = new byte[iBufferSize * 1024];
            int newCount;
            string last = "";
            string nm = "";
            string msg = "";
            string title = ResourceStrings.StringLookup.GetString(9732);
            long ss = 0;
            long ssize2 = 0;

            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                while ((newCount = sour.Read(bt, 0, bt.Length)) > 0)
                {
                    // Checked before each chunk is written, so a stop request ends the loop. If
                    // bytes were already written, the streams are closed and the partial file is
                    // deleted.
                    if (CheckStateExit(it, true))
                    {
                        msg = ResourceStrings.StringLookup.GetString(14194) + title + ResourceStrings.StringLookup.GetString(14212);
                        if (ssize2 > 0)
                        {
                            sour.Close();
                            fdest.Close();
                            File.Delete(path);
                        }
                        break;
                    }

                    ss++;
                    ssize2 += newCount;
                    fdest.Write(bt, 0, newCount);
                    fdest.Flush();

                    // ss counts chunks since the last report and reaches 10 on the tenth one,
                    // which triggers a report and resets ss to 0, so speed is measured every 10
                    // chunks.
                    if (ss % 11 == 10)
                    {
                        // Average bytes per second since the start, with Math.Max guarding a zero
                        // elapsed time. For example, 20,971,520 bytes in 2000 ms gives 10,485,760,
                        // which is divided by 1024 and shown as 10240 with the first unit suffix.
                        long tmesec = ssize2 * 1000L / Math.Max(1L, stopwatch.ElapsedMilliseconds);
                        if (tmesec > 1024)
                        {
                            tmesec /= 1024;
                            nm = tmesec.ToString() + ResourceStrings.StringLookup.GetString(14222);
                        }
                        else
                        {
                            nm = tmesec.ToString() + ResourceStrings.StringLookup.GetString(14234);
                        }

                        // The grid is updated only when the speed text changes. The progress is
                        // the fraction of GetItemSize downloaded so far, formatted with a resource
                        // format string.
                        if (last != nm)
                        {
                            double rate = (double)ssize2 / Math.Max(1L, GetItemSize(it));
                            SetSpeed(it, nm);
                            SetProgress(it, rate.ToString(ResourceStrings.StringLookup.GetString(14104)));
                        }
                        last = nm;
                        ss = 0;
                    }

                    // Within each 10-chunk cycle this matches ss values 2, 5 and 8, so the loop
                    // sleeps three times per report.
                    if (ss % 3 == 2)
                    {
                        Thread.Sleep(5);
                    }
                }

                sour.Close();
                fdest.Close();
            }
            catch (Exception ex)
            {
                // The exception text becomes the result, so the method returns false, and any
                // stream that was opened is closed.
                msg = ex.Message;
                if (sour != null) sour.Close();
                if (fdest != null) fdest.Close();
            }

            return msg == "";
        }

        /// <summary>
        /// Splits the name at the last separator string and tries the number 1, then 2 and so on
        /// between two marker strings before that point. It returns the first path with no existing
        /// file, and if no separator is found, the number goes at the end.
        /// </summary>
        private string GetNExitFile(string a)
        {
            int p = a.LastIndexOf(ResourceStrings.StringLookup.GetString(8692));
            if (p < 0)
            {
                p = a.Length;
            }
            string left = a.Substring(0, p);
            string right = a.Substring(p);
            int n = 0;
            while (true)
            {
                n++;
                a = left + ResourceStrings.StringLookup.GetString(6810) + n.ToString() + ResourceStrings.StringLookup.GetString(6816) + right;
                if (File.Exists(a) == false)
                {
                    return a;
                }
            }
        }

        /// <summary>
        /// A marker found after position 0 cuts the path there, which drops an earlier numbered
        /// suffix. n is incremented before use, so the first candidate uses 2.
        /// </summary>
        private string GetNExitDir(string a)
        {
            int p = a.LastIndexOf(ResourceStrings.StringLookup.GetString(6810));
            if (p > 0)
            {
                a = a.Substring(0, p);
            }
            int n = 1;
            while (true)
            {
                n++;
                string dir = a + ResourceStrings.StringLookup.GetString(6810) + n.ToString() + ResourceStrings.StringLookup.GetString(6816);
                if (Directory.Exists(dir) == false)
                {
                    return dir;
                }
            }
        }

        /// <summary>
        /// Uses the same naming scheme as GetNExitFile but checks each candidate on the FTP server
        /// with FileExists, one request per try.
        /// </summary>
        public string GetNExitFileWeb(string fd, FluentFTP.FtpClient _ftp)
        {
            int num = fd.LastIndexOf(ResourceStrings.StringLookup.GetString(8692));
            if (num < 0)
            {
                num = fd.Length;
            }
            string left = fd.Substring(0, num);
            string right = fd.Substring(num);
            num = 0;
            while (true)
            {
                num++;
                fd = left + ResourceStrings.StringLookup.GetString(6810) + num.ToString() + ResourceStrings.StringLookup.GetString(6816) + right;
                if (_ftp.FileExists(fd) == false)
                {
                    return fd;
                }
            }
        }

        public void DoUp()
        {
        }

        /// <summary>
        /// 检测本地是否存文件
        /// </summary>
        public DialogResult CheckLocFile(List<DirFileInfo> lst, string dest)
        {
            string str1 = "", strdir = "", strfile = "";

            // Each entry is checked as a folder or a file according to ItemType. Existing paths
            // are added to str1 one per line, and the label of each kind found is kept.
            foreach (DirFileInfo df in lst)
            {
                string fp = df.Name;
                fp = global::SELDABEX.AppGlobals.CombinePath(dest, fp);

                if (df.ItemType == DirFileInfo.DiskItemType.Directory)
                {
                    if (System.IO.Directory.Exists(fp))
                    {
                        strdir = "已存在文件夹";
                        str1 += fp + "\r\n";
                    }
                }
                else
                {
                    if (File.Exists(fp))
                    {
                        strfile = "已存在文件";
                        str1 += fp + "\r\n";
                    }
                }
            }
            if (str1 != "")
            {
                // If both kinds exist, the labels are joined with a comma; otherwise only the one
                // found is used. If nothing exists, OK is returned without showing a dialog.
                if (strfile != "" && strdir != "")
                {
                    strdir += "，" + strfile;
                }
                else
                    strdir = strdir + strfile;

                str1 = "下列文件或文件夹【" + strdir + "】已经在你的电脑上存在，要替换吗？\r\n" + str1;

                DialogResult iRetFolder = global::SELDABEX.DialogHelper.ShowFile("提示", str1, FindForm());
                return iRetFolder;
            }
            else
                return System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Selected items get orders -1, -2 and so on, and each is inserted at index 0, so the last
        /// selected item ends up first.
        /// </summary>
        private void ReorderItems(object sender, EventArgs e)
        {
            List<clsPregressdgvItem> lst = GetSelectedItems();

            int order = 0;
            foreach (clsPregressdgvItem it in lst)
            {
                order--;
                it.order = order;
                lock (Items)
                {
                    Items.Remove(it);
                    Items.Insert(0, it);
                }
            }

            // For each selected item, one running item outside the selection is suspended and
            // stopped. With 2 selected and 3 running, the first two running items stop.
            List<clsPregressdgvItem> running = Items.ToList().FindAll(x => x.IsRun && !lst.Contains(x));
            for (int m = 0; m < lst.Count; m++)
            {
                if (m >= running.Count)
                {
                    return;
                }
                running[m].suspend = true;
                running[m].IsRun = false;
            }
        }

        private void OnPlaceholderClick(object sender, EventArgs e)
        {
        }

        private void OnControlResize(object sender, EventArgs e)
        {
            // Lays the grids out again to fit the new size of the control.
            ResizeGrids();
        }

        private void OnPlanTask(object sender, EventArgs e)
        {
            // Opens the planning task window modally, so this call blocks until it closes.
            zenmeVan.Planning_tasks.task_index frm = new zenmeVan.Planning_tasks.task_index();
            frm.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not when a finalizer
            // runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
