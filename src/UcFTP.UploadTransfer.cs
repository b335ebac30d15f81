/*
 * Wraps string, thread, lock and FTP calls behind object-typed static helpers, and tracks one
 * upload's progress, pause/resume and trace text for a progress-grid item.
 * UploadTransfer.HandleProgress receives FtpProgress reports: it stops the client when the owner
 * is not open or the item is force-terminated, sets the client's suspend flag when the item is
 * suspended, and throttles grid updates. ResumeTransfer runs as a polling loop that clears that
 * suspend flag once the item is resumed, so both methods share Client.suspend and NoopInterval.
 * ListingParser turns saved lines into an FTP path, a local path and queued transfer rows.
 */
using System;
using System.IO;
using System.Threading;
using FluentFTP;

namespace zenmeVan
{
    public partial class UcFTP : UcExplorer
    {
        private sealed partial class UploadWorker
        {
            /// <summary>
            /// Reports whether the shared CachedInstance has not been set.
            /// </summary>
            internal static bool IsInstanceNull() => CachedInstance == null;

            internal static UploadWorker GetInstance() => CachedInstance;

            /// <summary>
            /// Each helper takes and returns object and casts its arguments, so a wrongly typed
            /// argument throws InvalidCastException at the cast.
            /// </summary>
            internal static object SplitString(object text, object separators) => ((string)text).Split((char[])separators);

            internal static object ConcatStrings(object first, object second)
            {
                return string.Concat((string)first, (string)second);
            }

            internal static object ReplaceString(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);

            /// <summary>
            /// Monitor.Exit throws SynchronizationLockException if the calling thread does not hold
            /// the lock on lockObject.
            /// </summary>
            internal static void ExitMonitor(object lockObject)
            {
                Monitor.Exit(lockObject);
            }

            internal static object GetItemName(object item) => ((FtpListItem)item).Name;

            internal static object ToLowerString(object text) => ((string)text).ToLower();

            internal static bool StringEquals(object first, object second)
            {
                // Uses string equality, which compares by value and gives true when both are null.
                return (string)first == (string)second;
            }

            internal static object GetResourceString(int id)
            {
                return ResourceStrings.StringLookup.GetString(id);
            }

            internal static bool StringContains(object text, object value) => ((string)text).Contains((string)value);

            internal static object ConcatThreeStrings(object first, object second, object third)
            {
                return string.Concat((string)first, (string)second, (string)third);
            }

            internal static bool StringNotEquals(object first, object second)
            {
                return (string)first != (string)second;
            }

            internal static object ConcatStringArray(object parts)
            {
                return string.Concat((string[])parts);
            }

            internal static DateTime GetCurrentTime()
            {
                return DateTime.Now;
            }

            internal static void StartThread(object thread, object parameter) => ((Thread)thread).Start(parameter);

            internal static object CombineDelegates(object first, object second)
            {
                return Delegate.Combine((Delegate)first, (Delegate)second);
            }

            internal static void SetProgressState(object item, object state) => ((clsPregressdgvItem)item).State = (string)state;

            internal static void SleepThread(int milliseconds)
            {
                Thread.Sleep(milliseconds);
            }

            internal static object GetExceptionMessage(object exception) => ((Exception)exception).Message;

            internal static void DisconnectClient(object client) => ((FtpClient)client).Disconnect();

            internal static void AbortThread(object thread) => ((Thread)thread).Abort();
        }

        /// <summary>
        /// State for a single upload, shared between the progress callback, the resume-polling
        /// thread and the trace writer.
        /// </summary>
        private sealed class UploadTransfer
        {
            public FtpClient Client;
            public clsPregressdgvItem Item;
            /// <summary>
            /// LastUpdateTime and LastProgress record the last report written to the grid and drive
            /// the throttle in HandleProgress.
            /// </summary>
            public DateTime LastUpdateTime;
            public double LastProgress;
            public string TraceLog;
            public bool IsTracing;
            public UploadWorker Helper;

