/*
 * Turns a selection of remote FTP entries into per-file download entries queued on the owner's
 * ucPregress control, and creates the matching local folders. ProcessItems walks the top-level
 * items: directories are created locally and handed to DownloadDirectory, which lists the remote
 * folder and recurses into subfolders, while files are queued directly. Before any target path is
 * used, IsWithinFolder checks that it stays under its local parent folder, and two Owner flags are
 * polled so the walk can stop early. StartDownload is a separate entry point that sets
 * IsDownloading before calling the owner's first-step method.
 */
namespace zenmeVan
{
    public partial class UcFTP : UcExplorer
    {
        private sealed partial class CallbackCache
        {
            /// <summary>
            /// True for any listing entry whose Type is not File, so a directory and a link both
            /// pass.
            /// </summary>
            internal bool HasItemType(FluentFTP.FtpListItem m)
            {
                return m.Type != FluentFTP.FtpFileSystemObjectType.File;
            }

            internal bool IsFile(FluentFTP.FtpListItem m)
            {
                return m.Type == FluentFTP.FtpFileSystemObjectType.File;
            }

            /// <summary>
            /// Makes the same test as HasItemType.
            /// </summary>
            internal bool IsTypeSet(FluentFTP.FtpListItem m)
            {
                return m.Type != FluentFTP.FtpFileSystemObjectType.File;
            }

            internal void NoOp()
            {
            }
        }

        private sealed class DownloadJob
        {
            public UcFTP Owner;

            public System.Collections.Generic.List<DirFileInfo> Items;

            public string BasePath;

            /// <summary>
            /// Set only once the loop in ProcessItems ends, whether it ran to the end or stopped at
            /// a break.
            /// </summary>
            public bool Finished;

            internal void ProcessItems()
            {
                // MaxRetries is reset to zero before any item is queued.
                Owner.MaxRetries = 0;
                foreach (DirFileInfo current in Items)
                {
                    if (!Owner.c_是否在打开状态)
                    {
                        break;
                    }

                    if (Owner.c_删除执行)
                    {
                        break;
                    }

                    // Skips an item whose Name resolves outside BasePath; for example, under
                    // "C:\dl" the name "..\x" resolves to "C:\x" and is not queued.
                    if (!IsWithinFolder(BasePath, SELDABEX.AppGlobals.CombinePath(BasePath, current.Name)))
                    {
                        continue;
                    }

                    if (current.ItemType == DirFileInfo.DiskItemType.Directory)
                    {
                        string path = SELDABEX.AppGlobals.CombinePath(BasePath, current.Name);
                        System.IO.Directory.CreateDirectory(path);
                        // The remote folder is passed as the listing pattern; ParentPath is only
                        // forwarded down the recursion, never read.
                        DownloadDirectory(current.FullName, current.ParentPath, path);
                    }
                    else
                    {
                        string text = SELDABEX.AppGlobals.CombinePath(BasePath, current.Name);
                        // No transfer happens here: the file is queued with its size, a looked-up
                        // label and the target path appended to a second looked-up string.
                        Owner.ucPregress.AddItem(enumUpDownDel.Down, current.FullName, current.longSize, ResourceStrings.StringLookup.GetString(13704), "", "", ResourceStrings.StringLookup.GetString(13780) + text, "");
                    }
                }

                Finished = true;
            }

            private static bool IsWithinFolder(string baseDir, string path)
            {
                // An empty or null base falls back to the working directory. Trailing separators
                // are trimmed and exactly one is added back, so "C:\dl" does not match the sibling
                // "C:\dl2"; the comparison ignores case.
                string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
                root = root.TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
                string full = System.IO.Path.GetFullPath(path);
                return full.StartsWith(root, System.StringComparison.OrdinalIgnoreCase);
            }

            internal void DownloadDirectory(string pattern, string current_path, string Desta, FluentFTP.FtpClient UploadFileftpClient = null)
            {
                // Only a call made without a client opens a connection and sets ownsClient;
                // recursive calls share that same client.
                bool ownsClient = false;
                if (!Owner.c_是否在打开状态)
                {
                    return;
                }

                if (Owner.c_删除执行)
                {
                    return;
                }

                if (UploadFileftpClient == null)
                {
                    UploadFileftpClient = Owner.c_获取新的ftp连接();
                    UploadFileftpClient.stop = false;
                    ownsClient = true;
                }

                // ForceList asks the client for a full listing of the remote folder given by
                // pattern.
                FluentFTP.FtpListItem[] array = UploadFileftpClient.GetListing(pattern, FluentFTP.FtpListOption.ForceList);
                foreach (FluentFTP.FtpListItem ftpListItem in array)
                {
                    if (!Owner.c_是否在打开状态)
                    {
                        break;
                    }

                    if (Owner.c_删除执行)
                    {
                        break;
                    }

                    string text = SELDABEX.AppGlobals.CombinePath(Desta, ftpListItem.Name);
                    // Applies the same containment guard to each name in the listing, relative to
                    // this level's local folder.
                    if (!IsWithinFolder(Desta, text))
                    {
                        continue;
                    }

                    if (ftpListItem.Type == FluentFTP.FtpFileSystemObjectType.Directory)
                    {
                        // Passes the same client, so nested levels open no further connections.
                        DownloadDirectory(ftpListItem.FullName, current_path, text, UploadFileftpClient);
                        continue;
                    }

                    if (!Owner.c_是否在打开状态)
                    {
                        break;
                    }

                    if (Owner.c_删除执行)
                    {
                        break;
                    }

                    Owner.ucPregress.AddItem(enumUpDownDel.Down, ftpListItem.FullName, ftpListItem.Size, ResourceStrings.StringLookup.GetString(13704), "", "", ResourceStrings.StringLookup.GetString(13780) + text, "");
                }

                // Runs after the listing, so an empty remote folder still gets a local folder.
                System.IO.Directory.CreateDirectory(Desta);
                if (ownsClient)
                {
                    // The client opened by this call is marked true in ftpClientDi under a lock,
                    // so concurrent access to the dictionary is serialized.
                    lock (Owner.ftpClientDi)
                    {
                        Owner.ftpClientDi[UploadFileftpClient] = true;
                    }
                }
            }

            internal void StartDownload()
            {
                // The flag is set before the first step is called.
                Owner.IsDownloading = true;
                Owner.c_下载第一步();
            }
        }

        private sealed partial class DownloadWorker
        {
            public UcFTP Owner;

            public bool NameExists;

            public int RetriesLeft;
        }
    }
}
