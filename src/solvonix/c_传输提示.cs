using System;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan.solvonix
{
    /// <summary>
    /// 传输时文件已存在的提示
    /// jieguoa：1 覆盖 3 跳过 5 续传 7 重命名（本次）；2 4 6 8 同样处理以后所有重名文件
    /// </summary>
    public class c_传输提示 : zenmeVan.FWinc
    {
        public int jieguoa = 3;
        private Label 提示 = new Label();
        private CheckBox 全部 = new CheckBox();
        private FlowLayoutPanel 按钮栏 = new FlowLayoutPanel();

        public string label
        {
            get { return 提示.Text; }
            set { 提示.Text = value; }
        }

        public c_传输提示()
        {
            ShowTitle = true;
            ShowBorderLine = true;
            ShowMiddleLine = true;
            ShowBorderColor = Color.FromArgb(0, 110, 0);
            Text = "文件已存在";
            ClientSize = new Size(460, 190);
            TopMost = true;
            提示.Dock = DockStyle.Fill;
            提示.Padding = new Padding(12);
            提示.ForeColor = Color.White;
            全部.Dock = DockStyle.Bottom;
            全部.Text = "以后的重名文件都这样处理";
            全部.ForeColor = Color.White;
            全部.Padding = new Padding(12, 0, 0, 0);
            按钮栏.Dock = DockStyle.Bottom;
            按钮栏.Height = 38;
            c_按钮("覆盖", 1);
            c_按钮("跳过", 3);
            c_按钮("续传", 5);
            c_按钮("重命名", 7);
            Controls.Add(按钮栏);
            Controls.Add(全部);
            Controls.Add(提示);
            按钮栏.BringToFront();
            全部.BringToFront();
            提示.BringToFront();
        }

        /// <summary>
        /// 模态显示。传输线程上调用时转到主窗体的线程上显示（界面只在一个线程上）
        /// </summary>
        public new DialogResult ShowDialog()
        {
            Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (main != null && main.InvokeRequired)
            {
                return (DialogResult)main.Invoke(new Func<DialogResult>(base.ShowDialog));
            }
            return base.ShowDialog();
        }

        private void c_按钮(string text, int jieguo)
        {
            Button b = new Button();
            b.Text = text;
            b.AutoSize = true;
            b.BackColor = Color.White;
            b.Click += delegate
            {
                jieguoa = 全部.Checked ? jieguo + 1 : jieguo;
                Close();
            };
            按钮栏.Controls.Add(b);
        }
    }
}
