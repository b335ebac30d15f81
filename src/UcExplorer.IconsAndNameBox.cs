/*
 * Supplies the icons and the inline name box for the explorer list. Default drive and file icons
 * are built once from `_imageListDefault` and cached, and `getFileIcon` picks an image by
 * extension or falls back to the cached file icon. The context-menu handlers set `EditMode` (0, 1
 * or 2 for new items, 99 for rename). `RefreshEditBox` or `beginEdit` then positions the overlay
 * through `ShowNameBox`, fills `NameBox` and selects part of its text. `AddInfo` sends messages to
 * `ucInfo` when it exists, and to `ShowInfo` otherwise.
 */
using FluentFTP;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan

{
    public partial class UcExplorer : UserControl, IExplorer
    {
        /// <summary>
        /// Built on first read and then cached. If the image list has no entry yet, it pauses half
        /// a second and tries once more; if the entry is still missing, the property returns null
        /// and tries again on the next read.
        /// </summary>
        protected Icon defaultDiscIcon
        {
            get
            {
                if (_defaultDiscIcon == null)
                {
                    var b = _imageListDefault.Images["drive.bmp"];
                    if (b == null)
                    {
                        System.Threading.Thread.Sleep(500);
                        b = _imageListDefault.Images["drive.bmp"];
                    }
                    if (b != null)
                        _defaultDiscIcon = (Icon)Icon.FromHandle(((Bitmap)b).GetHicon()).Clone();
                }
                return _defaultDiscIcon;
            }
        }
        /// <summary>
        /// Same lazy, single-retry pattern as `defaultDiscIcon`. `getFileIcon` returns this when no
        /// extension matches.
        /// </summary>
        protected Icon defaultFileIcon
        {
            get
            {
                if (_defaultFileIcon == null)
                {
                    var b = _imageListDefault.Images["file.bmp"];
                    if (b == null)
                    {
                        System.Threading.Thread.Sleep(500);
                        b = _imageListDefault.Images["file.bmp"];
                    }
                    if (b != null)
                        _defaultFileIcon = Icon.FromHandle(((Bitmap)b).GetHicon());
                }
                return _defaultFileIcon;
            }
        }
        /// <summary>
        /// 获取文件对应的图标
        /// </summary>
        /// <param name="ext">扩展名</param>
        /// <returns>图标</returns>
        protected Icon getFileIcon(string ext)
        {
            Icon re = null;
            // The extension is upper-cased before every comparison, so only the caller's casing is
            // normalised. A null `ext` throws here. The checks are independent `if`s, so if
            // several matched, the last one would win.
            if (ext.ToUpper() == ResourceStrings.StringLookup.GetString(8880))
            {
                IntPtr hIcon = ((Bitmap)_imageListDefault.Images[ResourceStrings.StringLookup.GetString(8892)]).GetHicon();
                // `Clone` is called before `DestroyIcon` releases the handle that `GetHicon`
                // created. The returned icon is the clone, not the `Icon` wrapping that handle.
                re = (Icon)Icon.FromHandle(hIcon).Clone();
                NativeMethods.Win32Api.DestroyIcon(hIcon);
            }
            // Two extensions share this branch and map to one image key.
            if ((ext.ToUpper() == ResourceStrings.StringLookup.GetString(8912))
               || (ext.ToUpper() == ResourceStrings.StringLookup.GetString(8924))
                )
            {
                IntPtr hIcon = ((Bitmap)_imageListDefault.Images[ResourceStrings.StringLookup.GetString(8430)]).GetHicon();
                re = (Icon)Icon.FromHandle(hIcon).Clone();
                NativeMethods.Win32Api.DestroyIcon(hIcon);
            }
            if (ext.ToUpper() == ResourceStrings.StringLookup.GetString(8936))
            {
                IntPtr hIcon = ((Bitmap)_imageListDefault.Images[ResourceStrings.StringLookup.GetString(8948)]).GetHicon();
                re = (Icon)Icon.FromHandle(hIcon).Clone();
                NativeMethods.Win32Api.DestroyIcon(hIcon);
            }
            if (ext.ToUpper() == ResourceStrings.StringLookup.GetString(8968))
            {
                IntPtr hIcon = ((Bitmap)_imageListDefault.Images[ResourceStrings.StringLookup.GetString(8980)]).GetHicon();
                re = (Icon)Icon.FromHandle(hIcon).Clone();
                NativeMethods.Win32Api.DestroyIcon(hIcon);
            }
            if ((ext.ToUpper() == ResourceStrings.StringLookup.GetString(9000))
               || (ext.ToUpper() == ResourceStrings.StringLookup.GetString(9012))
                )
            {
                // This branch and the next one look up the same image key, so four extensions end
                // up with one icon.
                IntPtr hIcon = ((Bitmap)_imageListDefault.Images[ResourceStrings.StringLookup.GetString(9026)]).GetHicon();
                re = (Icon)Icon.FromHandle(hIcon).Clone();
                NativeMethods.Win32Api.DestroyIcon(hIcon);
            }
            if ((ext.ToUpper() == ResourceStrings.StringLookup.GetString(9046))
               || (ext.ToUpper() == ResourceStrings.StringLookup.GetString(6418))
                )
            {
                IntPtr hIcon = ((Bitmap)_imageListDefault.Images[ResourceStrings.StringLookup.GetString(9026)]).GetHicon();
                re = (Icon)Icon.FromHandle(hIcon).Clone();
                NativeMethods.Win32Api.DestroyIcon(hIcon);
            }
            // A null result means no branch matched. The cached default is then used, and it may
            // itself be null if its image never loaded.
            if (re == null)
                re = defaultFileIcon;
            return re;
        }

        #region selected item event for show file path 
        void OnDrawItem(object s, DrawListViewItemEventArgs e)
        {
            ListViewItem check = e.Item;
            if (check.Index >= listView.TopItem.Index && check.Index < listView.TopItem.Index)
            {
                PathComboBox.Text = PathComboBox.Text + check.Index.ToString() + ResourceStrings.StringLookup.GetString(604);
            }
            // Lets the list view paint the item itself after the check above.
            e.DrawDefault = true;
        }
        void OnDrawSubItem(object s, DrawListViewSubItemEventArgs e)
        {
        }
        /// <summary>
        /// Places the overlay holding `NameBox` over the row being edited. A null item puts it at
        /// `HeaderPoint.Y` instead.
        /// </summary>
        void ShowNameBox(ListViewItem item)
        {
            int top = 0;
            if (item == null)
                top = HeaderPoint.Y;
            else
                top = item.Bounds.Top + listView.Top;

            OverlayPanel.Visible = true;
            OverlayPanel.BringToFront();

            // Leaves room for the row's icon. For example, if `GetWinScale` returns 1.5, the
            // offset is 24 pixels, and the box is the first column's width minus 24.
            int imagesHight = (int)(16f * GetWinScale());
            NameBox.Font = listView.Font;
            NameBox.Left = imagesHight;
            NameBox.Width = listView.Columns[0].Width - imagesHight;

            OverlayPanel.Top = top;
        }
        #endregion

        #region compent
        public void AddInfo(String Head, string txt, InfoType infoType = InfoType.message
            )
        {
            // Every head gets the same looked-up prefix, whichever of the two outputs is used.
            Head = ResourceStrings.StringLookup.GetString(122) + Head;
            if (ucInfo != null)
            {
                ucInfo.AddInfo(Head, txt, infoType
                    , false
                    );
                return;
            }
            else
            {
                ShowInfo(Head + txt);
            }
        }
        #endregion

        public void RefreshCurPath(string wantPath)
        {
            // The assignment is wrapped in a lambda for `MethGuiInvoker`, so when `CurPath`
            // changes depends on that helper.
            this.MethGuiInvoker(() =>
            {
                CurPath = wantPath;
            });
        }

        #region Context menu Event 
        void OnNewFolderClick(object sender, EventArgs e)
        {
            EditMode = 0;
            RefreshEditBox();
        }
        void OnNewTextFileClick(object sender, EventArgs e)
        {
            EditMode = 1;
            RefreshEditBox();
        }
        void OnNewBlankFileClick(object sender, EventArgs e)
        {
            EditMode = 2;
            RefreshEditBox();
        }
        /// <summary>
        /// Shared by the three "new" commands. Unlike `beginEdit`, it does not require a focused
        /// item or a single selection. With no focused item, the box appears at the header
        /// position.
        /// </summary>
        void RefreshEditBox()
        {
            // No name box is opened while this directory is the current path.
            if (CurPath == @"C:\Windows\System32")
                return;

            ShowNameBox(FocusedItem);
            if (EditMode == 0)
            {
                NameBox.Text = ResourceStrings.StringLookup.GetString(9106);
            }
            if (EditMode == 1)
            {
                NameBox.Text = ResourceStrings.StringLookup.GetString(9120);
            }
            if (EditMode == 2)
            {
                NameBox.Text = ResourceStrings.StringLookup.GetString(9140);
            }
            NameBox.Focus();
            NameBox.SelectionStart = 0;
            // In mode 1 only the first four characters are selected, so typing replaces that part
            // of the suggested name. The other modes select the whole text.
            if (EditMode == 1)
                NameBox.SelectionLength = 4;
            else
                NameBox.SelectAll();
        }

        /// <summary>
        /// Used for rename. It opens the box only when there is a focused item, a non-blank current
        /// path other than the blocked directory, and exactly one selected item.
        /// </summary>
        void beginEdit()
        {
            if (FocusedItem == null)
                return;
            if (CurPath == null)
                return;
            if (CurPath == @"C:\Windows\System32" || CurPath.Trim() == "")
                return;
            if (selectItems.Count != 1)
                return;

            // The overlay is shown before the text is set and focused, because WinForms does not
            // give focus to a control inside a hidden panel.
            ShowNameBox(FocusedItem);
            // If the tag is not a `DirFileInfo`, `SelectedFile` becomes null and rename mode
            // leaves the box's text unchanged.
            SelectedFile = FocusedItem.Tag as DirFileInfo;
            if (EditMode == 99 && SelectedFile != null)
            {
                NameBox.Text = SelectedFile.Name;
            }
            if (EditMode == 0)
            {
                NameBox.Text = ResourceStrings.StringLookup.GetString(9106);
            }
            if (EditMode == 1)
            {
                NameBox.Text = ResourceStrings.StringLookup.GetString(9120);
            }
            if (EditMode == 2)
            {
                NameBox.Text = ResourceStrings.StringLookup.GetString(9140);
            }
            NameBox.Focus();
            NameBox.SelectionStart = 0;
            if (EditMode == 1)
                NameBox.SelectionLength = 4;
            else
                NameBox.SelectAll();
        }
        void OnRenameClick(object sender, EventArgs e)
        {
            EditMode = 99;
            beginEdit();
        }
        #endregion
    }
}
