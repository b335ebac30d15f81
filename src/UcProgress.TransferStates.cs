/*
 * Holds the small state objects and cached delegates that the progress control uses for FTP
 * downloads and grid updates, plus static helpers that cast an untyped object to a WinForms type
 * and set one property or call one method on it. FileTransferState.Run copies and connects a
 * client, registers it with the owner, reads the remote size, hands the download to
 * DownloadWithProgress, and reports the result through AddInfoItem before removing the item and
 * releasing the client. DownloadState.UpdateProgress throttles each progress callback and writes
 * the progress and speed text into the item. VisibilityState, AddItemContext and AddRowContext
 * each carry the fields one grid or list action needs, with one method that applies it. All
 * visible text comes from numbered entries in ResourceStrings.StringLookup.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FluentFTP;

namespace zenmeVan
{
    public partial class UcProgress : UserControl, IProgress
    {
        /// <summary>
        /// The argument is cast to ContainerControl, so passing anything that is not a container
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetAutoScaleMode(object a, AutoScaleMode b)
        {
            ((ContainerControl)a).AutoScaleMode = b;
        }

        /// <summary>
        /// Returns the child collection typed as object, so callers must cast it back before using
        /// it.
        /// </summary>
        internal static object GetControls2(object a)
        {
            return ((Control)a).Controls;
        }

        internal static void SetControlName2(object a, object b)
        {
            ((Control)a).Name = (string)b;
        }

        internal static void SetControlSize(object a, Size b)
        {
            ((Control)a).Size = b;
        }

        internal static void EndSupportInit(object a)
        {
            ((ISupportInitialize)a).EndInit();
        }

        internal static void ResumeControlLayout(object a, bool b)
        {
            ((Control)a).ResumeLayout(b);
        }

        internal static void ResumeContainerLayout(object a, bool b)
        {
            ((Control)a).ResumeLayout(b);
        }

        /// <summary>
        /// Empties the item list; the argument must be a Collection of clsPregressdgvItem or the
        /// cast throws.
        /// </summary>
        internal static void ClearItems(object a)
        {
            ((Collection<clsPregressdgvItem>)a).Clear();
        }

        /// <summary>
        /// The static delegate fields start null and hold a value only once other code assigns
        /// them. The shared instance's methods supply the bodies for those delegates.
        /// </summary>
        [Serializable]
        private sealed class DelegateCache
        {
            public static Func<clsPregressdgvItem, string> StateSelector;
            public static Func<string, bool> ContainsPredicate;
            public static Func<clsPregressdgvItem, bool> IsRunningSelector;
            public static Predicate<clsPregressdgvItem> IsRunningMatch;
            public static Func<clsPregressdgvItem, int> OrderSelector;
            public static Func<FtpListItem, long> SizeSelector;
            public static Func<clsPregressdgvItem, int> OrderSortKey;
            public static Predicate<clsPregressdgvItem> IsRunningCheck;
            public static readonly DelegateCache Shared = new DelegateCache();

            internal string SelectState(clsPregressdgvItem s)
            {
                return s.State;
            }

            internal bool ContainsTaskText(string ss)
            {
                // True when the text contains resource string 13974; a null argument throws.
                return ss.Contains(GetString(13974));
            }

            internal bool IsRunning(clsPregressdgvItem s)
            {
                return s.IsRun;
            }

            /// <summary>
            /// Selects items that have a thread attached but are not marked as running. A running
            /// item gives false whatever its thread is.
            /// </summary>
            internal bool IsIdleWithThread(clsPregressdgvItem s)
            {
                if (s.IsRun)
                    return false;
                return s.TaskThread != null;
            }

            internal int SelectOrder(clsPregressdgvItem ss)
            {
                return ss.order;
            }

            internal long SelectSize(FtpListItem s)
            {
                return s.Size;
            }

            internal int SelectOrderKey(clsPregressdgvItem s)
            {
                return s.order;
            }

            internal bool IsRunningFilter(clsPregressdgvItem s)
            {
                return s.IsRun;
            }

            internal static string GetString(int a)
            {
                return ResourceStrings.StringLookup.GetString(a);
            }
        }

        private sealed class FileTransferState
        {
            public clsPregressdgvItem Item;
            public FtpClient Client;
            public UcProgress Owner;
            public string FileName;
            public string LocalPath;
            public long FileSize;
            public string TaskName;

            /// <summary>
            /// Each IsForceTerminal check lets a termination request skip the remaining steps. The
            /// cleanup after the outer if runs on every path.
            /// </summary>
            internal void Run()
            {
                if (!Item.IsForceTerminal)
                {
                    // From here Client refers to the copy, and that copy is what gets released and
                    // disposed at the end.
                    Client = UcFTP.FtpClientCopyAndConnect(Client);
                    if (!Item.IsForceTerminal)
                    {
                        try
                        {
                            // The null-conditional call lets a failed copy reach the null branch
                            // below instead of throwing.
                            Client?.Connect();
                            if (Client == null)
                            {
                                Owner.AddInfoItem(GetString(9732), GetString(35498), InfoType.Error);
                            }
                            else if (!Client.IsConnected)
                            {
                                Client.Dispose();
                                Owner.AddInfoItem(GetString(9732), GetString(35518), InfoType.Error);
                            }
                            else
                            {
                                // Registers the client with the owner while the transfer runs.
                                // ReleaseFtpClient at the end is the matching step.
                                Owner.activeFtpClients.Add(Client);
                                // The server-reported size becomes the denominator that
                                // DownloadState uses for the overall percentage.
                                Item.Size = Client.GetFileSize(FileName);
                                if (!Item.IsForceTerminal)
                                {
                                    // The boolean result picks between a message and a warning and
                                    // sets the flag passed to RemoveItem.
                                    if (Owner.DownloadWithProgress(Client, LocalPath, FileName, FileSize, Item))
                                    {
                                        Owner.AddInfoItem(GetString(9732), string.Concat(GetString(13720), FileName, GetString(9188), TaskName, GetString(13726)), InfoType.message);
                                        Owner.RemoveItem(Item, true);
                                    }
                                    else
                                    {
                                        Owner.AddInfoItem(GetString(9732), string.Concat(GetString(13720), FileName, GetString(9188), TaskName, GetString(13444)), InfoType.Warning);
                                        Owner.RemoveItem(Item, false);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures in the connect, the size query or the download are reported
                            // with the exception text, and the item is removed with false.
                            Owner.AddInfoItem(GetString(9732), string.Concat(new string[] { GetString(13720), FileName, GetString(9188), TaskName, GetString(14142), ex.Message, GetString(13258) }), InfoType.Error);
                            Owner.RemoveItem(Item, false);
                        }
                    }
                }
                // Runs after every path, including early exits on IsForceTerminal, so the item
                // leaves the list and the client is released and disposed even when nothing was
                // transferred.
                Owner.RemoveItem(Item, true);
                Owner.ReleaseFtpClient(Client);
                Client?.Dispose();
            }

            internal static string GetString(int a)
            {
                return ResourceStrings.StringLookup.GetString(a);
            }
        }

        private sealed class DownloadState
        {
            public DateTime StartTime;
            public double LastProgress;
            public UcProgress Owner;
            public long TotalSize;
            public clsPregressdgvItem Item;

            internal void UpdateProgress(FtpProgress p)
            {
                // StartTime and LastProgress hold the time and percent of the last update that was
                // shown.
                double elapsed = (DateTime.Now - StartTime).TotalMilliseconds;
                double delta = p.Progress - LastProgress;
                // Skips the update unless at least 200 ms have passed, progress moved by at least
                // one point, or the file reached 100. From 40.2 to 40.9 within 150 ms the update
                // is skipped; from 40.2 to 41.3 it is shown.
                if (elapsed < 200d && delta < 1d && p.Progress < 100d)
                    return;

                string text = p.Progress.ToString(GetStringResource(35142)) + GetStringResource(35152);
                if (text == GetStringResource(35160))
                    text = GetStringResource(35176);

                if (!Owner.UseMultiThread)
                {
                    // Scales this file's percent by TotalSize and adds Didsize, the bytes already
                    // done. For TotalSize 2000 at 50 percent with Didsize 3000, done is 4000; with
                    // Item.Size 8000 the result is 50.0. A size below 1 is raised to 1 so the
                    // division cannot fail, and the result is capped at 100.
                    long done = (long)(p.Progress * TotalSize / 100d) + Item.Didsize;
                    long size = Item.Size;
                    if (size < 1L)
                        size = 1L;
                    double percent = Math.Round(done * 100d / size, 1);
                    if (percent > 100d)
                        percent = 100d;
                    // Exactly 100 uses format resource 0 instead of 35142.
                    if (percent == 100d)
                        text = string.Concat(text, GetStringResource(90), percent.ToString(GetStringResource(0)), GetStringResource(26280));
                    else
                        text = string.Concat(text, GetStringResource(90), percent.ToString(GetStringResource(35142)), GetStringResource(26280));
                }

                // The speed is truncated to int; zero or negative speeds leave the previous Speed
                // text unchanged.
                int speed = (int)p.TransferSpeed;
                if (speed > 0)
                    Item.Speed = DirFileInfo.GetSizeString(speed, false) + GetStringResource(35188);

                Item.Progress = text;
                // The baseline moves only on an update that was shown, so the throttle measures
                // from the last value displayed.
                StartTime = DateTime.Now;
                LastProgress = p.Progress;
            }

            internal static string GetStringResource(int a)
            {
                return ResourceStrings.StringLookup.GetString(a);
            }
        }

        private sealed class VisibilityState
        {
            public UcProgress Owner;
            public bool IsVisible;

            internal void Apply()
            {
                // Owner and IsVisible must be set before this is called.
                Owner.Grid.Visible = IsVisible;
            }
        }

        private sealed class AddItemContext
        {
            public UcProgress Owner;
            public clsPregressdgvItem Item;

            internal void AddToItems()
            {
                // Locks the Items collection so the add cannot interleave with other code that
                // locks it. UpdateStatusLabels runs after the lock is released.
                lock (Owner.Items)
                {
                    Owner.Items.Add(Item);
                }
                Owner.UpdateStatusLabels();
            }
        }

        private sealed partial class AddRowContext
        {
            public UcProgress Owner;
            public int RowIndex;
            public enumUpDownDel Direction;
            public string CellValue;
            public string StateText;

            internal void AddRow()
            {
                // WinForms rejects Rows.Add on a data-bound DataGridView, so ResetDgv runs first
                // whenever a DataSource is set.
                if (Owner.Grid.DataSource != null)
                    Owner.ResetDgv();
                // The new row's index is kept so the three cells can be filled by the column names
                // in resources 13788, 13814 and 13828.
                RowIndex = Owner.Grid.Rows.Add();
                Owner.Grid.Rows[RowIndex].Cells[ResourceStrings.StringLookup.GetString(13788)].Value = Owner.GetActionIcon(Direction);
                ((DataGridViewRow)GetRowAt(Owner.Grid.Rows, RowIndex)).Cells[(string)LookupText(13814)].Value = CellValue;
                ((DataGridViewRow)GetRowAt(Owner.Grid.Rows, RowIndex)).Cells[(string)LookupText(13828)].Value = StateText;
                Owner.UpdateStatusLabels();
            }
        }
    }
}
