using System.Drawing;
using System.Windows.Forms;

namespace SELDABEX
{
    /// <summary>
    /// 消息窗口：标题、内容、按钮
    /// </summary>
    public class MsgWin : zenmeVan.FWinc
    {
        private Label 内容 = new Label();
        private FlowLayoutPanel 按钮栏 = new FlowLayoutPanel();

        public MsgWin()
        {
            ShowTitle = true;
            ShowBorderLine = true;
            ShowMiddleLine = true;
            ShowBorderColor = Color.FromArgb(0, 110, 0);
            ClientSize = new Size(380, 180);
            内容.Dock = DockStyle.Fill;
            内容.Padding = new Padding(12);
            内容.ForeColor = Color.White;
            按钮栏.Dock = DockStyle.Bottom;
            按钮栏.Height = 38;
            按钮栏.FlowDirection = FlowDirection.RightToLeft;
            Controls.Add(按钮栏);
            Controls.Add(内容);
            按钮栏.BringToFront();
            内容.BringToFront();
            Load += delegate
            {
                if (LocStation != Point.Empty) Location = LocStation;
                if (按钮栏.Controls.Count == 0) AddButton("确定", DialogResult.OK);
            };
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Content
        {
            get { return 内容.Text; }
            set { 内容.Text = value; }
        }

        /// <summary>
        /// 显示位置
        /// </summary>
        public Point LocStation { get; set; }

        public void AddButton(string text, DialogResult result)
        {
            Button b = new Button();
            b.Text = text;
            b.DialogResult = result;
            b.AutoSize = true;
            b.BackColor = Color.White;
            按钮栏.Controls.Add(b);
        }
    }
}
