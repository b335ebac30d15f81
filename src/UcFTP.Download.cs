/*
 * Downloads one remote file for a progress-grid item over a fresh FTP connection, first settling
 * what to do if the local file already exists. down wraps the item, client and sampling state in a
 * DownloadTransfer. Under the Owner's c_重名提示锁 it checks the local path and either prompts the user
 * or reuses the stored DownloadConflictChoice, which sets the shared Owner.c_existsModeb. It then
 * starts pregress.ResumeTransfer on a background thread and calls DownloadFile, retrying in append
 * mode. Finally it reports the result, disconnects, sets the client's ftpClientDi entry to true
 * and aborts the helper thread; the static members wrap single framework calls behind object
 * parameters.
 */
using FluentFTP;
using zenmeVan.solvonix;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace zenmeVan
{
	public partial class UcFTP : UcExplorer
	{
		private sealed partial class DownloadWorker
		{
			/// <summary>
			/// Rtss must be a clsPregressdgvItem, since the cast throws otherwise. If c_是否在打开状态 is
			/// false, the method returns before any connection, progress or cleanup work.
			/// </summary>
			internal void down(object Rtss)
			{
				DownloadTransfer pregress = new DownloadTransfer();
				pregress.helpers = this;
				pregress.item = (clsPregressdgvItem)Rtss;
				if (!this.Owner.c_是否在打开状态)
				{
					return;
				}
				pregress.client = this.Owner.c_获取新的ftp连接();
				pregress.client.stop = false;
				string[] pathParts = pregress.item.Remotepath.Split(new char[]
				{
					'/'
				});
				// fileName is the last '/'-separated segment of Remotepath: "/a/b.txt" gives
				// "b.txt", and a trailing '/' gives an empty name.
				string fileName = pathParts[pathParts.Length - 1];
				object lockObject = this.Owner.c_重名提示锁;
				bool lockTaken = false;
				try
				{
					// Holding this lock across the existence check and the modal prompt means
					// concurrent downloads ask one at a time, and each sees the
					// DownloadConflictChoice stored by the previous one.
					Monitor.Enter(lockObject, ref lockTaken);
					if (File.Exists(pregress.item.localpath))
					{
						// NameExists is only ever set to true here, and the rename branch below
						// depends on it.
						this.NameExists = true;
						// Stored values 2, 4, 6 and 8 are reused without asking; any other value
						// shows the prompt again.
						if (this.Owner.DownloadConflictChoice != 2 && this.Owner.DownloadConflictChoice != 4 && this.Owner.DownloadConflictChoice != 6 && this.Owner.DownloadConflictChoice != 8)
						{
							zenmeVan.solvonix.c_传输提示 prompt = new zenmeVan.solvonix.c_传输提示();
							prompt.label = ResourceStrings.StringLookup.GetString(35054) + pregress.item.localpath;
							prompt.ShowDialog();
							this.Owner.DownloadConflictChoice = prompt.jieguoa;
						}
						// Choices pair up as 1/2 overwrite, 3/4 abandon the item, 5/6 append and
						// 7/8 rename; a value outside 1–8 leaves c_existsModeb unchanged.
						if (this.Owner.DownloadConflictChoice == 2 || this.Owner.DownloadConflictChoice == 1)
						{
							this.Owner.c_existsModeb = FtpLocalExists.Overwrite;
						}
						if (this.Owner.DownloadConflictChoice == 4 || this.Owner.DownloadConflictChoice == 3)
						{
							SetItemState(pregress.item, ResourceStrings.StringLookup.GetString(1688));
							this.Owner.ucPregress.RemoveItem(pregress.item, true);
							this.Owner.c_清除线程(pregress.item);
							// This path returns before DownloadFile, but still sets the client's
							// ftpClientDi entry to true under that dictionary's own lock, which is
							// nested inside c_重名提示锁.
							bool lockTaken2 = false;
							try
							{
								Monitor.Enter(this.Owner.ftpClientDi, ref lockTaken2);
								this.Owner.ftpClientDi[pregress.client] = true;
							}
							finally
							{
								if (lockTaken2)
								{
									Monitor.Exit(this.Owner.ftpClientDi);
								}
							}
							return;
						}
						if (this.Owner.DownloadConflictChoice == 6 || this.Owner.DownloadConflictChoice == 5)
						{
							this.Owner.c_existsModeb = FtpLocalExists.Append;
						}
						if (this.Owner.DownloadConflictChoice == 7 || this.Owner.DownloadConflictChoice == 8)
						{
							this.Owner.c_existsModeb = FtpLocalExists.rename;
						}
					}
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(lockObject);
					}
				}
				// After this block c_existsModeb is reset to Overwrite, so DownloadFile never
				// receives the rename mode, even when no conflict occurred.
				if (this.Owner.c_existsModeb == FtpLocalExists.rename)
				{
					if (this.NameExists)
					{
						int copyNumber = 1;
						string extension = "";
						string baseName = "";
						// Example: "a.b.txt" splits into three parts, so baseName is "a", resource
						// 8692 and "b" joined together, and extension is "txt". A two-part name
						// gives the first part as base.
						if (fileName.Contains(ResourceStrings.StringLookup.GetString(8692)))
						{
							string[] names = fileName.Split(new char[]
							{
								'.'
							});
							if (names.Length > 2)
							{
								for (int i = 0; i < names.Length - 1; i++)
								{
									if (baseName == "")
									{
										baseName = names[i];
									}
									else
									{
										baseName = baseName + ResourceStrings.StringLookup.GetString(8692) + names[i];
									}
								}
							}
							else
							{
								baseName = names[0];
							}
							extension = names[names.Length - 1];
						}
						else
						{
							baseName = fileName;
						}
						if (extension != "")
						{
							extension = ResourceStrings.StringLookup.GetString(8692) + extension;
						}
						// The candidate name is baseName, resource 35066, copyNumber, resource
						// 6816 and extension; copyNumber starts at 1 and rises until no file with
						// that name exists in folder.
						string newName = string.Concat(new string[]
						{
							baseName,
							ResourceStrings.StringLookup.GetString(35066),
							copyNumber.ToString(),
							ResourceStrings.StringLookup.GetString(6816),
							extension
						});
						// folder is localpath with the character count of the remote fileName cut
						// from its end.
						string folder = pregress.item.localpath.Substring(0, pregress.item.localpath.Length - fileName.Length);
						while (File.Exists(folder + newName))
						{
							copyNumber++;
							newName = string.Concat(new string[]
							{
								baseName,
								ResourceStrings.StringLookup.GetString(35066),
								copyNumber.ToString(),
								ResourceStrings.StringLookup.GetString(6816),
								extension
							});
						}
						pregress.item.localpath = folder + newName;
					}
					this.Owner.c_existsModeb = FtpLocalExists.Overwrite;
				}
				// Sampling state is reset before the helper thread starts and before
				// ReportProgress receives any callbacks.
				pregress.lastSampleTime = DateTime.Now;
				pregress.lastProgress = 0d;
				Action<FtpProgress> progress = new Action<FtpProgress>(pregress.ReportProgress);
				Thread thread = new Thread(new ParameterizedThreadStart(pregress.ResumeTransfer));
				// A background thread does not keep the process alive; it is aborted through
				// AbortThread at the end or in the catch block.
				thread.IsBackground = true;
				thread.Start(pregress.item);
				pregress.logPending = true;
				pregress.logText = "";
				// Trace lines collected into logText appear in the warning shown once retries run
				// out.
				pregress.client.OnLogEvent += pregress.AppendTrace;
				// Ten retries allow at most eleven DownloadFile calls, 2 seconds apart.
				this.RetriesLeft = 10;
				// The first attempt uses the chosen mode; every retry switches to Append so it
				// continues the partial local file.
				FtpLocalExists existsMode = this.Owner.c_existsModeb;
				while (true)
				{
					try
					{
						if (!this.Owner.c_是否在打开状态)
						{
							return;
						}
						FtpStatus ftpStatus = pregress.client.DownloadFile(pregress.item.localpath, pregress.item.Remotepath, existsMode, FtpVerify.None, progress);
						if (ftpStatus == FtpStatus.Failed)
						{
							// When client.stop is set, a Failed status ends the download without a
							// retry.
							if (pregress.client.stop)
							{
								SetItemState(pregress.item, ResourceStrings.StringLookup.GetString(14048));
								this.Owner.ucPregress.RemoveItem(pregress.item, false);
							}
							else if (this.RetriesLeft > 0)
							{
								this.RetriesLeft--;
								Thread.Sleep(2000);
								existsMode = FtpLocalExists.Append;
								continue;
							}
							else
							{
								SetItemState(pregress.item, ResourceStrings.StringLookup.GetString(14048));
								this.Owner.AddInfo(ResourceStrings.StringLookup.GetString(9732), string.Format(ResourceStrings.StringLookup.GetString(35078), pregress.item.localpath, pregress.item.Remotepath, pregress.logText), InfoType.Warning);
								this.Owner.ucPregress.RemoveItem(pregress.item, false);
							}
						}
						else
						{
							SetItemState(pregress.item, ResourceStrings.StringLookup.GetString(14040));
							this.Owner.AddInfo(ResourceStrings.StringLookup.GetString(9732), string.Concat(new string[]
							{
								ResourceStrings.StringLookup.GetString(13720),
								pregress.item.localpath,
								ResourceStrings.StringLookup.GetString(9188),
								pregress.item.Remotepath,
								ResourceStrings.StringLookup.GetString(35118)
							}), InfoType.message);
							this.Owner.ucPregress.RemoveItem(pregress.item, true);
						}
					}
					catch (Exception ex3)
					{
						// An exception is not retried. After this block control reaches break and
						// the shared cleanup, so c_清除线程 and AbortThread run a second time.
						pregress.item.State = ResourceStrings.StringLookup.GetString(14048);
						SetItemMemo(pregress.item, ex3.Message);
						this.Owner.c_清除线程(pregress.item);
						AbortThread(thread);
						this.Owner.AddInfo(ResourceStrings.StringLookup.GetString(9732), string.Concat(new string[]
						{
							ResourceStrings.StringLookup.GetString(13720),
							pregress.item.localpath,
							ResourceStrings.StringLookup.GetString(9188),
							pregress.item.Remotepath,
							ResourceStrings.StringLookup.GetString(35130),
							ex3.Message
						}), InfoType.Warning);
						this.Owner.ucPregress.RemoveItem(pregress.item, false);
					}
					// Only the retry branch continues the loop; success, final failure and
					// exceptions all exit here.
					break;
				}
				// The client is disconnected before its ftpClientDi entry is set to true.
				DisconnectClient(pregress.client);
				this.Owner.c_清除线程(pregress.item);
				bool lockTaken3 = false;
				try
				{
					Monitor.Enter(this.Owner.ftpClientDi, ref lockTaken3);
					this.Owner.ftpClientDi[pregress.client] = true;
				}
				finally
				{
					if (lockTaken3)
					{
						Monitor.Exit(this.Owner.ftpClientDi);
					}
				}
				AbortThread(thread);
			}

			internal static bool InstanceIsNull() => Instance == null;

			internal static DownloadWorker GetInstance() => Instance;

			/// <summary>
			/// Each wrapper casts its object arguments, so a wrong type throws
			/// InvalidCastException.
			/// </summary>
			internal static object SplitString(object text, object separators) => ((string)text).Split((char[])separators);

			internal static object GetResourceString(int id)
			{
				return ResourceStrings.StringLookup.GetString(id);
			}

			internal static object ConcatTwo(object first, object second)
			{
				return string.Concat((string)first, (string)second);
			}

			internal static DialogResult ShowFormDialog(object form) => ((Form)form).ShowDialog();

			internal static void SetItemState(object item, object state) => ((clsPregressdgvItem)item).State = (string)state;

			/// <summary>
			/// Monitor.Exit throws SynchronizationLockException if the calling thread does not own
			/// lockObject.
			/// </summary>
			internal static void ReleaseMonitor(object lockObject)
			{
				Monitor.Exit(lockObject);
			}

			internal static bool StringContains(object text, object value) => ((string)text).Contains((string)value);

			/// <summary>
			/// The string == operator compares by value, and two nulls count as equal.
			/// </summary>
			internal static bool StringEquals(object first, object second)
			{
				return (string)first == (string)second;
			}

			internal static object ConcatThree(object first, object second, object third)
			{
				return string.Concat((string)first, (string)second, (string)third);
			}

			internal static bool StringNotEquals(object first, object second)
			{
				return (string)first != (string)second;
			}

			internal static object ConcatArray(object parts)
			{
				return string.Concat((string[])parts);
			}

			internal static bool FileExists3(object path)
			{
				return File.Exists((string)path);
			}

			internal static object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);

			internal static DateTime GetNow()
			{
				return DateTime.Now;
			}

			internal static void SetThreadBackground(object thread, bool value) => ((Thread)thread).IsBackground = value;

			/// <summary>
			/// Delegate.Combine returns the other delegate when one argument is null.
			/// </summary>
			internal static object CombineDelegates(object first, object second)
			{
				return Delegate.Combine((Delegate)first, (Delegate)second);
			}

			internal static object FormatString(object format, object arg0, object arg1, object arg2)
			{
				return string.Format((string)format, arg0, arg1, arg2);
			}

			internal static object GetExceptionMessage(object exception) => ((Exception)exception).Message;
		}
	}
}
