/*
 * Small helper objects carry state for work on the progress control. One writes text into a grid
 * row, and one moves a finished row into the history or error grid and drops it from the main
 * grid. Another moves a transfer item from the active list into the done or failed list. A
 * download job walks a remote listing, hands folders and files to the host's download methods,
 * then unregisters its worker thread and refreshes an explorer view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FluentFTP;

namespace zenmeVan
{
	public partial class UcProgress : UserControl, IProgress
	{
		private sealed class RowUpdater
		{
			public string StatusText;
			public DataGridViewRow Row;
			public string NameText;
			public string ProgressText;

			/// <summary>
			/// Each text is written only when it is not empty, so a caller can update one cell and
			/// leave the other two as they are.
			/// </summary>
			internal void RefreshRowCells()
			{
				if (this.StatusText != "")
				{
					this.Row.Cells[ResourceStrings.StringLookup.GetString(13828)].Value = this.StatusText;
				}
				if (this.NameText != "")
				{
					this.Row.Cells[ResourceStrings.StringLookup.GetString(13082)].Value = this.NameText;
				}
				if (this.ProgressText != "")
				{
					this.Row.Cells[ResourceStrings.StringLookup.GetString(13864)].Value = this.ProgressText;
				}
			}
		}

		private sealed class RowMover
		{
			public DataGridViewRow SourceRow;
			public UcProgress Host;

			internal void MoveRow()
			{
				// The state cell picks where a copy goes: one looked-up value sends it to the
				// history grid, and two others send it to the error grid. Any other state is
				// copied nowhere, but in every case the row still leaves the main grid.
				string state = this.SourceRow.Cells[ResourceStrings.StringLookup.GetString(13828)].Value.ToString();
				if (state == ResourceStrings.StringLookup.GetString(14040))
				{
					object[] array = new object[this.Host.HistoryGrid.Columns.Count];
					for (int i = 0; i < this.Host.Grid.Columns.Count; i++)
					{
						array[i] = this.SourceRow.Cells[i].Value;
					}
					this.Host.HistoryGrid.Rows.Add(array);
				}
				if (state == ResourceStrings.StringLookup.GetString(14048) || state == ResourceStrings.StringLookup.GetString(35538))
				{
					object[] array2 = new object[this.Host.ErrorGrid.Columns.Count];
					for (int i = 0; i < this.Host.Grid.Columns.Count; i++)
					{
						array2[i] = this.SourceRow.Cells[i].Value;
					}
					this.Host.ErrorGrid.Rows.Add(array2);
				}
				this.Host.Grid.Rows.Remove(this.SourceRow);
			}
		}

		private sealed class ItemStateUpdater
		{
			public clsPregressdgvItem Item;
			public UcProgress Host;
			public bool Succeeded;

			internal void ApplyItemState()
			{
				try
				{
					// Returns early when the item is missing, has no state, or is no longer in the
					// host's active list, so a second call for the same item changes nothing.
					if (this.Item == null)
					{
						return;
					}
					if (this.Item.State == "")
					{
						return;
					}
					if (!this.Host.Items.Contains(this.Item))
					{
						return;
					}
					lock (this.Host.Items)
					{
						this.Host.Items.Remove(this.Item);
					}
					if (this.Succeeded)
					{
						// On success, a state equal to one looked-up value is kept, and any other
						// state is replaced with the done state.
						if (this.Item.State != ResourceStrings.StringLookup.GetString(1688))
						{
							this.Item.State = ResourceStrings.StringLookup.GetString(14040);
						}
						this.Host.DoneItems.Add(this.Item);
					}
					else
					{
						this.Item.State = ResourceStrings.StringLookup.GetString(14048);
						this.Host.FailedItems.Add(this.Item);
					}
				}
				catch (Exception)
				{
				}
				// Exceptions above are swallowed, yet the status labels still refresh.
				this.Host.UpdateStatusLabels();
			}
		}

		private sealed class DownloadJob
		{
			public List<DirFileInfo> Listing;
			public string CurrentPath;
			public int TransferMode;
			public UcProgress Host;
			public FtpClient Client;
			public clsPregressdgvItem ProgressItem;
			public Thread Worker;
			public UcExplorer Explorer;

			internal void RunTransfer()
			{
				foreach (DirFileInfo item in this.Listing)
				{
					// Empty names, dot entries and names with invalid file-name characters are
					// skipped, so each name maps to one entry directly inside the current local
					// folder.
					if (!IsPlainEntryName(item.Name))
					{
						continue;
					}
					string path = SELDABEX.AppGlobals.CombinePath(this.CurrentPath, item.Name);
					if (item.ItemType == DirFileInfo.DiskItemType.Directory)
					{
						// When the local target exists, mode 1 skips the entry and mode 2 asks the
						// host for a different path. Any other mode downloads onto the existing
						// path.
						if (Directory.Exists(path))
						{
							if (this.TransferMode == 1)
							{
								continue;
							}
							if (this.TransferMode == 2)
							{
								path = this.Host.GetNExitDir(path);
							}
						}
						this.Host.DownloadDirectory(this.Client, path, item.FullName, this.TransferMode, this.ProgressItem);
					}
					else
					{
						if (File.Exists(path))
						{
							if (this.TransferMode == 1)
							{
								continue;
							}
							if (this.TransferMode == 2)
							{
								path = this.Host.GetNExitFile(path);
							}
						}
						this.Host.DoDownFile(this.Client, path, item.FullName, this.TransferMode, item.longSize, this.ProgressItem);
					}
				}
				// Runs only after the whole listing is done: the worker leaves the host's thread
				// list and the explorer, if set, reloads the current path.
				this.Host.ActiveThreads.Remove(this.Worker);
				this.Worker = null;
				UcExplorer explorer = this.Explorer;
				if (explorer != null)
				{
					explorer.RefreshCurPath(this.CurrentPath);
				}
			}

			/// <summary>
			/// "a.txt" passes, while "", "." and ".." fail.
			/// </summary>
			private static bool IsPlainEntryName(string name)
			{
				return !string.IsNullOrEmpty(name)
					&& name != "."
					&& name != ".."
					&& name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
			}
		}

		private sealed partial class ProgressContext
		{
			public UcProgress Host;
			public int MaxRunning;
			public UcExplorer Explorer;
			public string CurrentPath;
		}
	}
}
