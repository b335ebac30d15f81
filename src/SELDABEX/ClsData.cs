/*
 * Keeps the program's settings in one XML document whose root element is named by RootName, with
 * each setting held as the text of a direct child element. The default constructor reads the data
 * file from the data folder under the program's base directory, either rewriting text that
 * contains a looked-up marker or decoding it through ClsSecurity, and then calls Save. The second
 * constructor loads another file through LoadDb. Reads go through GetNode and GetNodeString, while
 * SaveNode rewrites the whole file through Save, which holds a per-instance lock and skips the
 * write when the XML matches a snapshot shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace SELDABEX
{
    public class ClsData
    {
        /// <summary>
        /// Static, so every instance shares it: the XML text last written, or recorded at load,
        /// which Save compares against to skip writes when nothing has changed.
        /// </summary>
        static string lastSavedXml = "";
        /// <summary>
        /// When true, Save encodes the XML through ClsSecurity before writing; the default
        /// constructor sets it true and the two-argument constructor sets it false.
        /// </summary>
        protected bool isEncrypt;
        private string AppPath;
        private string DbName;
        protected string DbFullName;
        protected string Pwd;

        protected string pwdIv;

        protected string RootName;
        private bool bDirectoryExit;
        protected Encoding mEncoding ;
        protected XmlDocument xml;
        /// <summary>
        /// Per-instance lock that Save holds while it compares, encodes and writes.
        /// </summary>
        private readonly object _SaveThreadLocker;

        /// <summary>
        /// Element names under the root; each element holds one setting as its inner text.
        /// </summary>
        private string HostNodeName = "控制台账号";
        private string FileTaskNodeName = "文件任务";
        private string WebDirNodeName = "web网站目录";
        private string FtpSettingNodeName = "FTP配置";
        private string FtpTaskNodeName = "FTP任务";

        public ClsData()
        {
            string txt;
            bool bFile;
            bool converted;

            isEncrypt = true;
            // Ends with a directory separator because the constructor and Save join it directly to
            // DbName by string concatenation, not Path.Combine.
            AppPath = AppDomain.CurrentDomain.BaseDirectory +"data" + Path.DirectorySeparatorChar;
            DbName = "Data";
            DbFullName = "Data";
            Pwd = "";
            pwdIv = "";
            RootName = "Setting";
            bDirectoryExit = false;
            mEncoding = Encoding.GetEncoding("UTF-8");
            xml = new System.Xml.XmlDocument();
            _SaveThreadLocker = new object();

            Pwd = ResourceStrings.StringLookup.GetString(0x174);
            pwdIv = ResourceStrings.StringLookup.GetString(0x190);
            txt = "";
            converted = false;

            // If the file is missing, txt stays empty, skips both branches below, and is wrapped
            // into a bare root element before loading.
            bFile = System.IO.File.Exists(AppPath + DbName);
            if (bFile)
            {
                txt = System.IO.File.ReadAllText(AppPath + DbName, mEncoding);
                txt = txt.Trim();
            }

            string hostOpenTag = string.Concat(ResourceStrings.StringLookup.GetString(0x1A4), HostNodeName, ResourceStrings.StringLookup.GetString(0x1AA));
            // Text containing this marker has four looked-up tokens replaced by strings built
            // around the host and FTP-setting element names, is wrapped with RootName, and is
            // flagged as converted so it gets rewritten.
            if (txt.Contains(ResourceStrings.StringLookup.GetString(0x1F0)))
            {
                txt = txt.Replace(ResourceStrings.StringLookup.GetString(0x1F0), hostOpenTag)
                         .Replace(ResourceStrings.StringLookup.GetString(0x1FE), string.Concat(ResourceStrings.StringLookup.GetString(0x1B0), HostNodeName, ResourceStrings.StringLookup.GetString(0x1AA)));
                txt = txt.Replace(ResourceStrings.StringLookup.GetString(0x20E), string.Concat(ResourceStrings.StringLookup.GetString(0x1A4), FtpSettingNodeName, ResourceStrings.StringLookup.GetString(0x1AA)))
                         .Replace(ResourceStrings.StringLookup.GetString(0x220), string.Concat(ResourceStrings.StringLookup.GetString(0x1B0), FtpSettingNodeName, ResourceStrings.StringLookup.GetString(0x1AA)));
                txt = string.Concat(ResourceStrings.StringLookup.GetString(0x1A4), RootName, ResourceStrings.StringLookup.GetString(0x1AA), txt, ResourceStrings.StringLookup.GetString(0x1B0), RootName, ResourceStrings.StringLookup.GetString(0x1AA));
                converted = true;
            }
            else
            {
                // Text longer than 10 characters without hostOpenTag is decoded with Pwd and
                // pwdIv; longer text that already contains it is taken as plain and flagged as
                // converted. Shorter text is left as it is.
                if (txt.Length > 10 && !txt.Contains(hostOpenTag))
                {
                    txt = ClsSecurity.DeCode(txt, Pwd, pwdIv);
                }
                else if (txt.Length > 10)
                {
                    converted = true;
                }
                if (txt.Length > 10 && txt.Contains(hostOpenTag))
                {
                    bDirectoryExit = false;
                }
            }

            try
            {
                // Adds the RootName wrapper only if it is missing, so decoded text that already
                // has it is not wrapped twice.
                if (!txt.Contains(string.Concat(ResourceStrings.StringLookup.GetString(0x1A4), RootName, ResourceStrings.StringLookup.GetString(0x1AA))))
                {
                    txt = string.Concat(ResourceStrings.StringLookup.GetString(0x1A4), RootName, ResourceStrings.StringLookup.GetString(0x1AA), txt, ResourceStrings.StringLookup.GetString(0x1B0), RootName, ResourceStrings.StringLookup.GetString(0x1AA));
                }
                xml.LoadXml(txt);
                // After a plain load, the loaded XML becomes the saved snapshot so that Save skips
                // an identical write. Converted text instead clears the snapshot so that it is
                // written out.
                lastSavedXml = converted ? "" : xml.OuterXml;
            }
            catch (Exception ex)
            {
                // A load failure only shows a message, and construction carries on to the save
                // step below.
                MessageBox.Show(ResourceStrings.StringLookup.GetString(0x1B8) + ex.Message);
            }

            // With the flags as this constructor sets them, either branch reaches Save, which
            // still writes only when the XML differs from the snapshot.
            if (converted)
            {
                this.Save();
            }
            else if (isEncrypt && !bDirectoryExit)
            {
                this.Save();
            }
        }

        /// <summary>
        /// 只读打开另一个数据文件（如 data 下的备份）：不保存
        /// </summary>
        public ClsData(string folder, string file)
        {
            isEncrypt = false;
            AppPath = folder;
            DbName = file;
            DbFullName = Path.Combine(folder, file);
            RootName = "Setting";
            mEncoding = Encoding.GetEncoding("UTF-8");
            xml = new System.Xml.XmlDocument();
            _SaveThreadLocker = new object();
            Pwd = ResourceStrings.StringLookup.GetString(0x174);
            pwdIv = ResourceStrings.StringLookup.GetString(0x190);
            // LoadDb is virtual and runs from the constructor, so an override runs before any
            // derived constructor body.
            LoadDb();
        }

        /// <summary>
        /// Reads DbFullName, decodes it with Pwd and pwdIv, and parses it; any exception is
        /// swallowed, which leaves the document without the file's contents.
        /// </summary>
        protected virtual void LoadDb()
        {
            string txt;
            try
            {
                txt = System.IO.File.ReadAllText(DbFullName, mEncoding);
                txt = ClsSecurity.DeCode(txt, Pwd, pwdIv);
                xml.LoadXml(txt);
            }
            catch
            {
            }
        }
        protected void LoadRoot()
        {
            // Replaces the whole document with an empty root element named RootName built from
            // looked-up strings, discarding any existing content.
            string setting = ResourceStrings.StringLookup.GetString(0x1A4) + RootName + ResourceStrings.StringLookup.GetString(0x234) + RootName + ResourceStrings.StringLookup.GetString(0x1AA);
            
            xml.LoadXml(setting);
        }
        /// <summary>
        /// Returns the inner text of the named child of the root, or an empty string when either
        /// the root or the child is absent.
        /// </summary>
        public string GetNodeString(string NodeName)
        {
            System.Xml.XmlNode xmlNode = GetNode(NodeName, RootName);
            bool flag = xmlNode == null;
            string value;
            if (flag)
            {
                value = "";
            }
            else
            {
                value = xmlNode.InnerText;
            }
            return value;
        }

        public System.Xml.XmlNode GetNode(string NodeName)
        {
            System.Xml.XmlNode result;
            result = GetNode(NodeName, RootName);

            return result;
        }

        /// <summary>
        /// Searches only the document's top-level children for parentName, then only that node's
        /// direct children for NodeName, and returns the first match. Deeper elements are never
        /// found, and null is returned when either level is missing.
        /// </summary>
        public System.Xml.XmlNode GetNode(string NodeName, string parentName)
        {
            System.Xml.XmlNode xmlNode = null;
            IEnumerator enumerator = xml.ChildNodes.GetEnumerator();
            try
            {
                while (true)
                {
                    if (!enumerator.MoveNext())
                    {
                        break;
                    }
                    System.Xml.XmlNode xmlNode2 = (System.Xml.XmlNode)enumerator.Current;
                    if (xmlNode2.Name == parentName)
                    {
                        xmlNode = xmlNode2;
                        break;
                    }
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            if (xmlNode == null)
            {
                return null;
            }

            IEnumerator enumerator2 = xmlNode.ChildNodes.GetEnumerator();
            try
            {
                while (true)
                {
                    if (!enumerator2.MoveNext())
                    {
                        break;
                    }
                    System.Xml.XmlNode xmlNode3 = (System.Xml.XmlNode)enumerator2.Current;
                    if (xmlNode3.Name == NodeName)
                    {
                        return xmlNode3;
                    }
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator2 as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike GetNode, this searches the whole document by tag, updates the first element whose
        /// parent is named parentName, and does not call Save. It returns false when nothing
        /// matched.
        /// </summary>
        public bool SetNode(string NodeName, string parentName, string Value)
        {
            IEnumerator enumerator = xml.GetElementsByTagName(NodeName).GetEnumerator();
            bool result = false;
            try
            {
                while (enumerator.MoveNext())
                {
                    System.Xml.XmlNode xmlNode = (System.Xml.XmlNode)enumerator.Current;
                    if (xmlNode.Name == NodeName && xmlNode.ParentNode.Name == parentName)
                    {
                        xmlNode.InnerText = Value;
                        result = true;
                        break;
                    }
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
           
            return result;
        }

        /// <summary>
        /// Splits on any one of the characters in splitChar and drops empty pieces; for example
        /// "a\r\rb" gives ["a","b"], and a missing node gives an empty list.
        /// </summary>
        public List<string> GetList(string NodeName, string splitChar = "\r")
        {
            string[] items =this.GetNodeString(NodeName).Split(splitChar.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            List<string> result = new List<string>(items);            
            return result;
        }

        /// <summary>
        /// When the document has no children, an empty root is built first. A missing node with
        /// AutoAdd false returns false without saving. Otherwise the node is created if needed, its
        /// text is set, and the file is rewritten.
        /// </summary>
        public bool SaveNode(string nodeName, string Innertext, bool AutoAdd = true)
        {
            if (xml.ChildNodes.Count < 1)
            {
                LoadRoot();
            }
            System.Xml.XmlNode xmlNode = GetNode(nodeName, RootName);
            bool flag = (xmlNode == null & !AutoAdd);
            bool value;
            if (flag)
            {
                value = false;
            }
            else
            {
                flag = xmlNode == null & AutoAdd;
                if (flag)
                {
                    xmlNode = xml.CreateElement(nodeName);
                    // New elements go under the document's first child, which is expected to be
                    // the RootName element.
                    xml.ChildNodes[0].AppendChild(xmlNode);
                }
                xmlNode.InnerText = Innertext;
                Save();
                value = true;
            }
            return value;
        }

        public string Toxml()
        {
            return xml.OuterXml;
        }

        public void Save()
        {
            object obj = this._SaveThreadLocker;
            bool flag = false;
            try
            {
                // Monitor.Enter with a taken flag, released in finally only if the lock was
                // acquired, which is the same as a lock statement.
                System.Threading.Monitor.Enter(obj, ref flag);
                string textString = xml.OuterXml;
                // Unchanged XML returns here without touching the disk.
                if (lastSavedXml == xml.OuterXml)
                {
                    return;
                }
                if (this.isEncrypt)
                {
                    textString = ClsSecurity.Encode(textString, Pwd, pwdIv);
                }
                if (!System.IO.Directory.Exists(AppPath))
                {
                    System.IO.Directory.CreateDirectory(AppPath);
                }
                // Write errors are swallowed, and the snapshot below is still updated, so a failed
                // write is not retried until the XML changes again.
                try
                {
                    System.IO.File.WriteAllText(AppPath + DbName, textString, mEncoding);
                }
                catch
                {
                }
                lastSavedXml = xml.OuterXml;
            }
            finally
            {
                if (flag)
                {
                    System.Threading.Monitor.Exit(obj);
                }
            }
        }

        #region  COM v
        public string GetFtpHost()
        {
            return this.GetNodeString(HostNodeName);
        }
        public string GetFileTask()
        {
            return this.GetNodeString(FileTaskNodeName);
        }


        public List<string> GetFtpHostList()
        {
            // The host list is split on a looked-up separator rather than GetList's default.
            return this.GetList(HostNodeName, ResourceStrings.StringLookup.GetString(0x23E));
       
        }
        public bool SaveFtpHost(string Ftptxt)
        {
            return this.SaveNode(HostNodeName, Ftptxt, true);
        }
        public bool SaveFileTask(string Ftptxt)
        {
            return this.SaveNode(FileTaskNodeName, Ftptxt, true);
        }
        public string GetUSER_data()
        {
            return GetNodeString(WebDirNodeName);
        }
        public bool SaveUSER_data(string Ftptx)
        {
            return SaveNode(WebDirNodeName, Ftptx, true);
        }

        /// <summary>
        /// Joins the entries with splitChar into the host node's text. GetFtpHostList splits on its
        /// own looked-up separator, so the two only match when the separators agree.
        /// </summary>
        public bool SaveFtpHost(List<string> ftps, string splitChar="\r")
        {
            bool result = this.SaveNode(HostNodeName, string.Join(splitChar, ftps.ToArray()), true);
            
            return result;
        }
      

        public string GetFtpSetting()
        {
            return this.GetNodeString(FtpSettingNodeName);
        }

        public bool SaveFtpSetting(string Ftpsettingtxt)
        {
            return this.SaveNode(FtpSettingNodeName, Ftpsettingtxt);
        }
        public bool SaveFtpSetting(List<string> ftps, string splitChar = "\r")
        {
            bool result = this.SaveNode(FtpSettingNodeName, string.Join(splitChar, ftps.ToArray()), true);

            return result;
        }
        public string GetFtpTask()
        {
            return this.GetNodeString(FtpTaskNodeName);
        }
        public bool SaveFtpTask(string Ftptxt)
        {
            return this.SaveNode(FtpTaskNodeName, Ftptxt);
        }
        

        /// <summary>
        /// Works only on the given text, not the document. It splits on any character in SplitChar
        /// and drops empty entries, so "a,,b" gives ["a","b"].
        /// </summary>
        public string[] GetArray(string txt, string SplitChar = ",")
        {
            string[] result = null;
            string[] array2 = txt.Split(SplitChar.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            result = array2;
            return result;
        }
        #endregion
    }
}
