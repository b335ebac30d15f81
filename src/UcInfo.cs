using System;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan
{
    /// <summary>
    /// 信息（日志）显示
    /// </summary>
    public class UcInfo : UserControl, IinfoShow
    {
        private RichTextBox infoBox;

        public UcInfo()
        {
            infoBox = new RichTextBox();
            infoBox.Dock = DockStyle.Fill;
            infoBox.ReadOnly = true;
            infoBox.BorderStyle = BorderStyle.None;
            infoBox.BackColor = Color.White;
            Controls.Add(infoBox);
        }

        /// <summary>
        /// 添加一行信息
        /// </summary>
        public void AddInfo(string head, string txt, InfoType infoType = InfoType.message, bool AddTime = false)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => AddInfo(head, txt, infoType, AddTime)));
                return;
            }
            string line = head + txt;
            if (AddTime)
            {
                line = DateTime.Now.ToString(DirFileInfo.TimeFormat) + " " + line;
            }
            infoBox.SelectionStart = infoBox.TextLength;
            infoBox.SelectionColor = infoType == InfoType.Error ? Color.Red : (infoType == InfoType.Warning ? Color.DarkOrange : Color.Black);
            infoBox.AppendText(line + Environment.NewLine);
            infoBox.ScrollToCaret();
        }
    }
}
