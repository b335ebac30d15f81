/*
 * Loads an FTP directory listing into the explorer panel and creates remote folders or empty
 * files. RefreshJob.RefreshDirectory runs the listing: it checks the connection and the folder,
 * lists entries, sends directory paths to the root list, swaps the owner's List_Cur under a lock
 * and redraws. Through Owner it shares the c_是否在刷新目录 flag and RefreshThread with the panel.
 * FolderFileRequest uses its own connected copy of the client. ConfirmDialog and DeleteRequest
 * carry the values their work needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;
using System.Web.Script.Serialization;
using SELDABEX;
using zenmeVan;
using System.Management;
using System.Resources;
using System.Data;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.Web;
using System.Web.Security;
using System.Web.Script;
using NPOI.SS.Util;
using System.Web.SessionState;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using FluentFTP;

namespace zenmeVan
{
    public partial class UcFTP : UcExplorer
    {
        private sealed partial class RefreshJob
        {
            internal void RefreshDirectory()
            {
                // The finally block resets this flag on every exit path, including exceptions.
                Owner.c_是否在刷新目录 = true;
                try
                {
                    if (!Owner._ftpClient.IsConnected) return;
                    // Index records how far the refresh got: -1 before the folder check, then 0,
                    // 2, 3 and 4 as each stage finishes.
                    Index = -1;
                    List<DirFileInfo> f = new List<DirFileInfo>();

                    if (!Owner._ftpClient.DirectoryExists(Folder))
                    {
                        SELDABEX.DialogHelper.ShowOk("错误", "目录不存在:" + Folder + ResourceStrings.StringLookup.GetString(34792), Owner.FindForm());
                        Owner.RefreshThread = null;
                        return;
                    }
                    Index = 0;

                    // A refresh of the root when c_ftp所在位置 is, say, "/home/u" does not list "/";
                    // it sets CurPath to "/home/u" and stops.
                    bool isRoot = Folder == "/" || Folder == "";
                    if (isRoot && Owner.c_ftp所在位置 != "" && Owner.c_ftp所在位置 != "/")
                    {
                        Owner.RefreshThread = null;
                        Owner.CurPath = Owner.c_ftp所在位置;
                        return;
                    }

                    // ForceList takes a full listing. The entries are walked twice so that
                    // directories come before files in List_Cur.
                    var listings = Owner._ftpClient.GetListing(Folder, FtpListOption.ForceList);
                    Index = 2;

                    List<string> dir_root = new List<string>();
                    // The root list always starts with "/", followed by the full path of each
                    // subdirectory found here.
                    dir_root.Add("/");

                    foreach (var c in listings)
                    {
                        if (c.Type == FtpFileSystemObjectType.Directory)
                        {
                            f.Add(Owner.GetDF(c));
                            dir_root.Add(c.FullName);
                        }
                    }

                    foreach (var c in listings)
                    {
                        if (c.Type != FtpFileSystemObjectType.Directory) f.Add(Owner.GetDF(c));
                    }

                    Owner.RefreshRootList(dir_root);
                    Index = 3;

                    // Clearing and refilling under the lock means code that locks List_Cur sees
                    // either the old or the new entries, never a half-filled list.
                    lock (Owner.List_Cur)
                    {
                        Owner.List_Cur.Clear();
                        Owner.List_Cur.AddRange(f);
                    }
                    Index = 4;

                    Owner.RefreshList();
                    Owner.RefreshThread = null;
                }
                catch (Exception ex)
                {
                    Owner.RefreshThread = null;
                    // Errors whose message contains "226null" are dropped silently; any other
                    // error is shown in a dialog.
                    if (!ex.Message.Contains("226null")) SELDABEX.DialogHelper.ShowOk("错误", ex.Message, Owner.FindForm());
                }
                finally
                {
                    Owner.c_是否在刷新目录 = false;
                }
            }
        }

        private sealed class ConfirmDialog
        {
            public string title;
            public string message;
            public UcFTP Panel;

            internal void ShowConfirmation()
            {
                // Shows an OK/Cancel box titled `title`, parented to the form that holds Panel.
                SELDABEX.DialogHelper.ShowOkCancel(title, message, Panel.FindForm());
            }
        }

        private sealed class FolderFileRequest
        {
            public UcFTP Panel;
            public string remotePath;
            public string targetName;

            internal void CreateFolderOrFile()
            {
                using FtpClient client = FtpClientCopyAndConnect(Panel._ftpClient);
                if (client == null) return;

                // When both names are set, the folder is made first and then the file, with a
                // refresh after each.
                if (remotePath != "")
                {
                    // The path joins CurPath, "/" and the name, then turns two looked-up strings
                    // into "/".
                    string dir = (Panel.CurPath + "/" + remotePath)
                        .Replace(ResourceStrings.StringLookup.GetString(2156), "/")
                        .Replace(ResourceStrings.StringLookup.GetString(2148), "/");
                    client.CreateDirectory(dir);
                    Panel.RefreshCurPath(Panel.CurPath);
                }

                if (targetName != "")
                {
                    string file = (Panel.CurPath + "/" + targetName)
                        .Replace(ResourceStrings.StringLookup.GetString(2156), "/")
                        .Replace(ResourceStrings.StringLookup.GetString(2148), "/");
                    Stream st = client.OpenWrite(file, FtpDataType.Binary);
                    // Writing zero bytes and closing the stream leaves an empty file at that path.
                    byte[] data = new byte[0];
                    st.Write(data, 0, data.Length);
                    st.Close();
                    Panel.RefreshCurPath(Panel.CurPath);
                }
            }
        }

        private sealed partial class DeleteRequest
        {
            /// <summary>
            /// DeleteRequest holds only data: the owner panel, the items, a progress row, counters
            /// and status texts.
            /// </summary>
            public UcFTP OwnerControl;
            public List<DirFileInfo> FileList;
            public clsPregressdgvItem Progress;
            public string StatusMessage;
            public int ProcessedCount;
            public string CurrentItemText;
            public int TotalCount;
            public string ItemStatus;
            public string RootPath;
        }
    }
}
