using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using SELDABEX;
using zenmeVan;
using zenmeVan.ftp;
using ResourceStrings;

namespace FtpConfigSync
{
    internal partial class FtpSettingsManager
    {
        public static IntPtr ProcessHandle;
        public static List<string> ExcludedNames;
        private static double screenScale;
        private static bool isEnabled;
        private static int maxRetries;
        public static bool TaskRunnerEnabled;
        public static Dictionary<string, string[]> FtpHostEntries;
        public static Dictionary<string, string[]> FtpSiteEntries;
        public static Dictionary<string, c_计划任务> ScheduledTasks;
        public static List<string> ErrorMessages;
        public static FtpForm FtpWindow;
        public static int ItemCount;
        public static bool IsInitialized;
        public static object CachedSettings;
        public static string LockScreenPassword;
        public static object LastResponse;
        public static string AgentCode;
        public static object StateToken;
        public static object ResultBuffer;
        public static Color HighlightColor;
        public static object ConfigSource;
        public static object ActiveProtocol;
        public static Point ButtonLocation;
        public static int PanelHeight;
        public static int PanelWidth;
        public static Dictionary<string, string> ValueCache;
        public static object FormState;
        public static Dictionary<string, Icon> FileIcons;
        private static object settingTemplates;

        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int SetProcessWorkingSetSize(IntPtr process, int minimumWorkingSetSize, int maximumWorkingSetSize);

        private static void ReleaseMemory()
        {
            RunGarbageCollection();
        }

        internal static void RunGarbageCollection()
        {
            System.GC.Collect();
        }

        public static double GetScreenScale()
        {
            return screenScale;
        }

        public static void SetScreenScale(double value)
        {
            screenScale = value;
        }

        public static bool GetIsEnabled()
        {
            return isEnabled;
        }

        public static void SetIsEnabled(bool value)
        {
            isEnabled = value;
        }

        public static int GetMaxRetries()
        {
            return maxRetries;
        }

        public static void SetMaxRetries(int value)
        {
            maxRetries = value;
        }

        public static string ComputeMd5Hex(object text)
        {
            if (string.IsNullOrEmpty((string)text))
            {
                return null;
            }
            MD5CryptoServiceProvider md5CryptoServiceProvider = new MD5CryptoServiceProvider();
            byte[] bytes = md5CryptoServiceProvider.ComputeHash(Encoding.GetEncoding(StringLookup.GetString(238)).GetBytes((string)text));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                byte b = bytes[i];
                stringBuilder.Append(b.ToString(StringLookup.GetString(610)));
            }
            return stringBuilder.ToString();
        }

        public static Encoding DetectFileEncoding(object path)
        {
            FileStream fileStream = new FileStream((string)path, FileMode.Open, FileAccess.Read);
            Encoding result = DetectStreamEncoding(fileStream);
            fileStream.Close();
            return result;
        }

        private static Encoding DetectStreamEncoding(Stream fileStream)
        {
            byte[] bytes = new byte[fileStream.Length];
            fileStream.Read(bytes, 0, bytes.Length);
            return ClsSecurity.GetByteEncoding(bytes);
        }

        private static bool IsUtf8Bytes(object data)
        {
            byte[] bytes = (byte[])data;
            int charByteCounter = 1;
            for (int i = 0; i < bytes.Length; i++)
            {
                byte currentByte = bytes[i];
                if (charByteCounter == 1)
                {
                    if (currentByte >= 128)
                    {
                        while (((currentByte = (byte)(currentByte << 1)) & 128) != 0)
                        {
                            charByteCounter++;
                        }
                        if (charByteCounter == 1 || charByteCounter > 6)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    if ((currentByte & 192) != 128)
                    {
                        return false;
                    }
                    charByteCounter--;
                }
            }
            if (charByteCounter > 1)
            {
                throw new Exception(StringLookup.GetString(580));
            }
            return true;
        }

        public static bool TryDecodeBase64(object text)
        {
            bool result;
            try
            {
                Convert.FromBase64String((string)text);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public static string DecryptDes(object cipherText, string key = "<DESKEY>", string iv = "<DES_IV>")
        {
            string result = string.Empty;
            DESCryptoServiceProvider desCryptoServiceProvider = new DESCryptoServiceProvider();
            desCryptoServiceProvider.Key = Encoding.UTF8.GetBytes(key);
            desCryptoServiceProvider.IV = Encoding.UTF8.GetBytes(iv);
            byte[] buffer = Convert.FromBase64String((string)cipherText);
            MemoryStream stream = new MemoryStream(buffer);
            CryptoStream cryptoStream = new CryptoStream(stream, desCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Read);
            StreamReader streamReader = new StreamReader(cryptoStream);
            try
            {
                result = streamReader.ReadToEnd();
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Dispose();
                }
            }
            return result;
        }

        public static string EncryptDes(object plainText, string key = "<DESKEY>", string iv = "<DES_IV>")
        {
            if (string.IsNullOrWhiteSpace((string)plainText))
            {
                return (string)plainText;
            }
            string result;
            DESCryptoServiceProvider desCryptoServiceProvider = new DESCryptoServiceProvider();
            desCryptoServiceProvider.Key = Encoding.UTF8.GetBytes(key);
            desCryptoServiceProvider.IV = Encoding.UTF8.GetBytes(iv);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, desCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                    {
                        streamWriter.Write((string)plainText);
                        streamWriter.Flush();
                        cryptoStream.FlushFinalBlock();
                        memoryStream.Flush();
                        result = Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
                    }
                }
            }
            return result;
        }

