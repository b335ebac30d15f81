/*
 * Menu and keyboard handlers plus helpers for a progress control that keeps transfer entries in
 * Items, FailedItems and DoneItems, with Items shown in Grid. Some handlers only raise delegate
 * fields (acontinue, Transportdelete, Deleteerror) for outside code to act on. Others change the
 * lists directly or marshal work onto Grid's thread. DoDown checks the source count and the FTP
 * connection, then hands off to DoDownM or DoDownS depending on UseMultiThread. DoDownM starts a
 * worker thread, registers it in ActiveThreads and then calls StartTaskManager.
 */
using FluentFTP;
using SELDABEX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
namespace zenmeVan
{
	public partial class UcProgress : UserControl, IProgress
	{
		/// <summary>
		/// Builds one string from the entries in FailedItems first and then Items, joining each
		/// entry's direction, remote path and local path with resource separators. Any exception is
		/// swallowed, so a failure partway through returns only the text built so far.
		/// </summary>
		public string get_获取所有数据()
		{
			string text = "";
			try
			{
				foreach (clsPregressdgvItem lv in this.FailedItems)
				{
					text = text + ResourceStrings.StringLookup.GetString(846) + lv.enumUpDownDel.ToString() + ResourceStrings.StringLookup.GetString(13966) + lv.Remotepath + ResourceStrings.StringLookup.GetString(13966) + lv.localpath;
				}
				foreach (clsPregressdgvItem lv in this.Items)
				{
					text = text + ResourceStrings.StringLookup.GetString(846) + lv.enumUpDownDel.ToString() + ResourceStrings.StringLookup.GetString(13966) + lv.Remotepath + ResourceStrings.StringLookup.GetString(13966) + lv.localpath;
				}
			}
			catch
			{
			}
			return text;
		}

