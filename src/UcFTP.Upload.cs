/*
 * Uploads one queued local file to an FTP server on its own worker thread, using a fresh
 * connection from the owning control. It first reads the target directory's listing, which is
 * shared through a static per-directory cache, and checks it for a case-insensitive name clash. On
 * a clash it asks the user or reuses a stored choice, which sets the owner-wide exists mode to
 * overwrite, skip, append or rename. It then uploads with retries while a background resume thread
 * and a trace logger run, and finally disconnects and releases the connection.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using FluentFTP;

namespace zenmeVan
{
    public partial class UcFTP : UcExplorer
    {
        private sealed partial class UploadWorker
        {
            /// <summary>
            /// The argument must be a clsPregressdgvItem, because the cast throws for anything
            /// else.
            /// </summary>
            internal void RunUpload(object Rtss)
            {
                UploadTransfer state = new UploadTransfer();
                state.Helper = this;
                clsPregressdgvItem cPItem = (clsPregressdgvItem)Rtss;
                state.Item = cPItem;
                // If the owner is no longer open, the method returns before any connection is
                // taken.
                if (!Owner.c_是否在打开状态)
                {
                    return;
                }
                state.Client = Owner.c_获取新的ftp连接();
                state.Client.stop = false;
                // Remotepath must contain a '/'. For example, "/a/b/f.txt" gives the name "f.txt"
                // and the directory "/a/b", and "/f.txt" gives the directory "".
                string localFlieName = cPItem.Remotepath.Split('/')[cPItem.Remotepath.Split('/').Length - 1];
                string remoteDir = cPItem.Remotepath.Substring(0, cPItem.Remotepath.Length - localFlieName.Length - 1);

                //取远程目录列表（带缓存）
                FtpListItem[] listing = null;
                // The listing is fetched only on the first upload into a directory, and later
                // uploads to it reuse the cached array. The lock keeps two workers from adding the
                // same key.
                lock (UcFTP.c_缓存list)
                {
                    if (UcFTP.c_缓存list.ContainsKey(remoteDir))
                    {
                        listing = UcFTP.c_缓存list[remoteDir];
                    }
                    else
                    {
                        listing = state.Client.GetListing(remoteDir, FtpListOption.ForceList);
                        UcFTP.c_缓存list.Add(remoteDir, listing);
                    }
                }

                //判断重名
                lock (Owner.c_重名提示锁)
                {
                    // The lock makes parallel uploads show their conflict dialogs one at a time
                    // and read or write UploadConflictChoice and c_existsMode in turn.
                    for (int i = 0; i < listing.Length; i++)
                    {
                        if (listing[i].Name.ToLower() != localFlieName.ToLower())
                        {
                            continue;
                        }
                        //若有重复文件
                        NameExists = true;
                        // If the stored choice is 2, 4, 6 or 8, the dialog is skipped and that
                        // choice is reused. Otherwise the dialog's result replaces it.
                        if (Owner.UploadConflictChoice != 2 && Owner.UploadConflictChoice != 4 && Owner.UploadConflictChoice != 6 && Owner.UploadConflictChoice != 8)
                        {
                            zenmeVan.solvonix.c_传输提示 s = new zenmeVan.solvonix.c_传输提示();
                            s.label = ResourceStrings.StringLookup.GetString(35278) + cPItem.Remotepath;
                            s.ShowDialog();
                            Owner.UploadConflictChoice = s.jieguoa;
                        }
                        if (Owner.UploadConflictChoice == 2 || Owner.UploadConflictChoice == 1)//覆盖
                        {
                            Owner.c_existsMode = FtpRemoteExists.Overwrite;
                        }
                        if (Owner.UploadConflictChoice == 4 || Owner.UploadConflictChoice == 3)//跳过
                        {
                            // A skipped item is removed from the progress list and its connection
                            // entry is flagged before returning, so no upload thread or trace hook
                            // is started.
                            cPItem.State = "已跳过。";
                            Owner.ucPregress.RemoveItem(cPItem, true);
                            Owner.c_清除线程(cPItem);
                            lock (Owner.ftpClientDi)
                            {
                                Owner.ftpClientDi[state.Client] = true;
                            }
                            return;
                        }
                        if (Owner.UploadConflictChoice == 6 || Owner.UploadConflictChoice == 5)//恢复
                        {
                            Owner.c_existsMode = FtpRemoteExists.Append;
                        }
                        if (Owner.UploadConflictChoice == 7 || Owner.UploadConflictChoice == 8)//上传另一个名字
                        {
                            Owner.c_existsMode = FtpRemoteExists.rename;
                        }
                        break;
                    }
                }

                // c_existsMode is owner-wide. A rename chosen for an earlier file stays in effect
                // until this block resets it to Overwrite.
                if (Owner.c_existsMode == FtpRemoteExists.rename)
                {
                    if (NameExists)
                    {
                        int 序号 = 1;
                        string file名 = "";
                        string file扩展名 = "";
                        // The text after the last dot becomes the extension, and everything before
                        // it becomes the base name. For example, "a.b.txt" gives base "a.b" and
                        // ext "txt", "x.txt" gives "x", and "report" keeps no extension.
                        if (localFlieName.Contains("."))
                        {
                            string[] names = localFlieName.Split('.');
                            if (names.Length > 2)
                            {
                                //循环取文件名
                                for (int i = 0; i < names.Length - 1; i++)
                                {
                                    if (file名 == "")
                                    {
                                        file名 = names[i];
                                    }
                                    else
                                    {
                                        file名 = file名 + "." + names[i];
                                    }
                                }
                            }
                            else
                            {
                                file名 = names[0];
                            }
                            file扩展名 = localFlieName.Split('.')[names.Length - 1];
                        }
                        else
                        {
                            file名 = localFlieName;
                        }
                        if (file扩展名 != "")
                        {
                            file扩展名 = "." + file扩展名;
                        }
                        // Using the "a.b.txt" example, the first candidate is "a.b_第1个.副本.txt".
                        // The number rises until no name in the cached listing matches, ignoring
                        // case.
                        string item名 = file名 + "_第" + 序号 + "个.副本" + file扩展名;
                        while (listing.Any(x => x.Name.ToLower() == item名.ToLower()))
                        {
                            序号 = 序号 + 1;
                            item名 = file名 + "_第" + 序号 + "个.副本" + file扩展名;
                        }
                        cPItem.Remotepath = remoteDir + "/" + item名;
                    }
                    // The renamed path is new, so the upload itself runs as an overwrite.
                    Owner.c_existsMode = FtpRemoteExists.Overwrite;
                }

                //传输开始
                state.LastUpdateTime = DateTime.Now;
                state.LastProgress = 0d;
                Action<FtpProgress> progress = new Action<FtpProgress>(state.HandleProgress);
                // ResumeTransfer runs in the background with the same item for the length of the
                // upload, and it is aborted in the catch block and after cleanup.
                Thread resumeThread = new Thread(new ParameterizedThreadStart(state.ResumeTransfer));
                resumeThread.IsBackground = true;
                resumeThread.Start(cPItem);
                state.IsTracing = true;
                state.TraceLog = "";
                // Trace output is collected through WriteTrace into TraceLog, which is cleared
                // just before.
                state.Client.OnLogEvent += new Action<FtpTraceLevel, string>(state.WriteTrace);
                // Ten retries after the first failure allow up to eleven UploadFile calls in
                // total.
                RetriesLeft = 10;
                // The mode is copied locally, so switching to Append on a retry does not change
                // the owner-wide setting.
                FtpRemoteExists existsMode = Owner.c_existsMode;

                try
                {
                    while (true)
                    {
                        // Each attempt first checks that the owner is still open, and returns at
                        // once if it is not.
                        if (!Owner.c_是否在打开状态)
                        {
                            return;
                        }
                        FtpStatus 传输结果 = state.Client.UploadFile(cPItem.localpath, cPItem.Remotepath, existsMode, true, FtpVerify.None, progress);
                        // Any status other than Failed, including a skipped transfer, counts as
                        // success.
                        if (传输结果 != FtpStatus.Failed)
                        {
                            cPItem.State = ResourceStrings.StringLookup.GetString(14040);
                            Owner.AddInfo(ResourceStrings.StringLookup.GetString(9676), "本地路径：" + cPItem.localpath + "->远程：" + cPItem.Remotepath + ResourceStrings.StringLookup.GetString(35118), InfoType.message);
                            Owner.ucPregress.RemoveItem(cPItem, true);
                            break;
                        }
                        // On a failed attempt, a set stop flag ends the loop without retrying.
                        if (state.Client.stop)
                        {
                            cPItem.State = "失败。";
                            Owner.ucPregress.RemoveItem(cPItem, false);
                            break;
                        }
                        if (RetriesLeft > 0)//若失败,且尝试次数不为0，则减尝试次数
                        {
                            // After waiting 2 seconds, the next attempt uses Append so it
                            // continues the partial remote file rather than starting over.
                            RetriesLeft = RetriesLeft - 1;
                            Thread.Sleep(2000);
                            existsMode = FtpRemoteExists.Append;
                            continue;
                        }
                        //失败，则尝试次数为0时的处理
                        cPItem.State = "失败。";
                        Owner.AddInfo(ResourceStrings.StringLookup.GetString(9676), "本地路径：" + cPItem.localpath + "->远程：" + cPItem.Remotepath + "失败", InfoType.Warning);
                        Owner.ucPregress.RemoveItem(cPItem, false);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the loop at once with no further retries. The code then
                    // continues to the shared cleanup below.
                    cPItem.State = "失败。";
                    cPItem.Memo = ex.Message;
                    Owner.c_清除线程(cPItem);
                    resumeThread.Abort();
                    Owner.AddInfo(ResourceStrings.StringLookup.GetString(9676), "本地路径：" + cPItem.localpath + "->远程：" + cPItem.Remotepath + ResourceStrings.StringLookup.GetString(35308) + ex.Message, InfoType.Warning);
                    Owner.ucPregress.RemoveItem(cPItem, false);
                }

                //传输结束
                state.Client.Disconnect();
                Owner.c_清除线程(cPItem);
                lock (Owner.ftpClientDi)
                {
                    Owner.ftpClientDi[state.Client] = true;
                }
                resumeThread.Abort();
            }
        }
    }
}
