/*
 * Handles the explorer's list view. DirFileInfo entries become ListViewItem rows, and the code
 * works out how many rows fit and maps the screen DPI to a scale factor. Mouse handlers turn
 * clicks and drags into range selection or a pending drag, and status text is written safely from
 * any thread. The mouse handlers share Flag_ML, lastItemIndex, hoverIndex and previousHoverIndex.
 * The down or click handler must set the anchor and flag before move events extend the selection.
 */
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
            // Scrolling reloads the rows from ListItem_Cur unless refreshPending is set, so a
            // refresh that is already pending is not triggered twice.
            if (!this.refreshPending)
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

        /// <summary>
        /// Returns how many rows fit in the list view: (Height - itemHeight - 5) / itemHeight with
        /// integer division. For example, a height of 400 and a row height of 18 give 377 / 18 =
        /// 20.
        /// </summary>
        protected int ListViewMaxR
        {
            get
            {
                System.Drawing.SizeF sizeF;
                int result;
                // A zero itemHeight means no measurement has been taken yet. The value is then
                // cached, so a later font change is not picked up unless itemHeight is reset to
                // zero.
                if (this.itemHeight == 0)
                {
                    using Graphics graphics = this.listView.CreateGraphics();
                    sizeF = graphics.MeasureString("国宏高速", this.listView.Font);
                    // The measured text height is floored, so 17.9 becomes 17.
                    this.itemHeight = (int)Math.Floor((double)sizeF.Height);
                }
                int value = (this.listView.Height - this.itemHeight - 5) / this.itemHeight;
                result = value;
                return result;
            }
        }

        /// <summary>
        /// Maps horizontal DPI to a scale factor: 96 gives 1, 120 gives 1.25, 144 gives 1.5 and 192
        /// gives 2. Any other DPI, such as 168, falls back to 1.
        /// </summary>
        protected float GetWinScale()
        {
            Graphics graphics = this.CreateGraphics();
            int num = (int)graphics.DpiX;
            float result;
            if (num == 96)
            {
                result = 1f;
            }
            else
            {
                if (num == 120)
                {
                    result = 1.25f;
                }
                else
                {
                    if (num == 144)
                    {
                        result = 1.5f;
                    }
                    else
                    {
                        if (num == 192)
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

        /// <summary>
        /// Name holds the full name and Text holds the display name. The subitems are type, size
        /// and time, plus a fourth column for web items, so rows can differ in subitem count. Tag
        /// keeps the DirFileInfo for later lookups. A null item yields an empty row with no
        /// subitems.
        /// </summary>
        private ListViewItem BuildListViewItem(DirFileInfo item)
        {
            ListViewItem listViewItem = new ListViewItem();
            if (item == null)
            {
                return listViewItem;
            }
            // Image index 3 is the default and directories use 2.
            listViewItem.ImageIndex = 3;
            if (item.ItemType == DirFileInfo.DiskItemType.Directory)
            {
                listViewItem.ImageIndex = 2;
            }
            // Type text starts as a localized default, links get another localized string and
            // files show their extension.
            string text = ResourceStrings.StringLookup.GetString(6848);
            if (item.ItemType == DirFileInfo.DiskItemType.Link)
            {
                text = ResourceStrings.StringLookup.GetString(8586);
            }
            if (item.ItemType == DirFileInfo.DiskItemType.File)
            {
                text = item.Extension;
            }
            string fullName = this.GetItemFullName(item);
            string typeText = text;
            string sizeText = this.GetItemSize(item);
            string timeText = this.GetItemModifyTime(item);
            // Disc items show a localized type label, and the time column shows total drive space
            // instead of a modification time.
            if (this.IsItemDisc(item))
            {
                typeText = (string)this.GetLocalizedText(6858);
                timeText = this.GetItemDriveTotalSpace(item);
            }
            listViewItem.Name = fullName;
            listViewItem.Text = this.GetItemName(item);
            listViewItem.SubItems.Add(typeText);
            listViewItem.SubItems.Add(sizeText);
            listViewItem.SubItems.Add(timeText);
            if (this.IsItemWeb(item))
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

        /// <summary>
        /// Clicking empty space deselects every selected row in ListItem_Cur and blanks the status
        /// text. Clicking a selected row arms a drag and clears Flag_ML, so moves leave the
        /// selection alone. Clicking an unselected row records it as the anchor and starts
        /// rectangle selection at the click point.
        /// </summary>
        private void OnListMouseClick(object sender, MouseEventArgs e)
        {
            this.clickHandled = false;
            this.Flag_ML = true;
            ListViewItem item = this.listView.GetItemAt(e.Location.X, e.Location.Y);
            if (item == null)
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

        /// <summary>
        /// Mirrors the click logic, so the anchor and flags are already set when the first move
        /// event arrives.
        /// </summary>
        private void OnListMouseDown(object sender, MouseEventArgs e)
        {
            this.clickHandled = false;
            this.Flag_ML = true;
            ListViewItem item = this.listView.GetItemAt(e.Location.X, e.Location.Y);
            if (item == null)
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
            // Move events only update the selection while Flag_ML is set.
            if (this.Flag_ML)
            {
                try
                {
                    ListViewItem item = this.listView.GetItemAt(e.X, e.Y);
                    // Over empty space, hoverIndex keeps its previous value.
                    if (item != null)
                    {
                        this.hoverIndex = item.Index;
                    }
                }
                catch
                {
                    // If the hit test throws, hover falls back to the anchor, shrinking the range
                    // to that one item.
                    this.hoverIndex = this.lastItemIndex;
                }
                if (this.IsRectangleDrawn)
                {
                    this.DrawSelectionFrame();
                }
                // SelectRange runs only when the cursor reaches a different item, not on every
                // pixel of movement.
                if (this.previousHoverIndex != this.hoverIndex)
                {
                    this.SelectRange(this.lastItemIndex, this.hoverIndex);
                    this.previousHoverIndex = this.hoverIndex;
                }
                this.ResizeSelectionRectangle(location);
            }
        }

        /// <summary>
        /// The localized prefix is always prepended, so an empty str shows just the prefix.
        /// </summary>
        protected void ShowInfo(string str)
        {
            string text = string.Concat(this.GetLocalizedText(122), str);

            // From a non-UI thread, Invoke blocks until the UI thread has set the label.
            if (this.statusLabel.InvokeRequired)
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
