using System;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan.ftp
{
    /// <summary>
    /// FTP窗口：每个打开的服务器一个 FtpExplorer（在 booy 里），左侧列表切换/关闭
    /// </summary>
    public class FtpForm : Form
    {
        public Panel booy;
        public Panel Leftbooy;
        public Panel panel6;
        public Label label1;
        public zenmeVan.solvonix._c_Controllist _c_Controllist1;

        public FtpForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 该服务器是否已经打开
        /// </summary>
        public bool c_是否以打开(string name, string title)
        {
            foreach (FtpExplorer f in booy.Controls)
            {
                if (f.text == title)
                    return true;
            }
            return false;
        }

        //点击列表：显示该服务器
        private void c_选择(string id, string text)
        {
            foreach (FtpExplorer f in booy.Controls)
                f.Visible = f.Name == id;
            label1.Text = text;
            Text = text;
        }

        //点击关闭：关闭该服务器
        private void c_关闭(string id)
        {
            foreach (FtpExplorer f in booy.Controls)
            {
                if (f.Name == id)
                {
                    booy.Controls.Remove(f);
                    f.close();
                    break;
                }
            }
            _c_Controllist1.Remove(id);
            if (booy.Controls.Count == 0)
            {
                Close();
                return;
            }
            FtpExplorer first = (FtpExplorer)booy.Controls[0];
            c_选择(first.Name, first.text);
        }

        private void booy_Resize(object sender, EventArgs e)
        {
            foreach (Control f in booy.Controls)
                f.Size = new Size(booy.Width + 4, booy.Height);
        }

        private void FtpForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            FtpExplorer[] all = new FtpExplorer[booy.Controls.Count];
            booy.Controls.CopyTo(all, 0);
            foreach (FtpExplorer f in all)
                f.close();
        }

        private void InitializeComponent()
        {
            booy = new Panel();
            Leftbooy = new Panel();
            panel6 = new Panel();
            label1 = new Label();
            _c_Controllist1 = new zenmeVan.solvonix._c_Controllist();
            SuspendLayout();
            // Leftbooy
            Leftbooy.Controls.Add(_c_Controllist1);
            Leftbooy.Dock = DockStyle.Left;
            Leftbooy.Width = 200;
            // _c_Controllist1
            _c_Controllist1.Dock = DockStyle.Fill;
            _c_Controllist1.Totalint = 22;
            _c_Controllist1.toolTipbool = true;
            _c_Controllist1.textColor = Color.White;
            _c_Controllist1.choice += c_选择;
            _c_Controllist1.aclose += c_关闭;
            _c_Controllist1.after += (id, text, ima) => { };
            // panel6
            panel6.BackColor = Color.FromArgb(0, 110, 0);
            panel6.Dock = DockStyle.Left;
            panel6.Width = 2;
            // label1
            label1.Dock = DockStyle.Top;
            label1.Height = 24;
            label1.ForeColor = Color.White;
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // booy
            booy.Dock = DockStyle.Fill;
            booy.Resize += booy_Resize;
            // FtpForm
            BackColor = Color.FromArgb(44, 173, 78);
            ClientSize = new Size(1481, 780);
            Controls.Add(booy);
            Controls.Add(label1);
            Controls.Add(panel6);
            Controls.Add(Leftbooy);
            StartPosition = FormStartPosition.Manual;
            Text = "FTP";
            FormClosing += FtpForm_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
