/*
 * Sorts, selects and copies explorer list items, and turns key presses and menu clicks into file
 * operations. Ctrl+C and the copy path fill List_Copy from the current selection, and CanPaste
 * checks that list before DoPaste runs. Delete asks the user to confirm through DialogHelper, then
 * hands the chosen items to DoDel. The operations themselves are virtual and empty here, so
 * derived explorers supply the real work. Folder and desktop icons are built from the default
 * image list on first use and cached.
 */
using SELDABEX;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace zenmeVan
{
	public partial class UcExplorer : UserControl, IExplorer
	{
		/// <summary>
		/// Items whose Tag is not a DirFileInfo sort first and skip the descending flip, so they
		/// stay at the top in both orders. Otherwise folders come before files when ascending.
		/// Between items of the same kind, the size-like column compares longSize, and any other
		/// column compares padded text.
		/// </summary>
		public int CompareListViewItem(ListViewItem x, ListViewItem y, int ColumnToSort, SortOrder OrderOfSort)
		{
			int returnVal;
			var X = x.Tag as DirFileInfo;
			var Y = y.Tag as DirFileInfo;
			if (X == null && Y == null)
			{
				return 0;
			}
			if (X == null)
			{
				return -1;
			}
			if (Y == null)
			{
				return 1;
			}
			String val1 = x.SubItems[ColumnToSort].Text;
			String val2 = y.SubItems[ColumnToSort].Text;
			if (IsItemFile(X) && !IsItemFile(Y))
			{
				returnVal = 1;
			}
			else if (!IsItemFile(X) && IsItemFile(Y))
			{
				returnVal = -1;
			}
			else
			{
				string xV = listView.Columns[ColumnToSort].Text;
				// Size columns use the numeric longSize, because the displayed text would not
				// order correctly as plain strings.
				if (xV == ResourceStrings.StringLookup.GetString(166) || xV.Contains("返回上一级"))
				{
					returnVal = 0;
					if (X.longSize < Y.longSize)
					{
						returnVal = -1;
					}
					if (X.longSize > Y.longSize)
					{
						returnVal = 1;
					}
				}
				else
				{
					int len = Math.Max(val1.Length, val2.Length);
					// Left-padding to a common width makes digit strings compare by length first:
					// "9" and "10" become " 9" and "10", and the space sorts before '1', so 9 <
					// 10.
					val1 = val1.PadLeft(len);
					val2 = val2.PadLeft(len);
					CaseInsensitiveComparer ObjectCompare = new CaseInsensitiveComparer();
					returnVal = ObjectCompare.Compare(val1, val2);
				}
			}
			// Negating the result also reverses the folder-before-file rule, so files come first
			// when descending.
			if (OrderOfSort == SortOrder.Descending)
			{
				returnVal = -returnVal;
			}
			return returnVal;
		}
		/// <summary>
		/// Replaces the whole paste source with a snapshot of the current selection; the
		/// DirFileInfo objects stay in List_Copy until the next copy.
		/// </summary>
		protected void DoCopy()
		{
			List_Copy.Clear();
			List_Copy.AddRange(selectItems);
		}
		/// <summary>
		/// Rebuilt from ListItem_Cur on every read and drops items without a DirFileInfo tag, so
		/// callers keep one result rather than reading it repeatedly.
		/// </summary>
		public List<DirFileInfo> selectItems
		{
			get
			{
				return (from n in ListItem_Cur.FindAll((ListViewItem m) => m.Selected)
						select n.Tag as DirFileInfo).ToList().FindAll((DirFileInfo m) => m != null);
			}
		}
		protected virtual void DoDel(List<DirFileInfo> Source)
		{
		}
		protected virtual void upload()
		{
		}
		protected virtual void DoPaste()
		{
		}
		public virtual void DoDown(List<DirFileInfo> source, String Dest, string RootPath)
		{
		}
		protected virtual void DoDown()
		{
		}
		protected virtual void DoUp()
		{
		}
		public virtual void DoUp(List<DirFileInfo> source, String Dest)
		{
		}
		public virtual void Setting()
		{
		}
		protected virtual void DoOpenFile(string FullName)
		{
		}
		protected virtual void DoUpDir()
		{
			return;
		}
		protected virtual void DoSearchDeep()
		{
			return;
		}
		protected virtual void DoRefreshRoot()
		{
			return;
		}
		protected virtual void DoShowProperty()
		{
		}
		protected virtual void RefreshDir(String Path)
		{
		}
		protected virtual void RefreshDir(DirectoryInfo Path)
		{
		}
		protected virtual void DoNewFolderFile(String Folder = "", String File = "")
		{
			return;
		}
		protected virtual void DoReName(DirFileInfo Dfi, String NewName)
		{
			return;
		}

		private void OnListKeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl is read from the static ModifierKeys, which is the live keyboard state at
			// handling time.
			if (e.KeyCode == Keys.A && (ModifierKeys & Keys.Control) == Keys.Control)
			{
				for (int i = 0; i < listView.Items.Count; i++)
				{
					listView.Items[i].Selected = true;
				}
			}
			if (e.KeyCode == Keys.C && (ModifierKeys & Keys.Control) == Keys.Control)
			{
				DoCopy();
			}
			if (e.KeyCode == Keys.V && (ModifierKeys & Keys.Control) == Keys.Control)
			{
				if (CanPaste())
				{
					DoPaste();
				}
			}
			// Gating on DeleteMenuItem.Enabled makes the key follow the same availability as the
			// menu command.
			if (e.KeyCode == Keys.Delete && DeleteMenuItem.Enabled)
			{
				if (selectItems.Count < 1)
				{
					return;
				}
				// The selection is captured before the modal dialog, so DoDel receives the items
				// that were listed in the prompt.
				List<DirFileInfo> items = selectItems;
				if (DialogHelper.ShowYesNo(ResourceStrings.StringLookup.GetString(8734), string.Concat(ResourceStrings.StringLookup.GetString(8746), SelectedNamesText()), null) == DialogResult.Yes)
				{
					DoDel(items);
				}
			}
			if (e.KeyCode == Keys.F5)
			{
				RefreshCurPath(CurPath);
			}
		}

		/// <summary>
		/// Shows a message and refuses when nothing was copied, or when any copied item matches
		/// ContainsCurrentPath against the current directory.
		/// </summary>
		private bool CanPaste()
		{
			if (List_Copy.Count == 0)
			{
				DialogHelper.ShowOk(ResourceStrings.StringLookup.GetString(8776), ResourceStrings.StringLookup.GetString(8788), null);
				return false;
			}
			List<DirFileInfo> enclosing = List_Copy.FindAll(ContainsCurrentPath);
			if (enclosing.Count > 0)
			{
				DialogHelper.ShowOk(ResourceStrings.StringLookup.GetString(8776), ResourceStrings.StringLookup.GetString(8814), null);
				return false;
			}
			return true;
		}

		private string SelectedNamesText()
		{
			string[] names = selectItems.Select((DirFileInfo m) => m.FullName).ToArray();
			// The full paths are joined with a resource-defined separator to build the
			// confirmation text.
			return string.Join(ResourceStrings.StringLookup.GetString(846), names);
		}

		private void OnDeleteClick(object sender, EventArgs e)
		{
			if (selectItems.Count < 1)
			{
				return;
			}
			List<DirFileInfo> items = selectItems;
			if (DialogHelper.ShowYesNo(ResourceStrings.StringLookup.GetString(8734), string.Concat(ResourceStrings.StringLookup.GetString(8848), SelectedNamesText()), null) == DialogResult.Yes)
			{
				DoDel(items);
			}
		}

		private void OnRefreshClick(object sender, EventArgs e)
		{
			RefreshCurPath(CurPath);
		}

		private void OnPasteClick(object sender, EventArgs e)
		{
			if (CanPaste())
			{
				DoPaste();
			}
		}

		/// <summary>
		/// Built lazily from the image list. A missing image is retried once after blocking the
		/// calling thread for 500 ms. If it is still missing, null is returned and the next read
		/// tries again.
		/// </summary>
		protected Icon defaultFolderIcon
		{
			get
			{
				if (_defaultFolderIcon == null)
				{
					Image BmpIcon_File = _imageListDefault.Images["文件夹"];
					if (BmpIcon_File == null)
					{
						Thread.Sleep(500);
						BmpIcon_File = _imageListDefault.Images["文件夹"];
					}
					if (BmpIcon_File != null)
					{
						_defaultFolderIcon = Icon.FromHandle(((Bitmap)BmpIcon_File).GetHicon());
					}
				}
				return _defaultFolderIcon;
			}
		}
		protected Icon defaultDeskIcon
		{
			get
			{
				if (_defaultDeskIcon == null)
				{
					Image BmpIcon_Desk = _imageListDefault.Images["桌面"];
					if (BmpIcon_Desk == null)
					{
						Thread.Sleep(500);
						BmpIcon_Desk = _imageListDefault.Images["桌面"];
					}
					if (BmpIcon_Desk != null)
					{
						_defaultDeskIcon = Icon.FromHandle(((Bitmap)BmpIcon_Desk).GetHicon());
					}
				}
				return _defaultDeskIcon;
			}
		}
	}
}
