/*
 * Walks remote and local directory trees for an FTP explorer control. DeleteWorker removes a
 * remote listing depth-first over one connection. UploadJob expands the selected local files and
 * folders into upload entries on the owner's ucPregress list, each tagged with the server path
 * that local_ftpx returns. Both walks re-check c_是否在打开状态 and c_删除执行 before each item and stop as
 * soon as either changes. Local folders that yield no file or subfolder are collected in the
 * owner's filerdir map instead. UploadItemJob runs one queued entry by registering it through
 * c_添加新线程 and then calling UploadFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace zenmeVan
{
    public partial class UcFTP : UcExplorer
    {
        private sealed partial class DeleteWorker
        {
            /// <summary>
            /// Lists pattern with ForceList and deletes each entry. A client passed in by the
            /// caller is reused and left open. Otherwise a fresh connection from c_获取新的ftp连接 is
            /// opened, its stop flag is cleared, and the using disposes it when the method returns.
            /// </summary>
            internal void DeleteRemoteItems(string pattern, FluentFTP.FtpClient UploadFileftpClient = null)
            {
                if (!Owner.c_是否在打开状态) return;
                if (Owner.c_删除执行) return;

                using FluentFTP.FtpClient 新连接 = UploadFileftpClient == null ? Owner.c_获取新的ftp连接() : null;
                if (UploadFileftpClient == null)
                {
                    UploadFileftpClient = 新连接;
                    UploadFileftpClient.stop = false;
                }

                FluentFTP.FtpListItem[] To1 = UploadFileftpClient.GetListing(pattern, FluentFTP.FtpListOption.ForceList);
                for (int i = 0; i < To1.Length; i++)
                {
                    FluentFTP.FtpListItem item = To1[i];

                    // These checks run for every entry, so a close or a c_删除执行 change stops
                    // deletion midway. Directories that were entered but not yet emptied are then
                    // left in place.
                    if (!Owner.c_是否在打开状态) return;
                    if (Owner.c_删除执行) return;

                    if (item.Type == FluentFTP.FtpFileSystemObjectType.Directory)
                    {
                        Owner.CurPath = item.FullName;
                        Owner.AddInfo(ResourceStrings.StringLookup.GetString(35256), string.Concat(ResourceStrings.StringLookup.GetString(13720), item.FullName, ResourceStrings.StringLookup.GetString(35268)), InfoType.message);

                        // Polls every 300 ms until the owner's c_是否在刷新目录 flag clears, so the
                        // recursive listing does not overlap a directory refresh.
                        while (Owner.c_是否在刷新目录)
                        {
                            Thread.Sleep(300);
                        }

                        // Recursing first empties the directory before DeleteDirectorya is called
                        // on it. The same client is passed down, so the whole tree is deleted over
                        // one connection.
                        DeleteRemoteItems(item.FullName, UploadFileftpClient);

                        try
                        {
                            UploadFileftpClient.DeleteDirectorya(item.FullName);
                            Owner.AddInfo(ResourceStrings.StringLookup.GetString(5988), string.Concat(ResourceStrings.StringLookup.GetString(13720), item.FullName, ResourceStrings.StringLookup.GetString(13726)), InfoType.message);
                        }
                        catch (Exception exs)
                        {
                            // A failed removal is only reported as a warning, and the loop goes on
                            // with the next sibling.
                            Owner.AddInfo(ResourceStrings.StringLookup.GetString(5988), string.Concat(ResourceStrings.StringLookup.GetString(13720), item.FullName, ResourceStrings.StringLookup.GetString(13444), exs.Message), InfoType.Warning);
                        }
                    }
                    else
                    {
                        if (!Owner.c_是否在打开状态) return;
                        if (Owner.c_删除执行) return;

                        try
                        {
                            // Files are deleted one by one, and each success or failure gets its
                            // own log line.
                            UploadFileftpClient.DeleteFile(item.FullName);
                            Owner.AddInfo(ResourceStrings.StringLookup.GetString(5988), string.Concat(ResourceStrings.StringLookup.GetString(13720), item.FullName, ResourceStrings.StringLookup.GetString(13726)), InfoType.message);
                        }
                        catch (Exception exs)
                        {
                            Owner.AddInfo(ResourceStrings.StringLookup.GetString(5988), string.Concat(ResourceStrings.StringLookup.GetString(13720), item.FullName, ResourceStrings.StringLookup.GetString(13444), exs.Message), InfoType.Warning);
                        }
                    }
                }
            }
        }

        private sealed class UploadJob
        {
            public UcFTP Owner;
            public List<DirFileInfo> Items;
            public string ftpPath;
            public bool Finished;

            internal void UploadItems()
            {
                try
                {
                    // The idle counter is reset before the walk begins, so the time spent queuing
                    // counts as activity.
                    Owner.IdleSeconds = 0;
                    foreach (DirFileInfo item in Items)
                    {
                        if (!Owner.c_是否在打开状态) break;
                        if (Owner.c_删除执行) break;

                        // A top-level directory gets its server folder created when
                        // DirectoryExists reports it missing, and then its contents are walked. A
                        // plain file is queued directly with its size.
                        if (item.ItemType == DirFileInfo.DiskItemType.Directory)
                        {
                            string serverDir = Owner.local_ftpx(item.FullName, item.ParentPath, ftpPath);
                            if (!Owner._ftpClient.DirectoryExists(serverDir))
                            {
                                Owner._ftpClient.CreateDirectory(serverDir);
                            }
                            UploadLocalDirectory(item.FullName, item.ParentPath, ftpPath);
                        }
                        else
                        {
                            string serverFile = Owner.local_ftpx(item.FullName, item.ParentPath, ftpPath);
                            Owner.ucPregress.AddItem(enumUpDownDel.Up, item.FullName, item.longSize, ResourceStrings.StringLookup.GetString(13704), "", "", ResourceStrings.StringLookup.GetString(13780) + serverFile, "");
                        }
                    }
                }
                catch
                {
                    // Any exception ends the job without a message and leaves Finished false.
                    // Finished becomes true only after the loop completes or a stop flag breaks
                    // it.
                    return;
                }

                Finished = true;
            }

            /// <summary>
            /// Queues every file under pattern and recurses into subfolders. current_path and ftp
            /// are passed unchanged at every depth, so each nested path is mapped by local_ftpx
            /// against the same root arguments as the top-level item.
            /// </summary>
            internal void UploadLocalDirectory(string pattern, string current_path, string ftp)
            {
                DirectoryInfo dir = null;
                DirectoryInfo[] dirs = new DirectoryInfo[0];
                // marker is local to each recursion level and stays empty unless this call sees at
                // least one file or subfolder.
                string marker = "";

                try
                {
                    dir = new DirectoryInfo(pattern);
                    dirs = dir.GetDirectories();
                    FileInfo[] files = dir.GetFiles();
                    for (int i = 0; i < files.Length; i++)
                    {
                        FileInfo file = files[i];
                        if (!Owner.c_是否在打开状态) break;
                        if (Owner.c_删除执行) break;

                        marker = ResourceStrings.StringLookup.GetString(17074);
                        string serverFile = Owner.local_ftpx(file.FullName, current_path, ftp);
                        Owner.ucPregress.AddItem(enumUpDownDel.Up, file.FullName, file.Length, ResourceStrings.StringLookup.GetString(13704), "", "", ResourceStrings.StringLookup.GetString(13780) + serverFile, "");
                    }
                }
                catch (Exception exs)
                {
                    // A listing failure is only reported. If GetDirectories itself threw, dirs is
                    // still the empty array and no subfolders are walked.
                    Owner.AddInfo(ResourceStrings.StringLookup.GetString(9676), pattern + ResourceStrings.StringLookup.GetString(35308) + exs.Message, InfoType.Warning);
                }

                for (int i = 0; i < dirs.Length; i++)
                {
                    marker = ResourceStrings.StringLookup.GetString(17074);
                    UploadLocalDirectory(dirs[i].FullName, current_path, ftp);
                }

                // marker is still empty when the folder has no files and no subfolders, or when
                // listing failed before either was found. For example, an empty C:\x\e is stored
                // in filerdir, keyed by that local path, with its server path as the value.
                if (marker == "")
                {
                    string serverDir = Owner.local_ftpx(pattern, current_path, ftp);
                    lock (Owner.filerdir)
                    {
                        // The ContainsKey check keeps one entry per local path, even if the same
                        // folder is walked more than once.
                        if (!Owner.filerdir.ContainsKey(pattern))
                        {
                            Owner.filerdir.Add(pattern, serverDir);
                        }
                    }
                }
            }

            internal void StartUpload()
            {
                // IsUploading is set before c_上传第一步, so the flag is already true when that step
                // runs.
                Owner.IsUploading = true;
                Owner.c_上传第一步();
            }
        }

        private sealed class UploadItemJob
        {
            public clsPregressdgvItem Item;
            public UcFTP Owner;

            internal void Run()
            {
                // c_添加新线程 receives Item before UploadFile transfers it.
                Owner.c_添加新线程(Item);
                Owner.UploadFile(Item);
            }
        }

        private sealed partial class UploadWorker
        {
            public UcFTP Owner;
            public bool NameExists;
            public int RetriesLeft;
        }
    }
}
