/*
 * Handles mouse, drag, selection and toolbar events for the list view. On mouse-up it resets
 * context menu entries, finishes any rubber-band frame, goes up a directory when a row with no tag
 * is released, and enables the new and rename entries from the current path and selection. The
 * frame is drawn with reversible painting, so DrawSelectionFrame calls come in pairs and
 * IsRectangleDrawn tracks whether a frame is on screen. IsBusy guards against re-entry, and
 * Flag_ML marks that frame cleanup is needed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace zenmeVan
{
	/// <summary>
	/// 自定义控件
	/// </summary>
	public partial class UcExplorer : IExplorer
	{
		/// <summary>
		/// 鼠标释放
		/// </summary>
		private void HandleMouseUp(object a, MouseEventArgs b)
		{
			// Right button: the 8598 entry gets false as its second argument when more than one
			// item is selected, true otherwise.
			if (GetMouseButton(b) == MouseButtons.Right)
			{
				SetDropDownVisible(ItemMenu, uRightButtonMenu);
				if (GetFileInfoCount(selectItems) > 1)
				{
					ReSetMenu((string)GetLocalizedText(8598), false, true);
				}
				else
				{
					ReSetMenu(ResourceStrings.StringLookup.GetString(8598), true, true);
				}
			}
			// While busy, mouse-up only clears the drag flags and returns, so clicks arriving
			// during navigation start nothing new.
			if (IsBusy)
			{
				IsDragPending = false;
				Flag_ML = false;
				return;
			}
			// Stays true unless a frame was erased, so releasing a rubber-band drag over the
			// tagless row does not navigate.
			bool frameNotDrawn = true;
			if (Flag_ML)
			{
				SetCursorClip(Rectangle.Empty);
				if (IsRectangleDrawn)
				{
					// Redrawing the same frame inverts the same pixels, erasing it and flipping
					// IsRectangleDrawn back to false.
					DrawSelectionFrame();
					frameNotDrawn = false;
				}
				SelectionRectangle = Rectangle.Empty;
				SetControlCapture(listView, false);
			}
			IsDragPending = false;
			Flag_ML = false;
			HeaderPoint = GetMouseLocation(b);
			FocusedItem = (ListViewItem)GetListItemAt(listView, b.X, GetMouseY(b));
			bool onUpItem = !IsItemPressed && FocusedItem != null && GetItemTag(FocusedItem) == null;
			if (onUpItem && frameNotDrawn)
			{
				try
				{
					// IsBusy is cleared only after DoEvents, so mouse-ups queued during the delay
					// hit the busy check and return early.
					IsBusy = true;
					Delay(90L);
					CallUpDirectory(this);
				}
				catch
				{
				}
				finally
				{
					Application.DoEvents();
					IsBusy = false;
				}
				return;
			}
			// The New entry is disabled when CurPath equals the 8246 string.
			if (IsStringEqual(CurPath, ResourceStrings.StringLookup.GetString(8246)))
			{
				newMenuItem.Enabled = false;
			}
			else
			{
				SetToolItemEnabled(newMenuItem, true);
			}
			// Rename also needs exactly one selected item.
			if (IsStringEqual(CurPath, GetLocalizedText(8246)) || GetFileInfoCount(selectItems) != 1)
			{
				SetToolItemEnabled(renameMenuItem, false);
			}
			else
			{
				SetToolItemEnabled(renameMenuItem, true);
			}
			// The 8612 entry gets true only when List_Copy holds at least one item.
			if (List_Copy.Count < 1)
			{
				ReSetMenu((string)GetLocalizedText(8612), false, true);
			}
			else
			{
				ReSetMenu(ResourceStrings.StringLookup.GetString(8612), true, true);
			}
			if (selectItems.Count == 1 && GetMouseButton(b) == MouseButtons.Left)
			{
				ListViewItem item = FocusedItem;
				object tag = item != null ? GetItemTagValue(item) : null;
				// A first left click on a single item only records it in ChoseFirst. A second
				// click on the same item sets EditMode to 99 and runs StartRenameAfterPause on a
				// background thread, which does not keep the process alive.
				if (tag as DirFileInfo != ChoseFirst && GetFileInfoCount(selectItems) == 1)
				{
					ChoseFirst = selectItems[0];
					return;
				}
				EditMode = 99;
				Thread thread = new Thread(new ThreadStart(StartRenameAfterPause));
				SetThreadBackground(thread, true);
				thread.Start();
			}
		}

		/// <summary>
		/// 鼠标拖动
		/// </summary>
		private void HandleItemDrag(object a, ItemDragEventArgs b)
		{
			if (IsDragPending)
			{
				ListView listView = a as ListView;
				// Dragging starts only when IsDragPending is set. The selected items go under the
				// 8620 format as a copy.
				listView.DoDragDrop(new DataObject((string)GetLocalizedText(8620), listView.SelectedItems), DragDropEffects.Copy);
			}
		}

		/// <summary>
		/// 拖动进入
		/// </summary>
		private void HandleDragDrop(object a, DragEventArgs b)
		{
			// Drops are refused by setting the effect to None.
			SetDragEffect(b, DragDropEffects.None);
		}

		private void SelectRange(int first, int last)
		{
			RangeSelection al = new RangeSelection();
			al.FirstIndex = first;
			al.LastIndex = last;
			al.Owner = this;
			// ApplySelection runs through InvokeOnControl on the list view with the given bounds.
			InvokeOnControl(listView, new MethodInvoker(al.ApplySelection));
		}

		/// <summary>
		/// 选中项改变
		/// </summary>
		private void HandleItemSelectionChanged(object a, ListViewItemSelectionChangedEventArgs b)
		{
			IsSelectionChanging = false;
			// Rows with no tag are deselected at once, so they never count in the selection.
			if (((ListViewItem)GetSelectionChangedItem(b)).Tag == null)
			{
				((ListViewItem)GetSelectionChangedItem(b)).Selected = false;
			}
			if (IsInvokeRequired(listView))
			{
				InvokeOnControl(listView, new MethodInvoker(ShowSelectionSummaryOnUi));
			}
			else
			{
				ShowSelectionSummary();
			}
		}

		/// <summary>
		/// 显示选中项信息
		/// </summary>
		private void ShowSelectionSummary()
		{
			// Example: files of 100, 200 and 50 bytes plus one folder give a file part with 3, the
			// 122 separator, a folder part with 1, and a size of 350 formatted with format 6.
			// Folders add 0 to the size.
			List<ListViewItem> source = ListItem_Cur.FindAll((ListViewItem zz) => zz.Selected);
			IEnumerable<DirFileInfo> source2 = from zz in source
				select zz.Tag as DirFileInfo;
			int num = source2.Count((DirFileInfo zz) => zz.IsDirectory);
			int num3 = source2.Count() - num;
			string text = "";
			if (num3 != 0)
			{
				text += string.Format((string)GetLocalizedText(8644), num3);
			}
			if (IsStringDifferent(text, ""))
			{
				text = (string)ConcatStrings(text, GetLocalizedText(122));
			}
			if (num != 0)
			{
				text = (string)ConcatStrings(text, string.Format(ResourceStrings.StringLookup.GetString(8662), num));
			}
			long num2 = source2.Sum((DirFileInfo zz) => (!zz.IsDirectory) ? zz.Length : 0L);
			string text2 = num2.ToString((string)GetLocalizedText(6));
			if (IsStringDifferent(text2, ""))
			{
				text2 = string.Concat((string)GetLocalizedText(8678), text2, (string)GetLocalizedText(8684));
			}
			text = (string)ConcatStrings(text, text2);
			ShowInfo(text);
		}

		/// <summary>
		/// 鼠标拖拽
		/// </summary>
		private void ResizeSelectionRectangle(Point a)
		{
			if (IsRectangleDrawn)
			{
				DrawSelectionFrame();
			}
			// Sizes are offsets from SelectionOrigin, so dragging up or left gives negative
			// values.
			int num = a.X - SelectionOrigin.X;
			int num2 = a.Y - SelectionOrigin.Y;
			if (SelectionRectangle.Width == num && SelectionRectangle.Height == num2)
			{
				return;
			}
			SelectionRectangle.Width = num;
			SelectionRectangle.Height = num2;
			DrawSelectionFrame();
		}

		/// <summary>
		/// 设置矩形框
		/// </summary>
		private void DrawSelectionFrame()
		{
			IsRectangleDrawn = !IsRectangleDrawn;
			Rectangle rect = RectangleToScreen(SelectionRectangle);
			ControlPaint.DrawReversibleFrame(rect, GetBlackColor(), FrameStyle.Dashed);
		}

		private void BeginSelection(Point a)
		{
			try
			{
				listView.Capture = true;
				Rectangle rectangle = GetItemBounds(listView.TopItem);
				// The top item's bounds Top is added to the Y value. Any exception is swallowed,
				// leaving SelectionRectangle and SelectionOrigin as they were.
				SelectionRectangle = new Rectangle(a.X, a.Y + rectangle.Top, 0, 0);
				SelectionOrigin = a;
			}
			catch
			{
			}
		}

		private void HandleRefresh(object a, EventArgs b)
		{
			RefreshCurPath(CurPath);
		}

		private void OnSearchClick(object a, EventArgs b)
		{
			CallSearchDeep(this);
		}

		private void HandleNoOp(object a, EventArgs b)
		{
		}

		private void HandleGoUp(object a, EventArgs b)
		{
			ClearSelectedIndices(GetSelectedIndices(listView));
			CallUpDirectory(this);
		}

		private void OnBackClick(object a, EventArgs b)
		{
			// At index 0 a back click does nothing.
			if (historyIndex > 0)
			{
				historyIndex--;
				UpdateNavButtons();
			}
		}
	}
}
