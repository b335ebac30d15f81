/*
 * Opens remote files from the FTP explorer panel for local editing, and turns FTP listing entries
 * into the panel's DirFileInfo records. DoOpenFile works on its own connected copy of _ftpClient.
 * It checks the file size, downloads the file under the startup path and opens it, then uploads it
 * back over the original once the user confirms. GetDF maps one FtpListItem field by field, and
 * GetRightString re-decodes a string whose bytes look multi-byte. Messages go through ShowMessage,
 * which hands a ConfirmDialog to InvokeControl.
 */
using FluentFTP;
using SELDABEX;
using System;
using System.Windows.Forms;
using System.Text;

namespace zenmeVan
{
    public partial class UcFTP : UcExplorer
    {
        /// <summary>
        /// Re-encodes OrgStr with OrgEncodeing and scans each adjacent byte pair for a lead byte of
        /// 129 or more; the first pair that matches picks the named encoding that decodes the whole
        /// buffer. The index advances by one, so the pairs overlap. If no pair matches any range,
        /// OrgStr is returned unchanged.
        /// </summary>
        public static string GetRightString(string OrgStr ,Encoding OrgEncodeing)
        {
            byte[] buf;
            buf = OrgEncodeing.GetBytes(OrgStr);

            //如直接转换，如果长度相等说明没有半个汉字，正确无误
            if (buf.Length == OrgStr.Length)
                return OrgStr;

            int i;
            byte bh, bl;
            // The loop stops at Length - 1 so that buf[i + 1] stays in range.
            for (i = 0; i < buf.Length - 1; i += 1)
            {
                bh = buf[i];
                if (bh < 129)
                    continue;

                bl = buf[i + 1];
                if (bh <= 254 && bl >= 64 && bl <= 254)
                {
                    return Encoding.GetEncoding((string)GetLocalizedText2(4870)).GetString(buf);
                }
            }

            for (i = 0; i < buf.Length - 1; i += 1)
            {
                bh = buf[i];
                if (bh < 129)
                    continue;

                bl = buf[i + 1];
                // This loop checks narrower ranges: lead bytes 176–247 with trail bytes 160–254.
                if (bh >= 176 && bh <= 247 && bl >= 160 && bl <= 254)
                {
                    return Encoding.GetEncoding((string)GetLocalizedText2(238)).GetString(buf);
                }
            }

            for (i = 0; i < buf.Length - 1; i += 1)
            {
                bh = buf[i];
                if (bh < 129)
                    continue;

                bl = buf[i + 1];
                if (bh <= 254 && bl >= 64 && bl <= 254)
                {
                    return Encoding.GetEncoding((string)GetLocalizedText2(13264)).GetString(buf);
                }
            }

            return OrgStr;
        }
        /// <summary>
        /// All three timestamps use the same format string, and the last-access slot is filled from
        /// RawModified.
        /// </summary>
        public DirFileInfo GetDF(FtpListItem di)
        {
            DirFileInfo Df = new DirFileInfo();
            SetModifyTime(Df, di.Modified.ToString(ResourceStrings.StringLookup.GetString(8298)));
            Df.CreateTime = di.Created.ToString((string)GetLocalizedText2(8298));
            SetLastAccessTime(Df, di.RawModified.ToString((string)GetLocalizedText2(8298)));
            Df.FullName = di.FullName;
            // The type defaults to File; only Directory and Link entries override it.
            Df.Type = DirFileInfo.DiskItemType.File;
            if (di.Type == FtpFileSystemObjectType.Directory)
            {
                Df.Type = DirFileInfo.DiskItemType.Directory;
            }
            if (di.Type == FtpFileSystemObjectType.Link)
            {
                Df.Type = DirFileInfo.DiskItemType.Link;
            }

            Df.Power = di.Chmod.ToString();
            Df.Name = di.Name;

            // The index must be above 0, so a name whose only separator is in position 0 keeps the
            // ParentPath the new object started with.
            if (di.FullName.LastIndexOf((string)GetLocalizedText2(90)) > 0)
            {
                SetParentPath(Df, di.FullName.Substring(0, di.FullName.LastIndexOf((string)GetLocalizedText2(90))));
            }
            // For links, the parent path is replaced by the full name itself.
            if (di.Type == FtpFileSystemObjectType.Link)
            {
                SetParentPath(Df, di.FullName);
            }

            if (di.Type == FtpFileSystemObjectType.File)
            {
                string itemName = (string)GetListItemName2(di);
                Df.longSize = di.Size;
                // The extension runs from the last occurrence of the marker to the end, marker
                // included, and is read from GetListItemName2 rather than di.Name.
                if (itemName.Contains(ResourceStrings.StringLookup.GetString(8692)))
                {
                    SetExtension(Df, itemName.Substring(itemName.LastIndexOf((string)GetLocalizedText2(8692))));
                }
                else
                {
                    SetExtension(Df, "");
                }
            }
            else
            {
                SetExtension(Df, "");
            }

            // Failures in the icon lookup are swallowed, which leaves Icon at its default.
            try
            {
                if (di.Type == FtpFileSystemObjectType.File)
                {
                    Df.Icon = GetSystemIcon.GetIcon(Df, false);
                }
                else
                {
                    Df.Icon = GetSystemIcon.GetIcon(Df, false);
                }
            }
            catch
            {
            }
            return Df;
        }