        public static List<T> ShuffleList<T>(List<T> items)
        {
            Random random = new Random();
            List<T> list = new List<T>();
            foreach (T item in items)
            {
                list.Insert(random.Next(list.Count + 1), item);
            }
            return list;
        }

        public static string DecodeXorString(object cipherText, object key, Encoding encoding = null)
        {
            if (encoding == null)
            {
                encoding = Encoding.Default;
            }
            string decoded = XorWithKeyHash(DecodeBase64String(encoding, cipherText), key);
            string result = string.Empty;
            for (int i = 0; i < decoded.Length - 1; i++)
            {
                result = result + Convert.ToChar(decoded[i] ^ decoded[++i]).ToString();
            }
            return result;
        }

        public static string DecodeBase64String(object encoding, object text)
        {
            string result = "";
            try
            {
                byte[] bytes = Convert.FromBase64String((string)text);
                result = ((Encoding)encoding).GetString(bytes);
            }
            catch
            {
                result = (string)text;
            }
            return result;
        }

        private static string XorWithKeyHash(object text, object key)
        {
            string keyHash = ComputeMd5OfString(key);
            string source = (string)text;
            string result = string.Empty;
            int keyIndex = 0;
            for (int i = 0; i < source.Length; i++)
            {
                if (keyIndex == 32)
                {
                    keyIndex = 0;
                }
                result = result + Convert.ToChar(source[i] ^ keyHash[keyIndex]).ToString();
                keyIndex++;
            }
            return result;
        }

