using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using FluentFTP;

namespace zenmeVan
{
    public partial class UcProgress : UserControl, IProgress
    {
        public UcProgress()
        {
            Items = new BindingList<clsPregressdgvItem>();
            DoneItems = new BindingList<clsPregressdgvItem>();
            FailedItems = new BindingList<clsPregressdgvItem>();
            ActiveThreads = new List<Thread>();
            activeFtpClients = new List<FtpClient>();
            activeColor = GetWhiteColor();
            inactiveColor = ColorFromRgb(224, 224, 224);
            UseMultiThread = true;
            WaitForThread = false;
            refreshInterval = 1000;
            InitializeComponent();
            UpdateStatusLabels();
        }

        /// <summary>
        /// 选中的传输项：0 开始  1 暂停  2 停止
        /// </summary>
        private void ControlSelectedTasks(int a)
        {
            if (a == 0)
            {
                StartSelectedTasks();
            }
            else if (a == 1)
            {
                PauseSelectedTasks();
            }
            else if (a == 2)
            {
                foreach (clsPregressdgvItem task in GetSelectedItems())
                {
                    TerminateItem(task);
                }
            }
            UpdateStatusLabels();
        }

        /// <summary>
        /// 失败的重新传输
        /// </summary>
        private void OnRetryErrorsClick(object sender, EventArgs e)
        {
            RetryFailedItems(sender, e);
            if (Errorcontinues != null)
            {
                InvokeProcess(Errorcontinues);
            }
        }

        internal static object LookupText(int a) => ResourceStrings.StringLookup.GetString(a);
    }
}