        /// <summary>
        /// The finally block disposes the connected copy on every exit path.
        /// </summary>
        protected override void DoOpenFile(string FullName)
        {
            FtpClient conn=null;
            try
            {
                conn = (FtpClient)CopyAndConnectClient(_ftpClient);
                if (conn == null)
                {
                    return;
                }

                // 5242880 is 5 × 1024 × 1024 bytes, which matches the 5 passed into the message.
                bool isExp = conn.GetFileSize(FullName) < 5242880L;
                if (!isExp)
                {
                    ShowMessage(ResourceStrings.StringLookup.GetString(13410), (string)FormatStringWithArg(GetLocalizedText2(13454), 5));
                    return;
                }

                // The local copy is named after the text that follows the last separator. Two
                // remote files with the same name therefore share one local path, and the later
                // download overwrites the earlier one.
                string tdir = (string)GetStartupPath() + ResourceStrings.StringLookup.GetString(13304) + FullName.Substring(FullName.LastIndexOf((string)GetLocalizedText2(90)) + 1);

                FtpStatus res = conn.DownloadFile(tdir, FullName, FtpLocalExists.Overwrite, FtpVerify.None, null);
                if (res != FtpStatus.Success)
                {
                    ShowMessage(ResourceStrings.StringLookup.GetString(13410), (string)GetLocalizedText2(13426) + tdir + ResourceStrings.StringLookup.GetString(13444));
                    return;
                }

                StartProcess(tdir);

                // The upload waits on this prompt, and any answer other than Yes leaves the remote
                // file untouched.
                if (DialogHelper.ShowYesNo((string)GetLocalizedText2(13324), (string)GetLocalizedText2(13354), null) != DialogResult.Yes)
                {
                    return;
                }

                // The connection may have dropped while the user had the file open.
                if (!IsClientConnected(conn))
                {
                    conn = (FtpClient)CopyAndConnectClient(_ftpClient);
                }

                try
                {
                    // The upload gets three attempts in total, one second apart. Only a Failed
                    // status is retried, and an exception ends the retries through the catch
                    // below.
                    int i = 0;
                    res = conn.UploadFile(tdir, FullName, FtpRemoteExists.Overwrite, true, FtpVerify.None, null);
                    while (res == FtpStatus.Failed)
                    {
                        i++;
                        if (i >= 3)
                        {
                            ShowMessage(GetLocalizedText2(13382));
                            return;
                        }
                        System.Threading.Thread.Sleep(1000);
                        res = conn.UploadFile(tdir, FullName, FtpRemoteExists.Overwrite, true, FtpVerify.None, null);
                    }
                    MessageBox.Show((string)GetLocalizedText2(13396));
                }
                catch
                {
                    MessageBox.Show(ResourceStrings.StringLookup.GetString(13382));
                }
            }
            catch (Exception ex)
            {
                ShowMessage((string)GetLocalizedText2(13510), ex.Message ?? "");
            }
            finally
            {
                if (conn != null)
                {
                    DisposeClient(conn);
                }
            }
        }

        /// <summary>
        /// The dialog's ShowConfirmation is passed to InvokeControl with this control instead of
        /// being called directly.
        /// </summary>
        private void ShowMessage(string title, string message)
        {
            ConfirmDialog dialog = new ConfirmDialog();
            dialog.title = title;
            dialog.message = message;
            dialog.Panel = this;
            InvokeControl(this, new MethodInvoker(dialog.ShowConfirmation));
        }
    }
}
