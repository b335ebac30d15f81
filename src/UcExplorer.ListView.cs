using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;


namespace zenmeVan
{
    public partial class UcExplorer : UserControl, IExplorer
    {
        // Methods
        private void OnListScrolled(object sender, ScrollEventArgs e)
        {
            bool flag = this.refreshPending;
            if (!flag)
            {
                this.Dorefreshlist(this.ListItem_Cur);
            }
        }

        private void OnScrollIdle(object sender, ScrollEventArgs e)
        {
        }

        private void OnViewChanged(object sender, EventArgs e)
        {
        }

        protected int ListViewMaxR
        {
            get
            {
                bool flag = this.itemHeight == 0;
                System.Drawing.SizeF sizeF;
                int result;
                if (flag)
                {
                    using Graphics graphics = this.listView.CreateGraphics();
                    sizeF = graphics.MeasureString("国宏高速", this.listView.Font);
                    this.itemHeight = (int)Math.Floor((double)sizeF.Height);
                }
                int value = (this.listView.Height - this.itemHeight - 5) / this.itemHeight;
                result = value;
                return result;
            }
        }

        protected float GetWinScale()
        {
            Graphics graphics = this.CreateGraphics();
            int num = (int)graphics.DpiX;
            bool flag = num == 96;
            float result;
            if (flag)
            {
                result = 1f;
            }
            else
            {
                bool flag2 = num == 120;
                if (flag2)
                {
                    result = 1.25f;
                }
                else
                {
                    bool flag3 = num == 144;
                    if (flag3)
                    {
                        result = 1.5f;
                    }
                    else
                    {
                        bool flag4 = num == 192;
                        if (flag4)
                        {
                            result = 2f;
                        }
                        else
                        {
                            result = 1f;
                        }
                    }
                }
            }
            return result;
        }

        private ListViewItem BuildListViewItem(DirFileInfo item)
        {
            ListViewItem listViewItem = new ListViewItem();
            bool flag = item == null;
            if (flag)
            {
                return listViewItem;
            }
            listViewItem.ImageIndex = 3;
            bool flag2 = item.ItemType == DirFileInfo.DiskItemType.Directory;
            if (flag2)
            {
                listViewItem.ImageIndex = 2;
            }
            string text = ResourceStrings.StringLookup.GetString(6848);
            bool flag3 = item.ItemType == DirFileInfo.DiskItemType.Link;
            if (flag3)
            {
                text = ResourceStrings.StringLookup.GetString(8586);
            }
            bool flag4 = item.ItemType == DirFileInfo.DiskItemType.File;
            if (flag4)
            {
                text = item.Extension;
            }
            string fullName = this.GetItemFullName(item);
            string typeText = text;
            string value3 = this.GetItemSize(item);
            string value4 = this.GetItemModifyTime(item);
            bool flag5 = this.IsItemDisc(item);
            if (flag5)
            {
                typeText = (string)this.GetLocalizedText(6858);
                value4 = this.GetItemDriveTotalSpace(item);
            }
            listViewItem.Name = fullName;
            listViewItem.Text = this.GetItemName(item);
            listViewItem.SubItems.Add(typeText);
            listViewItem.SubItems.Add(value3);
            listViewItem.SubItems.Add(value4);
            bool flag6 = this.IsItemWeb(item);
            if (flag6)
            {
                listViewItem.SubItems.Add(this.GetItemPower(item));
            }
            listViewItem.Tag = item;
            return listViewItem;
        }

        private void OnCopyClick(object sender, EventArgs e)
        {
            this.DoCopy();
        }

        private void OnListMouseClick(object sender, MouseEventArgs e)
        {
            this.clickHandled = false;
            this.Flag_ML = true;
            ListViewItem item = this.listView.GetItemAt(e.Location.X, e.Location.Y);
            bool flag = item == null;
            if (flag)
            {
                foreach (ListViewItem current in this.ListItem_Cur.FindAll((ListViewItem f) => f.Selected))
                {
                    current.Selected = false;
                }
                this.ShowInfo("");
            }
            else if (item.Selected)
            {
                this.IsDragPending = true;
                this.Flag_ML = false;
            }
            else
            {
                this.lastItemIndex = item.Index;
                this.BeginSelection(e.Location);
            }
        }

        private void OnListMouseDown(object sender, MouseEventArgs e)
        {
            this.clickHandled = false;
            this.Flag_ML = true;
            ListViewItem item = this.listView.GetItemAt(e.Location.X, e.Location.Y);
            bool flag = item == null;
            if (flag)
            {
                foreach (ListViewItem current in this.ListItem_Cur.FindAll((ListViewItem f) => f.Selected))
                {
                    current.Selected = false;
                }
                this.ShowInfo("");
            }
            else if (item.Selected)
            {
                this.IsDragPending = true;
                this.Flag_ML = false;
            }
            else
            {
                this.lastItemIndex = item.Index;
                this.BeginSelection(e.Location);
            }
        }

        private void OnListMouseMove(object sender, MouseEventArgs e)
        {
            Point location = e.Location;
            bool flag = this.Flag_ML;
            if (flag)
            {
                try
                {
                    ListViewItem item = this.listView.GetItemAt(e.X, e.Y);
                    if (item != null)
                    {
                        this.hoverIndex = item.Index;
                    }
                }
                catch
                {
                    this.hoverIndex = this.lastItemIndex;
                }
                if (this.IsRectangleDrawn)
                {
                    this.DrawSelectionFrame();
                }
                bool flag2 = this.previousHoverIndex != this.hoverIndex;
                if (flag2)
                {
                    this.SelectRange(this.lastItemIndex, this.hoverIndex);
                    this.previousHoverIndex = this.hoverIndex;
                }
                this.ResizeSelectionRectangle(location);
            }
        }

        protected void ShowInfo(string str)
        {
            string text = string.Concat(this.GetLocalizedText(122), str);

            bool flag2 = this.statusLabel.InvokeRequired;

            if (flag2)
            {
                this.statusLabel.Invoke(new MethodInvoker(() =>
                {
                    this.statusLabel.Text = text;
                }));
            }
            else
            {
                this.statusLabel.Text = text;
            }
        }
    }
}
