using SELDABEX;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace zenmeVan
{
    /// <summary>
    /// 本地磁盘浏览
    /// </summary>
    public partial class UcLocal : UcExplorer
    {
        /// <summary>
        /// 上传的目标（FTP端）
        /// </summary>
        public UcExplorer UcWeb;

        public bool c_缩减右键功能;

        #region 目录操作
        /// <summary>
        /// 读取目录：根目录列出磁盘，否则列出文件夹和文件
        /// </summary>
        /// <param name="Path"></param>
        protected override void RefreshDir(string Path)
        {
            try
            {
                List<DirFileInfo> f = new List<DirFileInfo>();
                if (Path == ResourceStrings.StringLookup.GetString(8246))
                {
                    foreach (DriveInfo d in DriveInfo.GetDrives())
                    {
                        f.Add(GetDF(d));
                    }
                }
                else
                {
                    if (!Directory.Exists(Path))
                    {
                        DialogHelper.ShowOk("错误", "目录不存在:" + Path, FindForm());
                        return;
                    }
                    DirectoryInfo di = new DirectoryInfo(Path);
                    foreach (DirectoryInfo c in di.GetDirectories())
                    {
                        f.Add(GetDF(c));
                    }
                    foreach (FileInfo c in di.GetFiles())
                    {
                        f.Add(GetDF(c));
                    }
                }

                List<string> dir_root = new List<string>();
                dir_root.Add(ResourceStrings.StringLookup.GetString(8246));
                foreach (DirFileInfo c in f)
                {
                    if (c.IsDirectory) dir_root.Add(c.FullName);
                }
                RefreshRootList(dir_root);

                lock (List_Cur)
                {
                    List_Cur.Clear();
                    List_Cur.AddRange(f);
                }
                RefreshList();
            }
            catch (Exception ex)
            {
                DialogHelper.ShowOk("错误", ex.Message, FindForm());
            }
        }

        /// <summary>
        /// 向上一目录，磁盘根目录的上一级是“我的电脑”
        /// </summary>
        protected override void DoUpDir()
        {
            if (CurPath == ResourceStrings.StringLookup.GetString(8246))
            {
                return;
            }
            DirectoryInfo p = new DirectoryInfo(CurPath);
            CurPath = p.Parent == null ? ResourceStrings.StringLookup.GetString(8246) : p.Parent.FullName;
        }

        /// <summary>
        /// 用系统程序打开文件
        /// </summary>
        protected override void DoOpenFile(string FullName)
        {
            try
            {
                Process.Start(FullName);
            }
            catch (Exception ex)
            {
                AddInfo("打开文件", FullName + " 发生错误! " + ex.Message, InfoType.Error);
            }
        }

        /// <summary>
        /// 重命名文件或文件夹
        /// </summary>
        protected override void DoReName(DirFileInfo Dfi, string NewName)
        {
            string newPath = System.IO.Path.Combine(Dfi.ParentPath, NewName);
            if (Dfi.IsFile)
            {
                if (File.Exists(newPath))
                {
                    DialogHelper.ShowOk("提示", "文件 " + NewName + " 已存在", FindForm());
                }
                else
                {
                    File.Move(Dfi.FullName, newPath);
                    RefreshCurPath(CurPath);
                }
            }
            else if (Directory.Exists(newPath))
            {
                DialogHelper.ShowOk("提示", "文件夹 " + NewName + " 已存在", FindForm());
            }
            else
            {
                Directory.Move(Dfi.FullName, newPath);
                RefreshCurPath(CurPath);
            }
        }

        /// <summary>
        /// 新建文件夹或文件
        /// </summary>
        protected override void DoNewFolderFile(string Folder = "", string File = "")
        {
            string name = Folder != "" ? Folder : File;
            string newPath = System.IO.Path.Combine(CurPath, name);
            if (Directory.Exists(newPath) || System.IO.File.Exists(newPath))
            {
                DialogHelper.ShowOk("提示", name + " 已存在", FindForm());
                return;
            }
            if (Folder != "")
            {
                Directory.CreateDirectory(newPath);
            }
            else
            {
                System.IO.File.Create(newPath).Close();
            }
            RefreshCurPath(CurPath);
        }

        /// <summary>
        /// 删除
        /// </summary>
        protected override void DoDel(List<DirFileInfo> Source)
        {
            foreach (DirFileInfo Rts in Source)
            {
                try
                {
                    if (Rts.IsFile)
                    {
                        File.Delete(Rts.FullName);
                    }
                    else
                    {
                        Directory.Delete(Rts.FullName, true);
                    }
                    AddInfo("删除本地文件", "删除" + Rts.FullName + "成功", InfoType.message);
                }
                catch (Exception ex)
                {
                    AddInfo("删除本地文件", "删除" + Rts.FullName + " 发生错误! " + ex.Message, InfoType.Warning);
                }
            }
            RefreshCurPath(CurPath);
        }

        /// <summary>
        /// 上传选择的项到FTP端的当前目录
        /// </summary>
        protected override void DoUp()
        {
            if (UcWeb == null)
            {
                return;
            }
            UcWeb.DoUp(selectItems, UcWeb.CurPath);
        }
        #endregion

        #region Method
        private DirFileInfo GetDF(DriveInfo d)
        {
            DirFileInfo Df = new DirFileInfo();
            Df.Name = d.Name;
            Df.FullName = d.Name;
            Df.Extension = "";
            Df.ItemType = DirFileInfo.DiskItemType.Directory;
            if (d.IsReady)
            {
                Df.longSize = d.AvailableFreeSpace;
                Df.DriverTotalSpace = DirFileInfo.GetSizeString(d.TotalSize, true);
            }
            return Df;
        }

        private DirFileInfo GetDF(FileSystemInfo fi)
        {
            DirFileInfo Df = new DirFileInfo();
            Df.Name = fi.Name;
            Df.FullName = fi.FullName;
            Df.Attributes = fi.Attributes;
            Df.CreateTime = fi.CreationTime.ToString(DirFileInfo.TimeFormat);
            Df.ModifyTime = fi.LastWriteTime.ToString(DirFileInfo.TimeFormat);
            Df.LastAccessTime = fi.LastAccessTime.ToString(DirFileInfo.TimeFormat);
            Df.ItemType = DirFileInfo.DiskItemType.Directory;
            Df.Extension = "";
            FileInfo file = fi as FileInfo;
            if (file != null)
            {
                Df.ItemType = DirFileInfo.DiskItemType.File;
                Df.longSize = file.Length;
                Df.Extension = file.Extension;
                Df.ParentPath = file.DirectoryName;
            }
            else
            {
                Df.ParentPath = ((DirectoryInfo)fi).Parent.FullName;
            }
            return Df;
        }
        #endregion
    }
}