            /// <summary>
            /// All exceptions are swallowed, so a failed grid update never propagates back to the
            /// FTP client that raised the report.
            /// </summary>
            internal void HandleProgress(FtpProgress p)
            {
                try
                {
                    if (!Helper.Owner.c_是否在打开状态)
                    {
                        Client.stop = true;
                        return;
                    }

                    // A force-terminated item also calls c_清除线程 on the owner before returning, so
                    // no progress is written for it.
                    if (Item.IsForceTerminal)
                    {
                        Client.stop = true;
                        Helper.Owner.c_清除线程(Item);
                        return;
                    }

                    // Suspension only sets flags and a 500 ms NoopInterval; ResumeTransfer later
                    // clears both, and the method carries on to report progress.
                    if (Item.suspend)
                    {
                        Item.State = ResourceStrings.StringLookup.GetString(13932);
                        Client.suspend = true;
                        Client.NoopInterval = 500;
                    }

                    double elapsed = (DateTime.Now - LastUpdateTime).TotalMilliseconds;
                    double progressDelta = p.Progress - LastProgress;
                    // Skips the update only when all three hold: for example 150 ms elapsed, a 0.5
                    // point gain and 40% progress is skipped, while a 1.2 point gain or reaching
                    // 100% is written.
                    if (elapsed < 200d && progressDelta < 1d && p.Progress < 100d)
                    {
                        return;
                    }

                    string progressText = p.Progress.ToString(ResourceStrings.StringLookup.GetString(35142)) + ResourceStrings.StringLookup.GetString(35152);
                    // One particular formatted result is swapped for a different resource string
                    // before display.
                    if (progressText == ResourceStrings.StringLookup.GetString(35160))
                    {
                        progressText = ResourceStrings.StringLookup.GetString(35176);
                    }

                    int speed = (int)p.TransferSpeed;
                    // A zero or negative speed leaves the item's previous speed text unchanged.
                    if (speed > 0)
                    {
                        Item.Speed = DirFileInfo.GetSizeString(speed, false) + ResourceStrings.StringLookup.GetString(35188);
                    }

                    Item.Progress = progressText;
                    LastUpdateTime = DateTime.Now;
                    LastProgress = p.Progress;
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Loops every 500 ms and returns only when the owner is no longer open; rrr must be a
            /// clsPregressdgvItem.
            /// </summary>
            internal void ResumeTransfer(object rrr)
            {
                clsPregressdgvItem item = (clsPregressdgvItem)rrr;
                while (true)
                {
                    Thread.Sleep(500);
                    if (!Helper.Owner.c_是否在打开状态)
                    {
                        return;
                    }

                    // Acts only when the client is still flagged suspended, so an already running
                    // transfer is not touched again.
                    if (!item.suspend && Client.suspend)
                    {
                        item.State = ResourceStrings.StringLookup.GetString(13712);
                        Client.suspend = false;
                        Client.NoopInterval = 0;
                    }
                }
            }

            internal void WriteTrace(FtpTraceLevel level, string message)
            {
                try
                {
                    // TraceLog starting as null still works, because string concatenation treats
                    // null as empty.
                    TraceLog = TraceLog + ResourceStrings.StringLookup.GetString(846) + message;
                    bool dataStreamClosed = message.Contains(ResourceStrings.StringLookup.GetString(35196))
                        || message.Contains(ResourceStrings.StringLookup.GetString(35320));
                    // The retry reset happens at most once per tracing period, since IsTracing is
                    // cleared here.
                    if (dataStreamClosed && IsTracing)
                    {
                        Helper.RetriesLeft = 30;
                        IsTracing = false;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Phase persists across calls and advances once per line, so a second call continues from
        /// where the first stopped.
        /// </summary>
        private sealed class ListingParser
        {
            public string[] Lines;
            public int Phase;
            public UcFTP Owner;

            internal void ProcessListing()
            {
                string[] lines = Lines;
                for (int index = 0; index < lines.Length; index++)
                {
                    string line = lines[index];
                    if (Phase == 0)
                    {
                        // Line one is stored as the cached FTP path without any check.
                        Owner.c_缓存ftp路径 = line;
                    }
                    else if (Phase == 1)
                    {
                        // Line two is cached as the local path only if that directory exists;
                        // otherwise the previous value stays.
                        if (Directory.Exists(line))
                        {
                            Owner.c_缓存本地路径 = line;
                        }
                    }
                    else
                    {
                        // Before the third line of a listing with more than 200 lines, waits two
                        // seconds once.
                        if (Phase == 2 && Lines.Length > 200)
                        {
                            Thread.Sleep(2000);
                        }

                        try
                        {
                            // Each remaining line is split on a resource separator; a line with
                            // fewer than three parts throws IndexOutOfRangeException, which the
                            // empty catch swallows, so that line is skipped.
                            string[] parts = line.Split(new string[] { ResourceStrings.StringLookup.GetString(13966) }, StringSplitOptions.None);
                            // The first part selects the direction, and parts 1 and 2 swap roles:
                            // an upload row uses part 2 as its name and part 1 in the prefixed
                            // column, a download row the reverse.
                            if (parts[0] == ResourceStrings.StringLookup.GetString(13924))
                            {
                                Owner.ucPregress.AddItem(enumUpDownDel.Up, parts[2], 0L, ResourceStrings.StringLookup.GetString(13704), "", "", ResourceStrings.StringLookup.GetString(13780) + parts[1], "");
                            }
                            else
                            {
                                Owner.ucPregress.AddItem(enumUpDownDel.Down, parts[1], 0L, ResourceStrings.StringLookup.GetString(13704), "", "", ResourceStrings.StringLookup.GetString(13780) + parts[2], "");
                            }
                        }
                        catch
                        {
                        }
                    }

                    Phase = Phase + 1;
                }
            }
        }

        private sealed partial class RefreshJob
        {
            public UcFTP Owner;
            public int Index;
            public string Folder;
            /// <summary>
            /// A single static slot shared by every UcFTP instance.
            /// </summary>
            internal static RefreshJob Instance;
        }
    }
}
