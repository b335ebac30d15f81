/*
 * Moves failed transfer items back into the active list, sets a download or upload flag before
 * calling its first step, toggles pausing, and disconnects all tracked FTP clients. Pause and
 * resume touch c_暂停执行 and c_操作暂停 in opposite order, with a half-second wait between.
 */
using FluentFTP;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace zenmeVan
{
	public partial class UcFTP : UcExplorer
	{
		private void RequeueFailedFiles()
		{
			// Any failure is swallowed, which can leave some items moved and failfileLista not
			// cleared.
			try
			{
				lock (this.TransferLock)
				{
					foreach (KeyValuePair<string, FileItem> keyValuePair in this.failfileLista)
					{
						// Items already in fileLista are skipped here, but the Clear below still
						// drops them from failfileLista.
						if (!this.fileLista.ContainsKey(keyValuePair.Key))
						{
							DataGridViewRow lostItem;
							lock (this.PendingLock)
							{
								lostItem = this.ucPregress.AddItem1(enumUpDownDel.Del, keyValuePair.Key, keyValuePair.Value.info.Length.ToString(), "正在启动下载..", "0-0", null, null, "");
							}
							// Each requeued item gets a fresh progress row, is marked not
							// suspended, and then joins fileLista.
							keyValuePair.Value.suspend = false;
							keyValuePair.Value.lstItem = lostItem;
							this.fileLista.Add(keyValuePair.Key, keyValuePair.Value);
						}
					}
					this.failfileLista.Clear();
				}
			}
			catch
			{
			}
		}

		private void StartDownload()
		{
			this.IsDownloading = true;
			this.c_下载第一步();
		}

		private void StartUpload()
		{
			this.IsUploading = true;
			this.c_上传第一步();
		}

		private void ResumeOperation()
		{
			this.c_操作暂停(false);
			Thread.Sleep(500);
			this.c_暂停执行 = false;
		}

		private void PauseOperation()
		{
			this.c_暂停执行 = true;
			Thread.Sleep(500);
			this.c_操作暂停(true);
		}

		private void DisconnectAllClients()
		{
			this.c_是否在打开状态 = false;
			lock (this.ftpClientDi)
			{
				try
				{
					using (Dictionary<FtpClient, bool>.Enumerator enumerator = this.ftpClientDi.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							KeyValuePair<FtpClient, bool> keyValuePair = enumerator.Current;
							// An error from one client is ignored so the remaining clients still
							// get disconnected.
							try
							{
								keyValuePair.Key.Disconnect();
							}
							catch
							{
							}
						}
					}
				}
				catch
				{
				}
				this.ftpClientDi.Clear();
			}
		}

		public class FileItem
		{
			public DataGridViewRow lstItem;

			public string Label = "";

			public bool suspend = false;

			public string current_path = "";

			public FileInfo info = null;
		}
	}
}
