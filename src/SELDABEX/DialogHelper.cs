using System;
using System.Windows.Forms;

namespace SELDABEX
{
    /// <summary>
    /// 消息对话框
    /// </summary>
    public static class DialogHelper
    {
        public static DialogResult ShowOk(string title, string content, Form owner)
        {
            return Show(title, content, owner, "确定", DialogResult.OK);
        }

        public static DialogResult ShowYesNo(string title, string content, Form owner)
        {
            return Show(title, content, owner, "是", DialogResult.Yes, "否", DialogResult.No);
        }

        public static DialogResult ShowOkCancel(string title, string content, Form owner)
        {
            return Show(title, content, owner, "确定", DialogResult.OK, "取消", DialogResult.Cancel);
        }

        /// <summary>
        /// 文件已存在：重命名(OK) 替换(Ignore) 跳过(Retry) 取消(Cancel)
        /// </summary>
        public static DialogResult ShowFile(string title, string content, Form owner)
        {
            return Show(title, content, owner, "重命名", DialogResult.OK, "替换", DialogResult.Ignore, "跳过", DialogResult.Retry, "取消", DialogResult.Cancel);
        }

        private static DialogResult Show(string title, string content, Form owner, params object[] buttons)
        {
            if (owner != null && owner.InvokeRequired)
                return (DialogResult)owner.Invoke(new Func<DialogResult>(() => Show(title, content, owner, buttons)));
            using (MsgWin w = new MsgWin())
            {
                w.Title = title;
                w.Content = content;
                //按钮从右往左排，倒序加入
                for (int i = buttons.Length - 2; i >= 0; i -= 2)
                    w.AddButton((string)buttons[i], (DialogResult)buttons[i + 1]);
                w.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                return w.ShowDialog(owner);
            }
        }
    }
}