        public static string ComputeMd5OfString(object text)
        {
            string result;
            using (MD5 md5 = MD5.Create())
            {
                byte[] bytes = Encoding.Default.GetBytes((string)text);
                byte[] hash = md5.ComputeHash(bytes);
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    stringBuilder.Append(hash[i].ToString(StringLookup.GetString(610)));
                }
                result = stringBuilder.ToString();
            }
            return result;
        }

        public static string ParseFtpSetting(object setting)
        {
            string text = (string)setting;
            if (text.Contains(StringLookup.GetString(626)))
            {
                string[] array = text.Split(new char[] { '|' });
                string value = StringLookup.GetString(0);
                if (array[0].Split(new char[] { '=' }).Length > 1)
                {
                    value = array[0].Split(new char[] { '=' })[1];
                }
                return (string)((object[])settingTemplates)[0] + StringLookup.GetString(670) + value;
            }
            if (text.Contains(StringLookup.GetString(676)))
            {
                return (string)((object[])settingTemplates)[1];
            }
            if (text.Contains(StringLookup.GetString(688)))
            {
                return (string)((object[])settingTemplates)[2];
            }
            if (text.Contains(StringLookup.GetString(728)))
            {
                return text;
            }
            return null;
        }

        public static string GenerateRandomString(int length)
        {
            Random random = new Random();
            StringBuilder stringBuilder = new StringBuilder(length);
            for (int i = 0; i < length; i++)
            {
                stringBuilder.Append(StringLookup.GetString(21068)[random.Next(StringLookup.GetString(21068).Length)]);
            }
            return stringBuilder.ToString();
        }

        public static void OpenFtpExplorer(object form, object row)
        {
            if ((string)ActiveProtocol != StringLookup.GetString(16482))
            {
                return;
            }
            DataGridViewRow gridRow = (DataGridViewRow)row;
            string controlName = string.Concat(new string[]
            {
                gridRow.Cells[StringLookup.GetString(12736)].Value.ToString(),
                gridRow.Cells[StringLookup.GetString(12752)].Value.ToString(),
                gridRow.Cells[StringLookup.GetString(12772)].Value.ToString(),
                StringLookup.GetString(122),
                GenerateRandomString(30)
            });
            string title = string.Concat(new string[]
            {
                gridRow.Cells[StringLookup.GetString(16580)].Value.ToString(),
                StringLookup.GetString(122),
                gridRow.Cells[StringLookup.GetString(12736)].Value.ToString(),
                StringLookup.GetString(122),
                gridRow.Cells[StringLookup.GetString(16552)].Value.ToString()
            });
            FtpForm ftpForm = (FtpForm)form;
            string hostAddress = "";
            if (ftpForm.c_是否以打开(controlName, title))
            {
                hostAddress = GenerateRandomString(30);
            }
            FtpExplorer explorer = new FtpExplorer();
            explorer.Visible = false;
            explorer.row = gridRow;
            explorer.hostAddress = hostAddress;
            explorer.Size = ftpForm.booy.Size;
            explorer.Width = explorer.Size.Width + 4;
            explorer.Location = new Point(-2, 0);
            if (ftpForm.booy.Controls.Count == 0)
            {
                ftpForm.Leftbooy.Visible = false;
                ftpForm.panel6.Visible = false;
                ftpForm.Width = ftpForm.Width - ftpForm.Leftbooy.Width;
            }
            else if (ftpForm.booy.Controls.Count < 2)
            {
                ftpForm.Width = ftpForm.Width + ftpForm.Leftbooy.Width;
                ftpForm.panel6.Visible = true;
                ftpForm.Leftbooy.Visible = true;
            }
            ftpForm.booy.Controls.Add(explorer);
            if (ftpForm.booy.Controls.Count > 0)
            {
                foreach (FtpExplorer other in ftpForm.booy.Controls)
                {
                    if (other.Visible)
                    {
                        other.Visible = false;
                    }
                }
            }
            // Forces creation of the window handle before the control is shown.
            IntPtr handle = explorer.Handle;
            try
            {
                explorer.Visible = true;
                explorer.Name = controlName;
                explorer.text = title;
            }
            catch
            {
            }
            ftpForm._c_Controllist1.Add(title, controlName);
            ftpForm.label1.Text = title;
            ftpForm.Text = title;
            if (ftpForm.booy.Controls.Count <= 1)
            {
                ftpForm.Show();
            }
            ftpForm._c_Controllist1.Refresh();
            ftpForm.Activate();
        }

        public static void SaveFtpSettings()
        {
            try
            {
                string hostText = "";
                if (FtpHostEntries.Count > 0)
                {
                    foreach (KeyValuePair<string, string[]> keyValuePair in FtpHostEntries)
                    {
                        string[] value = keyValuePair.Value;
                        string line = string.Join(StringLookup.GetString(604), value);
                        hostText = hostText + line + StringLookup.GetString(846);
                    }
                }
                string siteText = "";
                if (FtpSiteEntries.Count > 0)
                {
                    foreach (KeyValuePair<string, string[]> keyValuePair in FtpSiteEntries)
                    {
                        string[] value = keyValuePair.Value;
                        string line = keyValuePair.Key + StringLookup.GetString(604) + string.Join(StringLookup.GetString(604), value);
                        siteText = siteText + line + StringLookup.GetString(846);
                    }
                }
                JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
                string taskText = "";
                lock (ScheduledTasks)
                {
                    if (ScheduledTasks.Count > 0)
                    {
                        foreach (KeyValuePair<string, c_计划任务> keyValuePair in ScheduledTasks)
                        {
                            string json = javaScriptSerializer.Serialize(keyValuePair.Value);
                            taskText = taskText + json + StringLookup.GetString(846);
                        }
                    }
                }
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + StringLookup.GetString(21144)))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + StringLookup.GetString(21144));
                }
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + StringLookup.GetString(16768)))
                {
                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + StringLookup.GetString(16768), "", Encoding.GetEncoding(StringLookup.GetString(2316)));
                }
                AppGlobals.DB.SaveFileTask(taskText);
                AppGlobals.DB.SaveFtpHost(hostText);
                AppGlobals.DB.SaveFtpSetting(siteText);
            }
            catch (Exception)
            {
            }
        }

        public static void BackupData()
        {
            JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
            string text = "";
            try
            {
                lock (ScheduledTasks)
                {
                    if (ScheduledTasks.Count > 0)
                    {
                        foreach (KeyValuePair<string, c_计划任务> keyValuePair in ScheduledTasks)
                        {
                            string json = javaScriptSerializer.Serialize(keyValuePair.Value);
                            text = text + json + StringLookup.GetString(846);
                        }
                    }
                }
            }
            catch
            {
            }
            try
            {
                AppGlobals.DB.SaveFileTask(text);
            }
            catch
            {
            }
            try
            {
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + StringLookup.GetString(21158)))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + StringLookup.GetString(21158));
                }
                long timeStamp = DateTimeUtil.GetTimeStampInt32(DateTime.Now);
                File.Copy(AppDomain.CurrentDomain.BaseDirectory + StringLookup.GetString(16768), AppDomain.CurrentDomain.BaseDirectory + StringLookup.GetString(21188) + timeStamp.ToString() + StringLookup.GetString(17528), true);
            }
            catch
            {
            }
        }
    }
}
