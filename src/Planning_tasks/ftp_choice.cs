using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FtpConfigSync;

namespace zenmeVan.Planning_tasks
{
    /// <summary>
    /// 从已保存的FTP账号中选择一个(双击选中)
    /// </summary>
    public class ftp_choice : zenmeVan.FWinc
    {
        //选中的FTP服务器访问凭据
        public string _Server = "";
        public string _HostUser = "";
        public string _HostPassword = "";
        //负责人
        public string _fzr = "";
        //列表中每一行对应的账号
        private List<string[]> c_账号 = new List<string[]>();
        private ListBox listBox1;

        public ftp_choice()
        {
            listBox1 = new ListBox();
            listBox1.Dock = DockStyle.Fill;
            listBox1.BackColor = Color.White;
            listBox1.DoubleClick += new EventHandler(this.listBox1_DoubleClick);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(420, 320);
            this.Controls.Add(listBox1);
            this.Controls.SetChildIndex(listBox1, 0);
            ShowBorderColor = Color.FromArgb(0, 110, 0);
            ShowBorderLine = true;
            ShowMax = false;
            ShowMin = false;
            ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择FTP账号";
            foreach (KeyValuePair<string, string[]> s in FtpSettingsManager.FtpHostEntries)
            {
                c_账号.Add(s.Value);
                listBox1.Items.Add(c_取值(s.Value, 3) + ":" + c_取值(s.Value, 4) + "  " + c_取值(s.Value, 5) + "  " + c_取值(s.Value, 1));
            }
        }

        private static string c_取值(string[] v, int i)
        {
            return i < v.Length ? v[i] : "";
        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex < 0)
            {
                return;
            }
            string[] v = c_账号[listBox1.SelectedIndex];
            _Server = c_取值(v, 3) + ":" + c_取值(v, 4);
            _HostUser = c_取值(v, 5);
            _HostPassword = c_取值(v, 6);
            _fzr = c_取值(v, 1);
            this.Close();
        }
    }
}
