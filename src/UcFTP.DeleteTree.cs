/*
 * Deletes a list of FTP files and folders over a connection obtained from FtpClientCopyAndConnect
 * with the owner control's client, one item at a time. Before each item it reads the progress
 * row's state: "moved" ends the loop and "stoping" pauses it. Each success updates the row with
 * the remaining count, and each failure appends its message to StatusMessage. At the end it posts
 * a summary, removes the row, refreshes RootPath and disposes the connection.
 */
using FluentFTP; // https://github.com/robinrodricks/FluentFTP
using System;
using System.Threading;

namespace zenmeVan
{
    public partial class UcFTP : UcExplorer
    {
        private sealed partial class DeleteRequest
        {
            #region 删除文件夹
            internal void RunDeleteTree()
            {
                FtpClient FTPClient = FtpClientCopyAndConnect(OwnerControl._ftpClient);
                // When no connection is returned, the method exits without posting a message or
                // removing the progress row.
                if (FTPClient == null)
                    return;
                FTPClient.OnLogEvent += OwnerControl.Event_ClientLog;

                InfoType tp = InfoType.message;
                int j = 0;

                foreach (var item in FileList)
                {
                    if (OwnerControl.ucPregress.GetLstItemSt(Progress) == enumProgressState.moved)
                    {
                        StatusMessage = ResourceStrings.StringLookup.GetString(35390);
                        tp = InfoType.Warning;
                        break;
                    }
                    // The state is checked again after the pause, because a pause can end in a
                    // cancel; items already deleted stay deleted.
                    while (OwnerControl.ucPregress.GetLstItemSt(Progress) == enumProgressState.stoping)
                        Thread.Sleep(50);
                    if (OwnerControl.ucPregress.GetLstItemSt(Progress) == enumProgressState.moved)
                    {
                        StatusMessage = ResourceStrings.StringLookup.GetString(35390);
                        tp = InfoType.Warning;
                        break;
                    }

                    // The count goes up before the attempt, so failed items also reduce the
                    // remaining count; with TotalCount 5, the third item shows 2.
                    ProcessedCount++;
                    try
                    {
                        if (item.ItemType == DirFileInfo.DiskItemType.Directory)
                        {
                            FTPClient.DeleteDirectory(item.FullName, FtpListOption.Auto);
                            CurrentItemText = string.Format(ResourceStrings.StringLookup.GetString(34878), item.FullName, (TotalCount - ProcessedCount));
                        }
                        else
                        {
                            //进行逐个文件删除
                            FTPClient.DeleteFile(item.FullName);
                            CurrentItemText = string.Format(ResourceStrings.StringLookup.GetString(34912), item.FullName, (TotalCount - ProcessedCount));
                        }
                        ItemStatus = "";
                        OwnerControl.ucPregress.RefreshItem(Progress, -1, null, ItemStatus, "", CurrentItemText, null);
                        // j counts only successes, so FileList.Count - j below includes both
                        // failed items and items skipped by a cancel.
                        j++;
                    }
                    catch (Exception ex)
                    {
                        // The separator goes in only between messages, not before the first.
                        if (StatusMessage != "")
                            StatusMessage += ResourceStrings.StringLookup.GetString(122);
                        StatusMessage += ex.Message;
                        tp = InfoType.Error;
                    }
                }

                // A non-empty message means a cancel or a failure; tp holds the type set last.
                if (StatusMessage != "")
                {
                    OwnerControl.AddInfo(string.Format(ResourceStrings.StringLookup.GetString(35418), (FileList.Count - j)), ResourceStrings.StringLookup.GetString(35442) + StatusMessage, tp);
                    // A second line reports the items that were deleted when the batch only partly
                    // succeeded.
                    if (j > 0)
                        OwnerControl.AddInfo(string.Format(ResourceStrings.StringLookup.GetString(35454), j), "", InfoType.Warning);
                }
                else
                {
                    OwnerControl.AddInfo(ResourceStrings.StringLookup.GetString(35480), ResourceStrings.StringLookup.GetString(846), InfoType.message);
                }

                OwnerControl.ucPregress.RemoveItem(Progress, true);
                OwnerControl.RefreshPathDeferred(RootPath);
                FTPClient.Dispose();
            }
            #endregion
        }

        public delegate void ParocessDelegate(string text);
    }
}
