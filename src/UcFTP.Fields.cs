/*
 * Part of the UcFTP control: it declares the control's state fields, a static upload1 event, a
 * connection check, and the methods that manage the shared c_正在执行 list. The list object is itself
 * the lock, so c_是否可以添加新线程, c_添加新线程, c_清除线程, c_操作暂停 and c_操作结束 all block one another while any of
 * them runs. The capacity check and the add are separate calls, and each takes the lock on its
 * own.
 */
using FluentFTP;
using zenmeVan.ftp;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace zenmeVan
{
    public partial class UcFTP : UcExplorer
    {
        private Encoding TextEncoding;

        public UcExplorer ucLoc;

        public FtpClient _ftpClient;

        private int Port;

        private string CurrentDirectory;

        private string CurrentFileName;

        private string Password;

        public DataGridViewRow row;

        private object ConnectionLock;

        private object TransferLock;

        private object PendingLock;

        public int Totalthreads;

        public Dictionary<FtpClient, bool> ftpClientDi;

        private object ClientLock;

        public Dictionary<string, FileItem> fileLista;

        public Dictionary<string, FileItem> implementfileLista;

        public Dictionary<string, FileItem> failfileLista;

        public Dictionary<string, string> filerdir;

        public int UploadConflictChoice;

        public int DownloadConflictChoice;

        public object c_重名提示锁;

        private bool AutoReconnect;

        public FtpRemoteExists c_existsMode;

        public List<clsPregressdgvItem> c_正在执行;

        public int c_最多实行线程;

        public bool c_是否在打开状态;

        public bool c_暂停执行;

        public bool c_删除执行;

        public bool c_是否在刷新目录;

        public string c_缓存本地路径;

        public string c_缓存ftp路径;

        public bool c_缩减右键功能;

        public string sj;

        /// <summary>
        /// Backing field for upload1. It is static, so one handler list is shared by every UcFTP
        /// instance. The attribute hides it from debugger variable views.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ParocessDelegate UploadHandlers;

        public bool WorkingDirectorybool;

        public FtpEncryptionMode encryption;

        public FtpDataConnectionType dataType;

        public FtpDataType DownloadDataType;

        public string key;

        public string c_ftp所在位置;

        private Thread InternetCheckThread;

        private FtpSettings SessionSettings;

        private Thread RefreshThread;

        private IContainer Components;

        private bool IsBusy;

        private bool IsClosing;

        private int MaxRetries;

        public string DestinationPath;

        private bool IsDeleting;

        public FtpLocalExists c_existsModeb;

        public Dictionary<string, string> c_ftpDel;

        private bool IsUploading;

        private bool UploadAdded;

        private int IdleSeconds;

        private bool UploadRefreshPending;

        [Description("上传文件")]
        [Browsable(true)]
        [Category("rentarel")]
        public static event ParocessDelegate upload1
        {
            add
            {
                // Lock-free add. Read the current delegate, build a combined copy, and publish it
                // with CompareExchange only if the field still holds the value that was read. If
                // another thread swapped the field in the meantime, the returned value differs,
                // and the loop retries from that newer value. This way no concurrent subscription
                // is lost.
                ParocessDelegate parocessDela = UploadHandlers;
                ParocessDelegate parocessDela1;
                do
                {
                    parocessDela1 = parocessDela;
                    ParocessDelegate parocessDela2 = (ParocessDelegate)Delegate.Combine(parocessDela1, value);
                    parocessDela = Interlocked.CompareExchange<ParocessDelegate>(ref UploadHandlers, parocessDela2, parocessDela1);
                }
                while ((object)parocessDela != (object)parocessDela1);
            }
            remove
            {
                // Mirrors the add loop, using Delegate.Remove. Removing the last handler leaves
                // the field null, and removing a handler that was never added leaves the list as
                // it was.
                ParocessDelegate parocessDela = UploadHandlers;
                ParocessDelegate parocessDela1;
                do
                {
                    parocessDela1 = parocessDela;
                    ParocessDelegate parocessDela2 = (ParocessDelegate)Delegate.Remove(parocessDela1, value);
                    parocessDela = Interlocked.CompareExchange<ParocessDelegate>(ref UploadHandlers, parocessDela2, parocessDela1);
                }
                while ((object)parocessDela != (object)parocessDela1);
            }
        }

        private bool connected
        {
            get
            {
                // Reports false both when no client has been created and when the client exists
                // but is not connected, so callers need no separate null check.
                if (_ftpClient == null || !_ftpClient.IsConnected)
                    return false;
                return true;
            }
        }

        public bool c_是否可以添加新线程()
        {
            List<clsPregressdgvItem> obj = this.c_正在执行;
            bool lockTaken = false;
            bool result;
            try
            {
                // Passing lockTaken to Monitor.Enter lets the finally block release the lock only
                // if it was actually acquired, even if an exception is raised during entry.
                Monitor.Enter(obj, ref lockTaken);
                // True only while the count is strictly below the limit. For example, with
                // c_最多实行线程 = 3, counts 0–2 give true and 3 gives false. A limit of 0 or less
                // always gives false.
                result = this.c_正在执行.Count < this.c_最多实行线程;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(obj);
                }
            }

            return result;
        }

        public bool c_添加新线程(clsPregressdgvItem dr_线程列表)
        {
            List<clsPregressdgvItem> obj;
            bool lockTaken;
            bool result;
            obj = this.c_正在执行;
            lockTaken = false;
            try
            {
                Monitor.Enter(obj, ref lockTaken);
                // Duplicates are refused. An item already in the list makes the method return
                // false and leaves the list unchanged, so each item can be counted against the
                // limit only once. Contains uses the item type's default equality.
                if (!this.c_正在执行.Contains(dr_线程列表))
                {
                    this.c_正在执行.Add(dr_线程列表);
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(obj);
                }
            }

            return result;
        }

        public bool c_清除线程(clsPregressdgvItem dr_线程列表)
        {
            List<clsPregressdgvItem> obj = this.c_正在执行;
            bool lockTaken = false;
            bool result;
            try
            {
                Monitor.Enter(obj, ref lockTaken);
                // List.Remove removes the first match and returns false when the item is absent,
                // so calling this twice for the same item is harmless.
                result = this.c_正在执行.Remove(dr_线程列表);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(obj);
                }
            }

            return result;
        }

        public void c_操作暂停(bool b)
        {
            List<clsPregressdgvItem> obj = this.c_正在执行;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(obj, ref lockTaken);
                // Sets suspend to b on the items in the list at this moment. Items added
                // afterwards keep whatever value they already had.
                foreach (clsPregressdgvItem item in c_正在执行)
                    item.suspend = b;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(obj);
                }
            }
        }

        public void c_操作结束()
        {
            List<clsPregressdgvItem> obj = c_正在执行;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(obj, ref lockTaken);
                // Only sets IsForceTerminal on the current items. Nothing is removed from the list
                // here, so the items keep counting against c_最多实行线程 until c_清除线程 is called for
                // each one.
                foreach (clsPregressdgvItem item in c_正在执行)
                    item.IsForceTerminal = true;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(obj);
                }
            }
        }
    }
}
