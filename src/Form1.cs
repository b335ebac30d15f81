using zenmeVan.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using System.Web.Script.Serialization;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using FluentFTP;
using zenmeVan.solvonix;
using System.Management;

namespace zenmeVan
{
    public partial class Form1 : Form
    {
        private void OnFormLoadNoOp(object a, EventArgs b)
        {
            
        }

        private void OnRefreshClick(object a, EventArgs b)
        {
            tianjiashuju();
        }

        private void OnAddTaskClick(object a, EventArgs b)
        {
            Planning_tasks.task_index 任务管理窗口 = new Planning_tasks.task_index();
            任务管理窗口.ShowDialog();
        }

        private void OnEditTaskClick(object a, EventArgs b)
        {
           
            Planning_tasks.task_index 任务管理窗口 = new Planning_tasks.task_index();
            ShowTaskWindow(任务管理窗口);
        }

        private void OnFocusSearchBox(object a, EventArgs b)
        {
            if (jh)
            {
                HostTextBox.Focus();
                jh = false;

            }
        }

        private void OnImportFileClick(object a, EventArgs b)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            SetDialogTitle(openFileDialog1, ResourceStrings.StringLookup.GetString(18106));
            SetRestoreDirectory(openFileDialog1, true);
            openFileDialog1.ShowHelp = false;
            SetInitialDirectory(openFileDialog1, GetStartupPath());
            SetRestoreDirectory(openFileDialog1, true);
            openFileDialog1.Filter = ((string)GetLocalizedString(18130));
            SetDialogFileName(openFileDialog1, (string)GetLocalizedString(18322));
            DialogResult result = openFileDialog1.ShowDialog();
            var hasFileName = false;//用来判断文件路径是否正确
            var boolYes = result == DialogResult.OK;

            if (!string.IsNullOrEmpty(openFileDialog1.FileName))
            {
                hasFileName = true;
            }
            if (boolYes && hasFileName)
            {
                //选中的文件路径及名称
                LoadCsvFile(openFileDialog1.FileName);
                DisposeDialog(openFileDialog1);

            }

        }

        public void LoadCsvFile(string p)
        {
            
            string str;
            bool isText;
            try
            {
                String extension = Path.GetExtension(p).ToLower();

                if (extension == (string)GetLocalizedString(9206))
                {
                    isText = true;
                }
                else
                {
                    isText = false;
                }
                if (isText)
                {
                    Encoding endcode = FtpConfigSync.FtpSettingsManager.DetectFileEncoding(p);
                    str = File.ReadAllText(p, endcode);
                    if (IsNotEqual(str, ""))
                    {
                        if (IsEncryptedContent(str))
                        {
                            str = FtpConfigSync.FtpSettingsManager.DecryptDes(str, (string)GetLocalizedString(18330), (string)GetLocalizedString(18350));
                        }

                        String[] strs = (string[])SplitStringWithOptions(str, new string[] { (string)GetLocalizedString(846) }, StringSplitOptions.RemoveEmptyEntries);
                        ImportRows(strs);
                    }

                }
                else
                {
                    List<string[]> list = SpreadsheetConversion.SpreadsheetReader.ReadRows(p);
                    List<string> list1 = new List<string>();
                    foreach (String[] item in list)
                    {
                        if (item[3] == "" || !TextMatches(item[3], (string)GetLocalizedString(8692)))
                        {
                            continue;
                        }
                        list1.Add(string.Join((string)GetLocalizedString(604), item));
                    }

                    string[] 解析 = list1.ToArray();
                    NormalizeRows(解析);
                    ImportRows(解析);
                }

            }
            catch (Exception f)
            {

                MessageBox.Show(f.ToString());
            }



        }

        private void Form1_FormClosed(object a, EventArgs b)
        {
            Form1_Closed();
        }

        private void Form1_Resize(object a, EventArgs b)
        {
            if (IsWindowMinimized())
            {
                this.Hide();
                SetTopMost(c_锁屏窗口, false);
                ShowLockWindow(c_锁屏窗口);
                Thread thread = new Thread(c_锁屏刷新);
                thread.IsBackground = true;
                StartThread(thread);
            }
            if (!mainSplitContainer.Panel2Collapsed && this.Width > 300)
            {
                mainSplitContainer.SplitterDistance = this.Width - 63;
            }
        }
    }
}
