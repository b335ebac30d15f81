/*
 * Builds, updates and queries the transfer list shown by this progress control, where each entry
 * records a direction (up, down, copy or delete), a name, a size, a state, a speed and a progress
 * text. Grid changes are wrapped in small helper objects and passed to Grid.Invoke, so they run on
 * the thread that owns the grid while callers can be on other threads. Item objects can be changed
 * in place through RefreshItem, and their state is read back with GetLstItemSt or IsItem by
 * checking the Items collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace zenmeVan

{
    public partial class UcProgress : UserControl, IProgress
    {
        /// <summary>
        /// 增加一个进度条Item对象
        /// </summary>
        /// <param name="ItText">文件名</param>
        /// <param name="Size">文件长度</param>
        /// <param name="St">状况分区重试暂停完成</param>
        /// <param name="Speed">速度显示</param>
        /// <param name="Prgress">进度显示</param>
        public clsPregressdgvItem AddItem(enumUpDownDel udd, string ItText, long Size, string St = "暂停", string Speed = "0kB/s", string Prgress = "0.0%", String Memo = null, string ToolTipText = "")
        {
            // The new item travels in a context object so that AddToItems, which runs on the
            // grid's thread, can reach it and its owner.
            var context = new AddItemContext();
            context.Owner = this;
            context.Item = new clsPregressdgvItem();
            context.Item.Icon = GetActionIcon(udd);
            context.Item.Name = ItText;
            context.Item.Size = Size;
            context.Item.Progress = Prgress;
            context.Item.State = St;
            context.Item.Speed = Speed;
            context.Item.enumUpDownDel = udd;
            if (Memo != null)
            {
                context.Item.Memo = Memo;
            }
            // For an upload the name is the local path and the memo gives the remote path. A
            // download swaps the two, so Remotepath holds the name.
            if (udd == enumUpDownDel.Up)
            {
                context.Item.localpath = ItText;
                context.Item.Remotepath = (Memo ?? "").Replace(ResourceStrings.StringLookup.GetString(13780), "");
            }
            if (udd == enumUpDownDel.Down)
            {
                context.Item.localpath = (Memo ?? "").Replace(ResourceStrings.StringLookup.GetString(13780), "");
                context.Item.Remotepath = ItText;
            }
            // If Invoke throws, the exception is dropped and the caller still gets the item, which
            // may not have been added.
            try
            {
                Grid.Invoke(new MethodInvoker(context.AddToItems));
            }
            catch
            {
            }
            return context.Item;
        }
        /// <summary>
        /// 增加一个进度条Item对象
        /// </summary>
        /// <param name="ItText">文件名</param>
        /// <param name="Size">文件长度</param>
        /// <param name="St">状况分区重试暂停完成</param>
        /// <param name="Speed">速度显示</param>
        /// <param name="Prgress">进度显示</param>
        public DataGridViewRow AddItem1(enumUpDownDel udd, string ItText, string Size, string St = "暂停", string Speed = "0kB/s", string Prgress = "0.0%", String Memo = null, string ToolTipText = "")
        {
            var context = new AddRowContext();
            context.Owner = this;
            context.Direction = udd;
            context.CellValue = ItText;
            context.StateText = St;
            // RowIndex starts at -1 and is read only after Invoke returns, because Invoke waits
            // until AddRow has finished on the grid's thread.
            context.RowIndex = -1;
            Grid.Invoke(new MethodInvoker(context.AddRow));
            return Grid.Rows[context.RowIndex];
        }
        /// <summary>
        /// 重置进度条Dgv
        /// </summary>

        public void ResetDgv()
        {
            // The same column setup is applied to three grids: i = 0 is Grid, i = 1 is ErrorGrid
            // and i = 2 is HistoryGrid.
            for (int i = 0; i < 3; i++)
            {
                DataGridView c = Grid;
                if (i == 1)
                {
                    c = ErrorGrid;
                }
                else
                {
                    if (i == 2)
                    {
                        c = HistoryGrid;
                    }
                }

                // The data source is detached before the six columns are added by hand.
                c.DataSource = null;
                c.Columns.Add("ImageColumn", "类型");
                c.Columns.Add("zt", "文件名");
                c.Columns.Add("ztSize", "文件长度");
                c.Columns.Add("ztSt", "状态");
                c.Columns.Add("ztSeedProgress", "传输速度");
                c.Columns.Add("ztProgress", "进度");

                c.Columns[0].Width = 50;
                c.Columns[1].Width = 200;
                c.Columns[2].Width = 80;
                c.Columns[3].Width = 80;
                c.Columns[4].Width = 80;
                c.Columns[5].Width = 80;
                c.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                c.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

                // The header text and width of each column are then replaced by values taken from
                // a blank item. Column j reads element j of both arrays, so each array needs at
                // least as many entries as the grid has columns, which is six after these adds on
                // a grid with no earlier columns.
                clsPregressdgvItem item = new clsPregressdgvItem();
                for (int j = 0; j < c.Columns.Count; j++)
                {
                    SetHeaderText(c.Columns[j], ((object[])GetHeaderTexts(item))[j]);
                    c.Columns[j].Width = ((int[])GetWidths(item))[j];
                }
            }
        }
        /// <summary>
        /// 提供一个方法，可以根据指定的行对象，来设置该行的每个单元

        /// </summary>
        /// <param name="s">需要设置的行对象</param>
        /// <param name="St">状态</param>
        /// <param name="speed">速度</param>
        /// <param name="Progress">进度</param>
        /// <param name="remarks">备注</param>
        public void UpdateItemInfo(DataGridViewRow s, string St = "", string speed = "", string Progress = "", String remarks = "")
        {
            // The values are put on an updater object so that RefreshRowCells can write the row's
            // cells on the grid's thread.
            var a = new RowUpdater();
            a.StatusText = St;
            a.Row = s;
            a.NameText = speed;
            a.ProgressText = Progress;
            Grid.Invoke(new MethodInvoker(a.RefreshRowCells));
        }


        /// <summary>
        /// Picks the list icon for a direction by key from Icons. Any other enum value leaves the
        /// result null, so the row has no icon.
        /// </summary>
        private Image GetActionIcon(enumUpDownDel a)
        {
            Image Rlt = null;
            if (a == enumUpDownDel.Copy)
            {
                Rlt = Icons.Images["Cs.png"];
            }
            else
            {
                if (a == enumUpDownDel.Down)
                {
                    Rlt = Icons.Images["download.png"];
                }
                else
                {
                    if (a == enumUpDownDel.Up)
                    {
                        Rlt = Icons.Images["upload.ico"];
                    }
                    else
                    {
                        if (a == enumUpDownDel.Del)
                        {
                            Rlt = Icons.Images["delete.png"];
                        }
                    }
                }
            }
            return Rlt;
        }

        /// <summary>
        /// Changes only the fields that were given. A Size of -1 or below, or a null text, keeps
        /// the current value, so a Size of 0 is still written.
        /// </summary>
        public void RefreshItem(clsPregressdgvItem R, long Size = -1L, string State = null, string Speed = null, string Prgress = null, String Memo = null, string ToolTipText = null)
        {
            if (Size > -1L)
            {
                R.Size = Size;
            }
            if (Speed != null)
            {
                R.Speed = Speed;
            }
            if (Prgress != null)
            {
                R.Progress = Prgress;
            }
            if (State != null)
            {
                R.State = State;
            }
            if (Memo != null)
            {
                R.Memo = Memo;
            }

        }
        /// <summary>
        /// The checks run in order. A null item or a state that contains "暂停" counts as stoping
        /// before membership is tested. A removed item that was paused therefore reports stoping
        /// rather than moved.
        /// </summary>
        public enumProgressState GetLstItemSt(clsPregressdgvItem R)
        {
            if (R == null)
            {
                return enumProgressState.stoping;
            }
            if (R.State.Contains("暂停"))
            {
                return enumProgressState.stoping;
            }
            // An item that is not paused reports moved once it has left Items, and doing while it
            // is still in Items.
            if (!this.Items.Contains(R))
            {
                return enumProgressState.moved;
            }
            else
            {
                return enumProgressState.doing;
            }
        }
        public void RemoveItem1(DataGridViewRow R, bool SF = true)
        {
            var b = new RowMover();
            b.SourceRow = R;
            b.Host = this;
            try
            {
                // The row is moved on the grid's thread. Any exception from Invoke is dropped, and
                // SF is not read.
                Grid.Invoke(new MethodInvoker(b.MoveRow));
                return;
            }
            catch
            { }


        }
        /// <summary>
        /// 判断进度列表里是否包含该项
        /// </summary>
        /// <param name="R"></param>
        /// <returns></returns>
        public bool IsItem(clsPregressdgvItem R)
        {
            // The test uses the Contains method of Items, so it finds this exact item object;
            // another object with the same field values may not count.
            return this.Items.Contains(R);
        }
        public void Tb_Clear()
        {
            // ClearQueue runs on the grid's thread, and Invoke waits until it has finished.
            Grid.Invoke(new MethodInvoker(ClearQueue));
        }
    }
}
