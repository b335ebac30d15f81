/*
 * Static helpers for a WinForms application: logging to files under the startup folder, version
 * checks and self-update, embedded-resource extraction, process control, path and string
 * utilities, and BOM-based text file reading and writing. Nearly every literal (file names,
 * separators, formats, registry paths) is fetched by numeric id through LookupString, so the
 * actual text lives in ResourceStrings. State is held in public static fields that any caller can
 * read or overwrite. CheckAppNewVersion chains IsNewVersion, ReleaseFile (which uses GetResource)
 * and ExitApp to replace the running program.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;

namespace SELDABEX
{
    public class AppGlobals
    {
        /// <summary>
        /// Shared data object created once when the type initializes, before the static constructor
        /// body runs.
        /// </summary>
        public static ClsData DB = new ClsData();

        /// <summary>
        /// Shared list with no locking here; callers that touch it from several threads must
        /// synchronize themselves.
        /// </summary>
        public static List<Thread> Threads;

        /// <summary>
        /// Set to true by ExitApp just before the process is killed.
        /// </summary>
        public static bool isExit;

        static AppGlobals()
        {
            Threads = new List<Thread>();
            isExit = false;
        }

        private AppGlobals()
        {
            StartTime = DateTime.Now;
        }

        /// <summary>
        /// Every literal used below comes through this id lookup, so changing a separator or format
        /// means changing the resource, not this class.
        /// </summary>
        private static string LookupString(int id)
        {
            return ResourceStrings.StringLookup.GetString(id);
        }

        /// <summary>
        /// When Addtime is set, the current local time and the id-1970 text are put in front of the
        /// message, and the id-846 text is prepended on every write; each call appends to the file
        /// named by id 1976, creating it if absent.
        /// </summary>
        public static void AppendAppLog(string txt, bool Addtime = false)
        {
            if (Addtime)
            {
                txt = DateTime.Now.ToString() + LookupString(1970) + txt;
            }
            File.AppendAllText(LookupString(1976), LookupString(846) + txt);
        }

        /// <summary>
        /// The name includes the current time formatted with the id-1994 pattern, so each distinct
        /// formatted value gives a new file; reading LogRoot also creates the folder.
        /// </summary>
        public static string LogFilePath
        {
            get
            {
                string result = LogRoot + LookupString(96) + DateTime.Now.ToString(LookupString(1994)) + LookupString(2018);
                return result;
            }
        }

        public static string LogRoot
        {
            // Creates the folder on every read if it is missing, so callers can write into it
            // without checking.
            get
            {
                string text = System.Windows.Forms.Application.StartupPath + LookupString(2030);
                if (!Directory.Exists(text))
                {
                    Directory.CreateDirectory(text);
                }
                return text;
            }
        }

        public static DateTime StartTime { get; set; }

        public static string VerSion
        {
            get
            {
                return Application.ProductVersion;
            }
        }

        public static string AppPath
        {
            get
            {
                return Application.StartupPath;
            }
        }

        /// <summary>
        /// Measured from StartTime; if StartTime was never assigned it holds DateTime.MinValue and
        /// the result is very large.
        /// </summary>
        public static double EclapseMilliseconds
        {
            get
            {
                TimeSpan timeSpan = DateTime.Now - StartTime;
                return timeSpan.TotalMilliseconds;
            }
        }

        /// <summary>
        /// Returns null when the named resource does not exist or reading throws; the stream is
        /// always disposed in finally. The buffer is filled with one Read call sized to the stream
        /// length.
        /// </summary>
        public static byte[] GetResource(string SourceName)
        {
            byte[] bytes = null;
            System.IO.Stream manifestResourceStream = null;
            try
            {
                manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(SourceName);
                if (manifestResourceStream != null)
                {
                    byte[] buffer = new byte[manifestResourceStream.Length];
                    manifestResourceStream.Read(buffer, 0, buffer.Length);
                    bytes = buffer;
                }
            }
            catch
            {
                bytes = null;
            }
            finally
            {
                if (manifestResourceStream != null)
                {
                    manifestResourceStream.Dispose();
                }
            }
            return bytes;
        }

        public static bool CheckAppNewVersion(string AppName, string UpdateExeName, string UpdateExeSource)
        {
            // The updater is written into the startup folder, joined with the id-96 separator.
            string text = Application.StartupPath + LookupString(96) + UpdateExeName;
            string updateInfo = "";
            string webAppVersion = NetHelper.GetWebAppVersion(AppName, ref updateInfo);
            // Only a strictly greater remote version triggers the update; an empty remote version
            // makes IsNewVersion return false.
            if (IsNewVersion(webAppVersion, VerSion))
            {
                if (ReleaseFile(UpdateExeSource, text))
                {
                    // Once the updater is started, ExitApp kills this process, so the return below
                    // normally is not reached.
                    Process.Start(text);
                    ExitApp();
                    return true;
                }
            }
            // On every path that does not launch the updater, a leftover copy is removed.
            if (File.Exists(text))
            {
                File.Delete(text);
            }
            return false;
        }

        /// <summary>
        /// Compares dot-separated parts left to right as integers. Example: Nv "2.1", Ov "2.0"
        /// gives part 0: 2 = 2, part 1: 1 &gt; 0, so true; "2.0" against "2.0" ends the loop and
        /// returns false. Missing parts fall back to the id-0 text, and any part that int.Parse
        /// rejects makes the whole result false.
        /// </summary>
        public static bool IsNewVersion(string Nv, string Ov)
        {
            if (Nv == "")
            {
                return false;
            }
            string[] array = Nv.Split('.');
            string[] array2 = Ov.Split('.');
            // The bound is the longer of the two strings' character counts, not their part counts,
            // so extra iterations use the fallback text.
            int num = Math.Max(Nv.Length, Ov.Length);
            for (int num2 = 0; num2 < num; num2++)
            {
                string obj = LookupString(0);
                string text = LookupString(0);
                if (num2 < array.Length)
                {
                    obj = array[num2];
                }
                if (num2 < array2.Length)
                {
                    text = array2[num2];
                }
                try
                {
                    int newPart = int.Parse(obj);
                    int oldPart = int.Parse(text);
                    if (newPart > oldPart)
                    {
                        return true;
                    }
                    if (newPart < oldPart)
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// If the resource is missing, GetResource returns null and WriteAllBytes throws, which the
        /// empty catch turns into false.
        /// </summary>
        public static bool ReleaseFile(string SourceName, string FileName)
        {
            bool flag = false;
            try
            {
                byte[] array = GetResource(SourceName);
                File.WriteAllBytes(FileName, array);
                if (File.Exists(FileName))
                {
                    return true;
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Spins while pumping the message queue so the UI keeps responding during the wait; zero
        /// or negative values return at once. It keeps a CPU core busy for the whole interval.
        /// </summary>
        public static void DealyTime(long milliseconds)
        {
            DateTime t = DateTime.Now;
            TimeSpan timeSpan = DateTime.Now - t;
            while (timeSpan.TotalMilliseconds < milliseconds)
            {
                Application.DoEvents();
                timeSpan = DateTime.Now - t;
            }
        }

        /// <summary>
        /// Adds each ancestor's Location until a Form is reached, then lets the Form convert to
        /// screen coordinates. The control must sit inside a Form; otherwise parent becomes null
        /// and the loop throws NullReferenceException.
        /// </summary>
        public static Point GetControlScreenLocation(Control t)
        {
            Point location = t.Location;
            Control parent = t.Parent;
            while (true)
            {
                if (parent is Form)
                {
                    break;
                }
                location.Offset(parent.Location);
                parent = parent.Parent;
            }
            return parent.PointToScreen(location);
        }

        /// <summary>
        /// Kill ends the process immediately, so anything that reads isExit on another thread may
        /// not get a chance to see it.
        /// </summary>
        public static void ExitApp()
        {
            isExit = true;
            Process.GetCurrentProcess().Kill();
        }

        public static string GetNowString()
        {
            return GetDateString(DateTime.Now);
        }

        /// <summary>
        /// These three formatters differ only in the pattern id passed to ToString, and use the
        /// current culture.
        /// </summary>
        public static string GetDateString(DateTime tm)
        {
            return tm.ToString(LookupString(2042));
        }

        public static string GetTimeString(DateTime tm)
        {
            return tm.ToString(LookupString(2066));
        }

        public static string GetDateTimeString(DateTime tm)
        {
            return tm.ToString(LookupString(2086));
        }

        /// <summary>
        /// The separator pair depends on whether start contains the id-114 text: in that branch
        /// ed's id-90 text becomes id 96 and the doubled forms (ids 2130, 2140) collapse to id 96;
        /// otherwise the mirror image applies with ids 2148 and 2156 collapsing to id 90.
        /// </summary>
        public static string CombinePath(string start, string ed)
        {
            string result;
            if (start.Contains(LookupString(114)))
            {
                if (ed.Contains(LookupString(90)))
                {
                    ed = ed.Replace(LookupString(90), LookupString(96));
                }
                result = (start + LookupString(96) + ed).Replace(LookupString(2130), LookupString(96)).Replace(LookupString(2140), LookupString(96));
            }
            else
            {
                if (ed.Contains(LookupString(96)))
                {
                    ed = ed.Replace(LookupString(96), LookupString(2148));
                }
                result = (start + LookupString(90) + ed).Replace(LookupString(2156), LookupString(90)).Replace(LookupString(2148), LookupString(90));
            }
            return result;
        }

        public static string GetExeVersion(string FileName)
        {
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(FileName);
            return versionInfo.FileVersion;
        }

        public static string BoolToYesNo(bool bValue)
        {
            bool flag = bValue;
            string result;
            if (flag)
            {
                result = LookupString(1652);
            }
            else
            {
                result = LookupString(1658);
            }
            return result;
        }

        /// <summary>
        /// Only an exact match of the id-1652 text gives true; any other string, including null or
        /// different casing, gives false, so this round-trips with BoolToYesNo.
        /// </summary>
        public static bool BoolFromString(string YesNo)
        {
            bool flag = YesNo == LookupString(1652);
            bool result;
            if (flag)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Scans subkeys of the id-2166 registry key whose names start with the id-2256 text, reads
        /// their id-2262 value, and descends one level when that value is empty, keeping the
        /// greatest string seen. The result is true only if that greatest string sorts strictly
        /// after version; comparison is by string, not by number, so "10.0" sorts before "9.0".
        /// </summary>
        public static bool GetDotNetVersion(string version)
        {
            string maxVersion = LookupString(0);
            // If the subkey cannot be opened, registryKey is null and GetSubKeyNames throws; the
            // finally still disposes the base key.
            RegistryKey baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "");
            RegistryKey registryKey = baseKey.OpenSubKey(LookupString(2166));
            try
            {
                string[] subKeyNames = registryKey.GetSubKeyNames();
                for (int i = 0; i < subKeyNames.Length; i++)
                {
                    string text = subKeyNames[i];
                    if (text.StartsWith(LookupString(2256)))
                    {
                        RegistryKey registryKey2 = registryKey.OpenSubKey(text);
                        string text2 = (string)registryKey2.GetValue(LookupString(2262), "");
                        if (string.Compare(text2, maxVersion) > 0)
                        {
                            maxVersion = text2;
                        }
                        if (text2 == "")
                        {
                            string[] subKeyNames2 = registryKey2.GetSubKeyNames();
                            for (int j = 0; j < subKeyNames2.Length; j++)
                            {
                                string name = subKeyNames2[j];
                                RegistryKey registryKey3 = registryKey2.OpenSubKey(name);
                                string text3 = (string)registryKey3.GetValue(LookupString(2262), "");
                                if (string.Compare(text3, maxVersion) > 0)
                                {
                                    maxVersion = text3;
                                }
                                registryKey3.Dispose();
                            }
                        }
                        registryKey2.Dispose();
                    }
                }
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Dispose();
                }
                baseKey.Dispose();
            }
            return string.Compare(maxVersion, version) > 0;
        }

        /// <summary>
        /// Starts the program named by id 2280 with all streams redirected and no window, writes nr
        /// followed by the id-2298 text to its input, then reads output until the child closes it.
        /// The output is discarded, and every exception is swallowed, so callers cannot tell if the
        /// command ran.
        /// </summary>
        public static void DoCmd(string nr)
        {
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = LookupString(2280);
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;
                process.Start();
                process.BeginErrorReadLine();
                process.StandardInput.WriteLine(nr + LookupString(2298));
                process.StandardInput.AutoFlush = true;
                // ReadToEnd blocks until the child closes its output, so a command that never ends
                // hangs this call.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                process.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Inserts each item at a random index from 0 to the current count, giving a shuffled new
        /// list while leaving the input unchanged. A new Random is created per call, so calls made
        /// close together may share a seed.
        /// </summary>
        public static List<T> RandomSortList<T>(List<T> ListT)
        {
            Random random = new Random();
            List<T> listNew = new List<T>();
            foreach (T ListTItem in ListT)
            {
                listNew.Insert(random.Next(listNew.Count + 1), ListTItem);
            }
            return listNew;
        }

        /// <summary>
        /// Each process first gets a close request to its main window; if that returns false (for
        /// example, no main window) it is killed. An exception on any process stops the loop
        /// silently, leaving later ones untouched.
        /// </summary>
        public static void KillProc(string strProcName)
        {
            try
            {
                Process[] processesByName = Process.GetProcessesByName(strProcName);
                int num = 0;
                while (true)
                {
                    if (num >= processesByName.Length)
                    {
                        break;
                    }
                    Process p = processesByName[num];
                    if (!p.CloseMainWindow())
                    {
                        p.Kill();
                    }
                    num++;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A missing file gives an empty string rather than an exception; otherwise the encoding
        /// comes from the file's first bytes.
        /// </summary>
        public static string GetFile(string FileName)
        {
            bool flag4 = !File.Exists(FileName);
            string result;
            if (flag4)
            {
                result = "";
            }
            else
            {
                System.Text.Encoding encoding = GetFileEncodeType(FileName);
                result = File.ReadAllText(FileName, encoding);
            }
            return result;
        }

        /// <summary>
        /// Checks only the first two bytes: EF BB means UTF-8, FE FF big-endian UTF-16, FF FE
        /// little-endian UTF-16. Missing or shorter-than-two-byte files give UTF-8, and anything
        /// else falls back to the encoding named by id 2316.
        /// </summary>
        public static System.Text.Encoding GetFileEncodeType(string filename)
        {
            System.Text.Encoding result;
            if (!File.Exists(filename))
            {
                return Encoding.UTF8;
            }
            System.IO.FileStream fileStream = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            try
            {
                System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(fileStream);
                if (binaryReader.BaseStream.Length < 2)
                {
                    result = Encoding.UTF8;
                    return result;
                }
                byte[] array = binaryReader.ReadBytes(2);
                if (array[0] == 239 && array[1] == 187)
                {
                    result = Encoding.UTF8;
                    return result;
                }
                if (array[0] == 254 && array[1] == 255)
                {
                    result = Encoding.BigEndianUnicode;
                    return result;
                }
                if (array[0] == 255 && array[1] == 254)
                {
                    result = Encoding.Unicode;
                    return result;
                }
                result = Encoding.GetEncoding(LookupString(2316));
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Without an explicit encoding this writes with the same id-2316 encoding that
        /// GetFileEncodeType uses for files without a BOM, so such files read back the same way.
        /// </summary>
        public static void SaveFile(string Fn, string txt, System.Text.Encoding end = null)
        {
            if (end == null)
            {
                end = Encoding.GetEncoding(LookupString(2316));
            }
            File.WriteAllText(Fn, txt, end);
        }

        public static void SaveFile(string Fn, byte[] Bts)
        {
            File.WriteAllBytes(Fn, Bts);
        }

        /// <summary>
        /// Removes every occurrence of each of nine looked-up strings in turn; nothing is
        /// substituted, so the result may be shorter or empty.
        /// </summary>
        public static string c_去除不支持的路径字符(string p)
        {
            p = p.Replace(LookupString(96), "");
            p = p.Replace(LookupString(90), "");
            p = p.Replace(LookupString(1970), "");
            p = p.Replace(LookupString(2332), "");
            p = p.Replace(LookupString(2338), "");
            p = p.Replace(LookupString(2344), "");
            p = p.Replace(LookupString(420), "");
            p = p.Replace(LookupString(426), "");
            p = p.Replace(LookupString(1230), "");
            return p;
        }
    }
}