		/// <summary>
		/// Returns a new list of the Items entries whose direction equals a and whose State matches
		/// State exactly, so callers can iterate the result without holding the lock. For example,
		/// two waiting downloads and one waiting upload, queried with a download direction, give 2.
		/// </summary>
		public List<clsPregressdgvItem> get_所有数据(enumUpDownDel a, string State = "等待")
		{
			List<clsPregressdgvItem> list = new List<clsPregressdgvItem>();
			lock (this.Items)
			{
				foreach (clsPregressdgvItem item in this.Items)
				{
					if (item.enumUpDownDel == a && item.State == State)
					{
						list.Add(item);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// A row whose DataBoundItem is not a clsPregressdgvItem adds null to the result.
		/// </summary>
		private List<clsPregressdgvItem> GetSelectedItems()
		{
			List<clsPregressdgvItem> list = new List<clsPregressdgvItem>();
			foreach (DataGridViewRow dataGridViewRow in this.Grid.SelectedRows)
			{
				clsPregressdgvItem clsPregressdgvItem = dataGridViewRow.DataBoundItem as clsPregressdgvItem;
				list.Add(clsPregressdgvItem);
			}
			return list;
		}

		private void OnResumeAllClick(object sender, EventArgs e)
		{
			this.PauseAllMenuItem.Enabled = true;
			this.ResumeAllMenuItem.Enabled = false;
			// Copying the delegate to a local first means an unsubscribe between the null check
			// and the call cannot cause a NullReferenceException.
			ParocessDelegate handler = this.acontinue;
			if (handler != null)
			{
				handler();
			}
		}

		/// <summary>
		/// Only selected entries that have a TaskThread are touched. If Resume throws, for example
		/// a ThreadStateException on a thread that is not suspended, the State and IsRun updates
		/// after it are skipped.
		/// </summary>
		private void StartSelectedTasks()
		{
			List<clsPregressdgvItem> selectedItems = this.GetSelectedItems();
			foreach (clsPregressdgvItem lv in selectedItems)
			{
				if (lv.TaskThread != null)
				{
					try
					{
						lv.suspend = false;
						lv.TaskThread.Resume();
						lv.State = ResourceStrings.StringLookup.GetString(13974);
						lv.IsRun = true;
					}
					catch
					{
					}
				}
			}
		}

		private void OnDeleteTransfersClick(object sender, EventArgs e)
		{
			ParocessDelegate handler = this.Transportdelete;
			if (handler != null)
			{
				handler();
			}
		}

		private void RemoveSelectedRows()
		{
			// Rows are visited from the last index down, so removing an entry does not shift rows
			// that have not yet been checked.
			lock (this.Items)
			{
				int count = this.Items.Count;
				for (int i = 0; i < count; i++)
				{
					int index = count - i - 1;
					if (this.Grid.Rows.Count <= index)
					{
						break;
					}
					if (this.Grid.Rows[index].Selected)
					{
						clsPregressdgvItem item = this.Grid.Rows[index].DataBoundItem as clsPregressdgvItem;
						this.RemoveItem(item, false);
					}
				}
			}
		}

		private void OnClearHistoryClick(object sender, EventArgs e)
		{
			this.DoneItems.Clear();
		}

		/// <summary>
		/// Invoke runs RequeueFailedItems on Grid's UI thread and blocks until it finishes.
		/// </summary>
		private void RetryFailedItems(object sender, EventArgs e)
		{
			this.Grid.Invoke(new MethodInvoker(this.RequeueFailedItems));
		}

		private void OnDeleteErrorsClick(object sender, EventArgs e)
		{
			// Subscribers are notified before the error rows and failed entries are cleared.
			ParocessDelegate handler = this.Deleteerror;
			if (handler != null)
			{
				handler();
			}
			this.ErrorGrid.Rows.Clear();
			this.Grid.Invoke(new MethodInvoker(this.ClearFailedItems));
		}

		private void OnGridKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.OnDeleteTransfersClick(sender, e);
			}
		}

		private void OnGridSelectionChanged(object sender, EventArgs e)
		{
			this.UpdateStatusLabels();
		}

		/// <summary>
		/// For example, with no task-text matches, 2 selected rows and 5 items, the label is the
		/// selection segment, then the separator, then the total segment. A segment is appended
		/// only when its count is positive.
		/// </summary>
		private void UpdateStatusLabels()
		{
			int count = this.Grid.SelectedRows.Count;
			IEnumerable<string> source = this.Items.Select<clsPregressdgvItem, string>(DelegateCache.Shared.SelectState).Where(DelegateCache.Shared.ContainsTaskText);
			int num = Enumerable.Count<string>(source);
			int num2 = this.Items.Count;
			if (num2 == 0)
			{
				// When Items is empty, the total falls back to the grid's row count.
				num2 = this.Grid.Rows.Count;
			}
			string text = "";
			if (num > 0)
			{
				text = text + string.Format(ResourceStrings.StringLookup.GetString(13982), num);
			}
			if (text != "")
			{
				text = text + ResourceStrings.StringLookup.GetString(604);
			}
			if (count > 0)
			{
				text = text + string.Format(ResourceStrings.StringLookup.GetString(14000), count);
			}
			if (count > 0)
			{
				text = text + ResourceStrings.StringLookup.GetString(604);
			}
			if (num2 > 0)
			{
				text = text + string.Format(ResourceStrings.StringLookup.GetString(14016), num2);
			}
			this.StatusLabel.Text = text;
			// Each button gets a count suffix, wrapped in resource strings, only when its list is
			// non-empty.
			this.AllButton.Text = ResourceStrings.StringLookup.GetString(14032) + (this.Items.Count > 0 ? ResourceStrings.StringLookup.GetString(6810) + this.Items.Count.ToString() + ResourceStrings.StringLookup.GetString(6816) : "");
			this.DoneButton.Text = ResourceStrings.StringLookup.GetString(14040) + (this.DoneItems.Count > 0 ? ResourceStrings.StringLookup.GetString(6810) + this.DoneItems.Count.ToString() + ResourceStrings.StringLookup.GetString(6816) : "");
			this.FailedButton.Text = ResourceStrings.StringLookup.GetString(14048) + (this.FailedItems.Count > 0 ? ResourceStrings.StringLookup.GetString(6810) + this.FailedItems.Count.ToString() + ResourceStrings.StringLookup.GetString(6816) : "");
		}

		public void DoDown(List<DirFileInfo> Source, string Dest, string RootPath, FtpClient _ftp, UcExplorer ucL = null)
		{
			// An empty Source does nothing. ReBandTable runs before the connection check, so it
			// also runs when the client is disconnected.
			if (Source.Count >= 1)
			{
				this.ReBandTable();
				if (!_ftp.IsConnected)
				{
					DialogHelper.ShowOk(ResourceStrings.StringLookup.GetString(14056), ResourceStrings.StringLookup.GetString(14074), this.FindForm());
				}
				else
				{
					if (Dest != ResourceStrings.StringLookup.GetString(8246))
					{
						if (this.UseMultiThread)
						{
							this.DoDownM(Source, Dest, RootPath, _ftp, ucL);
						}
						else
						{
							this.DoDownS(Source, Dest, RootPath, _ftp, ucL);
						}
					}
				}
			}
		}

		public void DoDownM(List<DirFileInfo> Source, string Dest, string RootPath, FtpClient _ftp, UcExplorer ucL = null)
		{
			DownloadJob job = new DownloadJob();
			job.Listing = Source;
			job.CurrentPath = Dest;
			job.Host = this;
			job.Client = _ftp;
			job.Explorer = ucL;
			job.TransferMode = 0;
			// Cancel returns before any message or thread is created. Ignore maps to 1, Retry maps
			// to 2, and any other result keeps 0.
			DialogResult dialogResult = this.CheckLocFile(job.Listing, job.CurrentPath);
			if (dialogResult == DialogResult.Cancel)
			{
				return;
			}
			if (dialogResult == DialogResult.Ignore)
			{
				job.TransferMode = 1;
			}
			if (dialogResult == DialogResult.Retry)
			{
				job.TransferMode = 2;
			}
			string title = ResourceStrings.StringLookup.GetString(9732);
			string listName = DirFileInfo.GetListName(job.Listing);
			this.AddMessage(ResourceStrings.StringLookup.GetString(846) + title + ResourceStrings.StringLookup.GetString(1970), ResourceStrings.StringLookup.GetString(13720) + listName + ResourceStrings.StringLookup.GetString(9188) + job.CurrentPath + ResourceStrings.StringLookup.GetString(9200));
			job.Worker = null;
			job.ProgressItem = null;
			job.Worker = new Thread(new ThreadStart(job.RunTransfer));
			job.Worker.Priority = ThreadPriority.Highest;
			job.Worker.Start();
			this.ActiveThreads.Add(job.Worker);
			if (this.WaitForThread)
			{
				// This loop ends only once job.Worker is set to null elsewhere, and it pauses
				// through DealyTime(10L) between checks.
				while (job.Worker != null)
				{
					SELDABEX.AppGlobals.DealyTime(10L);
				}
			}
			// StartTaskManager runs after the worker starts, and after the wait when WaitForThread
			// is set.
			this.StartTaskManager(job.CurrentPath, job.Explorer);
		}
	}
}
