/*
 * Handles events for an explorer user control. An inline name box on an overlay panel either
 * renames the selected item or creates a new one, depending on EditMode. Menu and toolbar clicks
 * are forwarded to upload, download, properties, settings, view and reconnect routines. Enter and
 * focus loss both finish an edit, so the renameActive field lets the Enter path suppress the
 * second finish that losing focus would cause.
 */
using SELDABEX;
using l10n;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan
{
    public partial class UcExplorer : UserControl, IExplorer
    {
        private void OnNameBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Enter commits the edit and sets renameActive, so OnNameBoxLeave, which fires when
            // the box loses focus, skips a duplicate rename or create.
            if (e.KeyCode == Keys.Return)
            {
                renameActive = true;

                // EditMode 99 means rename; any other mode creates a new item.
                if (EditMode == 99)
                {
                    RenameSelectedItem();
                    return;
                }
                else
                {
                    CreateNewItem();
                }
            }
            if (e.KeyCode == Keys.Escape)
            {
                // Escape empties the text before hiding the overlay, so if Leave then fires, both
                // RenameSelectedItem and CreateNewItem return early on the blank name.
                NameBox.Text = "";
                this.OverlayPanel.Visible = false;
            }
        }

        /// <summary>
        /// 修改名字
        /// </summary>
        private void RenameSelectedItem()
        {
            //原文件/文件夹
            DirFileInfo dfiOldFile = SelectedFile;
            if (dfiOldFile == null)
            {
                return;
            }
            OverlayPanel.Visible = false;
            //新编辑名称
            string sNewNamePart = NameBox.Text.Trim();
            if (sNewNamePart == "")
            {
                return;
            }
            //原文件/文件夹名称
            string sOldFileName = SelectedFile.Name;
            // Only an identical name is ignored; the comparison is exact and case-sensitive, so a
            // change in case alone still goes ahead.
            if (sOldFileName == sNewNamePart)
            {
                return;
            }

            if (dfiOldFile.IsFile)
            {
                //处理后缀
                string sNewExtension = "";
                try
                {
                    // Takes the tail of the new name from the last occurrence of the localized
                    // separator. If the separator is absent, LastIndexOf gives -1, Substring
                    // throws, and the extension stays empty.
                    sNewExtension = sNewNamePart.Substring(sNewNamePart.LastIndexOf((string)GetLocalizedText(8692)));
                }
                catch
                {
                    // ignored
                }

                //后缀是否改变
                bool bIsExChanged = sNewExtension != dfiOldFile.Extension;
                // A differing extension needs confirmation. For example, when the new name has no
                // separator, its empty extension differs from any non-empty old one, so the prompt
                // appears.
                if (bIsExChanged)
                {
                    string sMsg = l10n.Msg.sMsg_cover_target_path + @"""/" + GetItemExtension(dfiOldFile) + @""" with """ + sNewExtension + @""" ?";
                    bool bIsNo = (DialogHelper.ShowYesNo(Msg.sMsg, sMsg, this.FindForm()) == DialogResult.No);
                    if (bIsNo)
                    {
                        return;
                    }
                }
            }

            CallRename(this, SelectedFile, NameBox.Text.Trim());
        }

        //编辑框成功
        private void OnNameBoxLeave(object sender, EventArgs e)
        {
            // Set by the Enter path; clearing it here means only the first Leave after Enter is
            // swallowed.
            if (renameActive)
            {
                renameActive = false;
                return;
            }
            if (EditMode == 99)
            {
                RenameSelectedItem();
            }
            else
            {
                CreateNewItem();
            }
        }

        private void CreateNewItem()
        {
            OverlayPanel.Visible = false;
            if (NameBox.Text.Trim() == "")
            {
                return;
            }
            // In mode 1 the localized suffix is appended when the trimmed name lacks it, and the
            // result is written back into NameBox.
            if (EditMode == 1 && !NameBox.Text.Trim().EndsWith((string)GetLocalizedText(9206)))
            {
                NameBox.Text = NameBox.Text.Trim() + (string)GetLocalizedText(9206);
            }
            // Mode 0 passes the name as the first argument of DoNewFolderFile; every other mode
            // passes it as the second.
            if (EditMode == 0)
            {
                DoNewFolderFile(NameBox.Text.Trim(), "");
            }
            else
            {
                DoNewFolderFile("", NameBox.Text.Trim());
            }
        }

        private void OnPropertiesClick(object sender, EventArgs e)
        {
            ShowPerpety();
        }

        protected virtual void ShowPerpety()
        {
            Form_Perpety.Show(selectItems, this.FindForm(), null);
        }

        private void OnIdleHandlerOne(object sender, EventArgs e)
        {
        }

        private void OnUploadClick(object sender, EventArgs e)
        {
            DoUp();
        }

        private void OnDownloadClick(object sender, EventArgs e)
        {
            CallDown(this);
        }

        private void OnIdleHandlerTwo(object sender, EventArgs e)
        {
        }

        private void OnOpenClick(object sender, EventArgs e)
        {
            OnItemActivate(sender, e);
        }

        private void OnFtpSettingsClick(object sender, EventArgs e)
        {
            ShowFtpSettings(this.FindForm());
        }

        private void OnLargeIconsClick(object sender, EventArgs e)
        {
            listView.View = View.LargeIcon;
        }

        private void OnDetailsClick(object sender, EventArgs e)
        {
            SetListView(listView, View.Details);
        }

        private void OnSmallIconsClick(object sender, EventArgs e)
        {
            SetListView(listView, View.SmallIcon);
        }

        private void OnIdleHandlerThree(object sender, EventArgs e)
        {
        }

        private void OnSettingsClick(object sender, EventArgs e)
        {
            Setting();
        }

        private void OnIdleHandlerFour(object sender, EventArgs e)
        {
        }

        private void OnReconnectClick(object sender, EventArgs e)
        {
            reconnection();
        }

        /// <summary>
        /// Does nothing here unless a derived control overrides it.
        /// </summary>
        protected virtual void reconnection()
        {
        }

        private void OnRefreshViewClick(object sender, EventArgs e)
        {
            CallReconnection(this);
        }

        private void OnSettingsFromToolbar(object sender, EventArgs e)
        {
            Setting();
        }

        private void DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            Rectangle rect = new Rectangle();
            Point pos = new Point();
            using Font headerFont = new Font("微软雅黑", 9, FontStyle.Regular);
            using SolidBrush backBrush = new SolidBrush(Color.FromArgb(255, 255, 240));
            using SolidBrush textBrush = new SolidBrush(Color.FromArgb(56, 56, 56));
            if (listView.Columns.Count == 0)
            {
                return;
            }
            int cnt = listView.Columns.Count;
            rect.Y = 0;
            rect.Height = e.Bounds.Height - 1;
            pos.Y = 3;
            // Columns are laid out edge to edge from X=0. The first keeps its full width; each
            // later one starts one pixel past the previous rectangle's end and is one pixel
            // narrower. With widths 100 and 80, the rectangles span 0–100 and 101–180, so each
            // ends on the cumulative column edge with a one-pixel gap between them.
            for (int i = 0; i < cnt; i++)
            {
                if (i == 0)
                {
                    rect.X = 0;
                    rect.Width = listView.Columns[i].Width;
                }
                else
                {
                    rect.X += rect.Width;
                    rect.X += 1;
                    rect.Width = listView.Columns[i].Width - 1;
                }
                e.Graphics.FillRectangle(backBrush, rect);
                // Header text sits 3 pixels in from the rectangle's left edge and 3 pixels down.
                pos.X = rect.X + 3;
                e.Graphics.DrawString(listView.Columns[i].Text, headerFont, textBrush, pos);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components container is released only on explicit disposal, not on the
            // finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
