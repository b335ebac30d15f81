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
        static string lastSavedXml = "";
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
        private readonly object _SaveThreadLocker;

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

            bFile = System.IO.File.Exists(AppPath + DbName);
            if (bFile)
            {
                txt = System.IO.File.ReadAllText(AppPath + DbName, mEncoding);
                txt = txt.Trim();
            }

            string hostOpenTag = string.Concat(ResourceStrings.StringLookup.GetString(0x1A4), HostNodeName, ResourceStrings.StringLookup.GetString(0x1AA));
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
                if (!txt.Contains(string.Concat(ResourceStrings.StringLookup.GetString(0x1A4), RootName, ResourceStrings.StringLookup.GetString(0x1AA))))
                {
                    txt = string.Concat(ResourceStrings.StringLookup.GetString(0x1A4), RootName, ResourceStrings.StringLookup.GetString(0x1AA), txt, ResourceStrings.StringLookup.GetString(0x1B0), RootName, ResourceStrings.StringLookup.GetString(0x1AA));
                }
                xml.LoadXml(txt);
                lastSavedXml = converted ? "" : xml.OuterXml;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourceStrings.StringLookup.GetString(0x1B8) + ex.Message);
            }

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
            LoadDb();
        }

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
            string setting = ResourceStrings.StringLookup.GetString(0x1A4) + RootName + ResourceStrings.StringLookup.GetString(0x234) + RootName + ResourceStrings.StringLookup.GetString(0x1AA);
            
            xml.LoadXml(setting);
        }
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

        public System.Xml.XmlNode GetNode(string NodeName, string parentName)
        {
            System.Xml.XmlNode xmlNode = null;
            IEnumerator enumerator = xml.ChildNodes.GetEnumerator();
            try
            {
                while (true)
                {
                    bool flag2 = enumerator.MoveNext();
                    if (!flag2)
                    {
                        break;
                    }
                    System.Xml.XmlNode xmlNode2 = (System.Xml.XmlNode)enumerator.Current;
                    bool flag = (xmlNode2.Name == parentName);
                    if (flag)
                    {
                        xmlNode = xmlNode2;
                        break;
                    }
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                bool flag6 = disposable != null;
                if (flag6)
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
                    bool flag3 = enumerator2.MoveNext();
                    if (!flag3)
                    {
                        break;
                    }
                    System.Xml.XmlNode xmlNode3 = (System.Xml.XmlNode)enumerator2.Current;
                    bool flag4 = xmlNode3.Name == NodeName;
                    if (flag4)
                    {
                        return xmlNode3;
                    }
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator2 as System.IDisposable;
                bool flag5 = disposable != null;
                if (flag5)
                {
                    disposable.Dispose();
                }
            }
            return null;
        }

        public bool SetNode(string NodeName, string parentName, string Value)
        {
            IEnumerator enumerator = xml.GetElementsByTagName(NodeName).GetEnumerator();
            bool result = false;
            try
            {
                while (enumerator.MoveNext())
                {
                    System.Xml.XmlNode xmlNode = (System.Xml.XmlNode)enumerator.Current;
                    bool flag = xmlNode.Name == NodeName && xmlNode.ParentNode.Name == parentName;
                    if (flag)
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
                bool flag3 = disposable != null;
                if (flag3)
                {
                    disposable.Dispose();
                }
            }
           
            return result;
        }

        public List<string> GetList(string NodeName, string splitChar = "\r")
        {
            string[] items =this.GetNodeString(NodeName).Split(splitChar.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            List<string> result = new List<string>(items);            
            return result;
        }

        public bool SaveNode(string nodeName, string Innertext, bool AutoAdd = true)
        {
            bool flag2 = xml.ChildNodes.Count < 1;
            if (flag2)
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
                System.Threading.Monitor.Enter(obj, ref flag);
                string textString = xml.OuterXml;
                bool flag2 = lastSavedXml == xml.OuterXml;
                
                if (flag2)
                {
                    return;
                }
                bool encrypt = this.isEncrypt;
                if (encrypt)
                {
                    textString = ClsSecurity.Encode(textString, Pwd, pwdIv);
                }
                bool flag3 = !System.IO.Directory.Exists(AppPath);
                if (flag3)
                {
                    System.IO.Directory.CreateDirectory(AppPath);
                }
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
            string result;
            while (true)
            {
                result = this.GetNodeString(HostNodeName);
                break;

            }
            return result;
        }
        public string GetFileTask()
        {
            string result;
            while (true)
            {
                result = this.GetNodeString(FileTaskNodeName);
                break;
                
            }
            return result;
        }


        public List<string> GetFtpHostList()
        {
            return this.GetList(HostNodeName, ResourceStrings.StringLookup.GetString(0x23E));
       
        }
        public bool SaveFtpHost(string Ftptxt)
        {
           
            bool result;
            while (true)
            {
                result = this.SaveNode(HostNodeName, Ftptxt, true);
                break;

            }
            return result;
        }
        public bool SaveFileTask(string Ftptxt)
        {
            bool result;
            while (true)
            {
                result = this.SaveNode(FileTaskNodeName, Ftptxt, true);
                break;

            }
            return result;
        }
        public string GetUSER_data()
        {
            string result;
            while (true)
            {
                result = GetNodeString(WebDirNodeName);
                break;

            }
            return result;
        }
        public bool SaveUSER_data(string Ftptx)
        {
            bool result;
            while (true)
            {
                result = SaveNode(WebDirNodeName, Ftptx, true);
                break;

            }
            return result;
        }

        public bool SaveFtpHost(List<string> ftps, string splitChar="\r")
        {
            bool result = this.SaveNode(HostNodeName, string.Join(splitChar, ftps.ToArray()), true);
            
            return result;
        }
      

        public string GetFtpSetting()
        {
            string result;
            while (true)
            {
                result = this.GetNodeString(FtpSettingNodeName);
               break;

            }
            return result;
        }

        public bool SaveFtpSetting(string Ftpsettingtxt)
        {
          
            bool  result;
            while (true)
            {
                result = this.SaveNode(FtpSettingNodeName, Ftpsettingtxt);
               
                break;
            }
            return result;
        }
        public bool SaveFtpSetting(List<string> ftps, string splitChar = "\r")
        {
            bool result = this.SaveNode(FtpSettingNodeName, string.Join(splitChar, ftps.ToArray()), true);

            return result;
        }
        public string GetFtpTask()
        {
            string result;
            while (true)
            {
                result = this.GetNodeString(FtpTaskNodeName);
                break;

            }
            return result;
        }
        public bool SaveFtpTask(string Ftptxt)
        {
     
            bool result;
            while (true)
            {
                result = this.SaveNode(FtpTaskNodeName, Ftptxt);
                
                break;
            }
            return result;
        }
        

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
