/*
 * Works out how many bytes a selection of drives, files and folders holds, and how much disk space
 * it takes once each file is rounded up to whole clusters. It reads either the local file system
 * or an FTP server. RefreshSize clears the running totals _Size and _clusterSize and hands the
 * list to a new thread, which walks it through GetLocalSize or GetFTPSizeFast. Both walks add into
 * the same totals and raise eventSizeChange at most about every 50 ms and once more after their
 * loop, so a listener can read Size and ClusterSize as they grow. ForceStop is polled inside the
 * loops to end a walk early, and the static helpers measure one path synchronously with cluster
 * sizes from the Win32 GetDiskFreeSpace call.
 */
using FluentFTP;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;

namespace zenmeVan
{
    public class ClsDFSize
    {
        /// <summary>
        /// Raised on the worker thread, not the caller's, with a null sender and null event args;
        /// handlers that update a UI must switch threads themselves and read Size or ClusterSize
        /// for the new values.
        /// </summary>
        public System.EventHandler eventSizeChange;

        /// <summary>
        /// Byte total formatted by DirFileInfo.GetSizeString; _Size is added to while the worker
        /// runs, so reading it mid-refresh gives the running total so far.
        /// </summary>
        public string Size
        {
            get
            {
                string sRes;
                sRes = DirFileInfo.GetSizeString(_Size, false);

                return sRes;
            }

        }
        /// <summary>
        /// Allocated-space total, with each file rounded up to whole clusters and each drive
        /// counted at its full capacity, formatted the same way as Size.
        /// </summary>
        public string ClusterSize
        {
            get
            {
                string sRes;
                sRes = DirFileInfo.GetSizeString(_clusterSize, false);

                return sRes;
            }

        }
        public string SizeFormate = "";
        /// <summary>
        /// Raw totals in bytes; RefreshSize zeroes both, and after that the walking methods add to
        /// them.
        /// </summary>
        public long _Size;
        public long _clusterSize;
        /// <summary>
        /// Polled by the walking loops to break out early. RefreshSize does not clear it, so it
        /// must be set back to false before the next refresh or that walk stops at its first check.
        /// </summary>
        public bool ForceStop = false;

        /// <summary>
        /// Minimum gap in milliseconds between progress events, measured against stopWatch and
        /// lastCalTime.
        /// </summary>
        private int _IntervalTime = 50;
        /// <summary>
        /// Started by each walk and never reset, so its elapsed time keeps growing across
        /// refreshes; lastCalTime holds the reading at the last event and stays comparable with it.
        /// </summary>
        private Stopwatch stopWatch = new Stopwatch();
        private long lastCalTime = 0;
        public ClsDFSize()
        { }

        //根据 fileList 计算磁盘占用空间
        public void RefreshSize(List<DirFileInfo> fs, FtpClient ftp = null)
        {
            // Totals are zeroed on the calling thread before the worker starts, so Size reads zero
            // as soon as this returns; the method does not wait for the walk.
            _Size = 0;
            _clusterSize = 0;
            // A new Thread is a foreground thread by default, so an unfinished walk keeps the
            // process alive until it ends or ForceStop is set.
            Thread t = new Thread(delegate ()
            {

                // A non-null FtpClient selects the FTP walk; only its host, port and credentials
                // are used there.
                if (ftp != null)
                {
                    GetFTPSizeFast(fs, ftp);
                }
                else
                {
                    GetLocalSize(fs);
                }

            });

            t.Start();

        }

        //刷新本地文件大小信息
        private void GetLocalSize(List<DirFileInfo> lDir)
        {
            stopWatch.Start();
            // The cluster size of the first item's drive is used for every item, so the list must
            // hold at least one entry, and items on other drives are rounded with it too.
            long xsize = GetClusterSize(lDir[0].FullName);
            
            foreach (DirFileInfo item in lDir)
            {

                if (this.ForceStop == true)
                {
                    break;
                }


                // A drive counts its used space (capacity minus free space) as bytes and its whole
                // capacity as allocated space; a drive that is not ready adds nothing.
                if (item.IsDisc == true)
                {
                    DriveInfo f = new DriveInfo(item.FullName);
                    //未就绪的磁盘（如空光驱）不计
                    if (f.IsReady == true)
                    {
                        _Size += f.TotalSize - f.AvailableFreeSpace;
                        _clusterSize += f.TotalSize;
                    }
                }
                else
                {
                    if (item.IsFile == true)
                    {
                        _Size += (item.longSize);
                        // Rounds up to whole clusters: with 4096-byte clusters a 5000-byte file
                        // gives 5000/4096+1 = 2 clusters, 8192 bytes; an 8192-byte file gives 3,
                        // and the zero remainder takes it back to 2; an empty file gives 0.
                        long s = item.longSize / xsize + 1;
                        if (item.longSize % xsize == 0)
                            s--;
                        long yy = s * xsize;

                        _clusterSize += yy;
                    }
                    else
                    {
                        // 直接获取目录下所有文件
                        string[] allFiles = new string[] { };
                        long count = 0;
                        try
                        {
                            // One call lists every file under the folder; if any subfolder cannot
                            // be read the whole call throws and the slower per-folder walk in the
                            // catch is used instead.
                            allFiles = Directory.GetFiles(item.FullName, "*.*", SearchOption.AllDirectories);
                        }
                        catch
                        {
                            //如果直接获取目录报错 再读每一个文件

                            List<FileInfo> efs = GetAllFiles(item.FullName);
                            // GetAllFiles skips folders it cannot read, so this sums what is
                            // reachable; allFiles stays empty in this case, so the second loop
                            // below does nothing.
                            foreach (FileInfo fileInfo in efs)
                            {
                                count++;
                                FileInfo file = fileInfo;

                                
                                _Size += (file.Length);
                                long s = file.Length / xsize + 1;
                                if (file.Length % xsize == 0)
                                    s--;
                                long yy = s * xsize;

                                _clusterSize += yy;
                                // count % 100 == 1 limits the clock check to the 1st, 101st, 201st
                                // and so on file, and the event still fires only if more than
                                // _IntervalTime ms have passed since the last one.
                                if (count % 100 == 1)
                                {
                                    if (stopWatch.ElapsedMilliseconds - lastCalTime > _IntervalTime)
                                    {
                                        lastCalTime = stopWatch.ElapsedMilliseconds;
                                        if (eventSizeChange != null)
                                            eventSizeChange.Invoke(null, null);
                                    }
                                }
                            }
                        }
                        // count restarts for the normal path, whose loop uses the same throttling.
                        count = 0;


                        foreach (string sFile in allFiles)
                        {

                            if (this.ForceStop == true)
                            {
                                break;
                            }

                            count++;
                            FileInfo file = new FileInfo(sFile);
                            //列出后已被删除的文件不计
                            if (file.Exists == false)
                                continue;

                            // Same ceiling rounding as for a single file item, with the drive
                            // cluster size read before the loop.
                            _Size += (file.Length);
                            long s = file.Length / xsize + 1;
                            if (file.Length % xsize == 0)
                                s--;
                            long yy = s * xsize;

                            _clusterSize += yy;
                            if (count % 100 == 1)
                            {
                                if (stopWatch.ElapsedMilliseconds - lastCalTime > _IntervalTime)
                                {
                                    lastCalTime = stopWatch.ElapsedMilliseconds;
                                    if (eventSizeChange != null)
                                        eventSizeChange.Invoke(null, null);
                                }
                            }
                        }
                    }

                    // Another throttled event after each file or folder item, so items that added
                    // fewer than a hundred files still report progress.
                    if (stopWatch.ElapsedMilliseconds - lastCalTime > _IntervalTime)
                    {
                        lastCalTime = stopWatch.ElapsedMilliseconds;
                        if (eventSizeChange != null)
                            eventSizeChange.Invoke(null, null);
                    }

                }
            }
            // Final unthrottled event so listeners see the finished totals, also when ForceStop
            // ended the loop.
            if (eventSizeChange != null)
                eventSizeChange.Invoke(null, null);
        }

        //递归读取子文件
        private List<FileInfo> GetAllFiles(string d)
        {
            List<FileInfo> fs = new List<FileInfo>();
            DirectoryInfo dir = new DirectoryInfo(d);
            // A folder whose files cannot be listed contributes none of its own files, but its
            // subfolders are still tried; a failure listing subfolders ends this folder's walk
            // with what was gathered so far.
            try
            {
                FileInfo[] files = dir.GetFiles();
                fs.AddRange(files);
            }
            catch
            {
            }

            try
            {
                DirectoryInfo[] dirs = dir.GetDirectories();
                foreach (DirectoryInfo f in dirs)
                {
                    // ForceStop ends the recursion at each level, and the partial list is returned
                    // upward.
                    if (this.ForceStop == true)
                    {
                        break;
                    }
                    List<FileInfo> f2 = GetAllFiles(f.FullName);
                    fs.AddRange(f2);
                }
            }
            catch
            {
            }
            return fs;
        }

        //遍历FTP目录
        private void GetFTPSizeFast(List<DirFileInfo> lDir, FtpClient ftp = null)
        {
            // Walks over its own new connection built from the given client's host, port and
            // credentials; the given client is only read, so it must not be null here.
            FtpClient ftp1 = new FtpClient(ftp.Host, ftp.Port, ftp.Credentials);
            ftp1.Connect();
            // Without a connection the walk ends with no totals added and no event raised.
            if (ftp1.IsConnected == false)
                return;

            stopWatch.Start();
            foreach (DirFileInfo item in lDir)
            {
                if (this.ForceStop == true)
                {
                    break;
                }
                if (item.IsDisc == true)
                {
                    // Drive items are measured on the local machine through DriveInfo even on this
                    // FTP path.
                    DriveInfo f = new DriveInfo(item.FullName);
                    _Size += f.TotalSize - f.AvailableFreeSpace;
                    _clusterSize += f.TotalSize;
                }
                else
                {
                    if (item.IsFile == true)
                    {
                        _Size += (item.longSize);
                        // Files use the fixed _clusterSizeDefault unit with the same ceiling
                        // rounding as the local walk, so a 5000-byte file counts as 8192.
                        long s = item.longSize / _clusterSizeDefault + 1;
                        if (item.longSize % _clusterSizeDefault == 0)
                            s--;
                        long yy = s * _clusterSizeDefault;

                        _clusterSize += yy;
                    }
                    else
                    {
                        // GetFtpFile adds each file's size into the totals while it lists, so its
                        // returned list is not needed for the sums.
                        List<FtpListItem> fileList = GetFtpFile(item.FullName, ftp1);
                    }

                }
            }

            // Final event, raised also when ForceStop ended the loop; the private connection is
            // then closed.
            if (eventSizeChange != null)
                eventSizeChange.Invoke(null, null);
            ftp1.Dispose();
        }
        /// <summary>
        /// Fixed allocation unit for FTP items, since no cluster size is queried from the server.
        /// </summary>
        private long _clusterSizeDefault = 4096;
        //遍历FTP目录 递归读文件列表
        private List<FtpListItem> GetFtpFile(string path, FtpClient ftp)
        {
            List<FtpListItem> fs = new List<FtpListItem>();
            try
            {
                Stopwatch s = new Stopwatch();
                s.Start();
                // FtpListOption.AllFiles asks FluentFTP to include hidden entries in the listing.
                FtpListItem[] arrs = ftp.GetListing(path, FtpListOption.AllFiles);
                long time1 = s.ElapsedMilliseconds;

                // The first pass counts this folder's files and leaves directories to the second
                // pass, so the totals for the current level are added before the walk goes deeper.
                foreach (var a in arrs)
                {
                    if (this.ForceStop == true)
                    {
                        break;
                    }
                    if (a.Type == FtpFileSystemObjectType.Directory) continue;
                    fs.Add(a);
                    _Size += (a.Size);
                    long s1 = a.Size / _clusterSizeDefault + 1;
                    if (a.Size % _clusterSizeDefault == 0)
                        s1--;
                    long yy = s1 * _clusterSizeDefault;

                    _clusterSize += yy;

                    // Unlike the local walk, the clock is checked after every file, not every
                    // hundredth.
                    if (stopWatch.ElapsedMilliseconds - lastCalTime > _IntervalTime)
                    {
                        lastCalTime = stopWatch.ElapsedMilliseconds;
                        if (eventSizeChange != null)
                            eventSizeChange.Invoke(null, null);
                    }
                }

                // The second pass recurses into each subdirectory over the same connection.
                foreach (var a in arrs)
                {
                    if (this.ForceStop == true)
                    {
                        break;
                    }
                    if (a.Type != FtpFileSystemObjectType.Directory) continue;
                    List<FtpListItem> b = GetFtpFile(a.FullName, ftp);

                    fs.AddRange(b);
                }


            }
            catch
            {

            }

            // Any listing failure is swallowed; sizes added before it stay in the totals, and the
            // list gathered so far is returned.
            return fs;

        }

        // Get the size of a directory --unit byte

        public static long GetDirectoryLength(string dirPath)
        {
            //检测指定目录是否存在
            bool isDirectoryExist = Directory.Exists(dirPath);

            // A path that is not a directory is measured as a file; FileInfo.Length throws
            // FileNotFoundException if it does not exist either.
            if (isDirectoryExist == false)
            {
                return FileSize(dirPath);

            }

            long dirsize = 0;


            DirectoryInfo dir = new DirectoryInfo(dirPath);

            // Unlike the instance walk, any error while listing a folder here propagates to the
            // caller.
            FileInfo[] files = dir.GetFiles();

            for (int i = 0; i < files.Length; i++)
            {
                dirsize += files[i].Length;
            }



            DirectoryInfo[] dis = dir.GetDirectories();
            if (dis.Length > 0)
            {
                for (int i = 0; i < dis.Length; i++)
                {
                    // Recursion adds each subfolder's total, giving plain bytes with no cluster
                    // rounding.
                    dirsize += GetDirectoryLength(dis[i].FullName);
                }
            }
            return dirsize;



        }

        // Get the size of a directory --unit byte
        public static long GetDirectorySpace(string dirPath)
        {
            bool isDirectoryExist = Directory.Exists(dirPath);
            if (isDirectoryExist == false)
            {
                return FileSpace(dirPath);

            }

            long dirSpace = 0;
            decimal fileCount;


            DirectoryInfo dir = new DirectoryInfo(dirPath);
            // One cluster size is used per folder, read from the folder's drive root.
            long cluster = GetClusterSize(dir);
            int fcount = 0;

            //获取目录下文件
            FileInfo[] files = dir.GetFiles();
            //施加群集
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo file = files[i];

                // Rounds up to whole clusters. The long division truncates before the value
                // reaches decimal, so Math.Ceiling changes nothing and the +1 supplies the partial
                // cluster: with 4096-byte clusters a 5000-byte file gives 1 + 1 = 2 clusters, 8192
                // bytes.
                if (file.Length % cluster != 0)
                {
                    fileCount = (file.Length / cluster);
                    fileCount = Math.Ceiling(fileCount);
                    fcount = Convert.ToInt32(Math.Ceiling(fileCount)) + 1;

                    dirSpace = dirSpace + (fcount * cluster);
                }
                else
                {
                    // An exact multiple already fills whole clusters, so its length is its space.
                    dirSpace += file.Length;
                }
            }


            DirectoryInfo[] dis = dir.GetDirectories();
            // The break makes this loop run at most once, so it acts as an if around the subfolder
            // recursion.
            while (dis.Length > 0)
            {
                foreach (DirectoryInfo di in dis)
                {
                    dirSpace += GetDirectorySpace(di.FullName);
                }
                break;
            }

            return dirSpace;
        }

        // Get the size of a file ,unit byte
        public static long FileSize(string filePath)
        {
            //获得文件大小
            FileInfo fileInfo = new FileInfo(filePath);
            return fileInfo.Length;

        }

        // Get the size of a file ,unit byte
        public static long FileSpace(string filePath)
        {
            //获得文件大小
            long fileSpace;
            long fileCluster;
            decimal fileCount = default;
            bool isremain;


            FileInfo fileInfo = new FileInfo(filePath);

            // The cluster size comes from the drive letter in the file's full path.
            fileCluster = GetClusterSize(fileInfo);
            isremain = fileInfo.Length % fileCluster != 0;

            if (isremain == false)
            {
                fileSpace = fileInfo.Length;

            }
            else
            {
                // Same rounding as GetDirectorySpace. The cast happens after integer division, so
                // the ceiling has no effect and the +1 adds the partial cluster: 10000 bytes on
                // 4096-byte clusters gives 2 + 1 = 3 clusters, 12288 bytes.
                fileCount = Math.Ceiling((decimal)(fileInfo.Length / fileCluster));

                int fcount = Convert.ToInt32(Math.Ceiling(fileCount)) + 1;

                fileSpace = fileCluster * fcount;
            }

            return fileSpace;


        }

        /// <summary>
        /// 获得磁盘信息
        /// </summary>
        /// <param name="rootPathName"></param>
        /// <param name="sectorsPerCluster">每簇所含扇区数</param>
        /// <param name="bytesPerSector">每扇区所含字节数</param>
        /// <param name="numberOfFreeClusters">可用簇个数</param>
        /// <param name="totalNumberOfClusters">总簇个数</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Bool)]
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        extern static bool GetDiskFreeSpace([MarshalAs(UnmanagedType.LPTStr)] string rootPathName,
        out int sectorsPerCluster,
        out int bytesPerSector,
        out int numberOfFreeClusters,
        out int totalNumberOfClusters);


        /// <summary>
        /// 磁盘信息
        /// </summary>
        public struct DiskInfo
        {
            public string RootPathName;
            public int SectorsPerCluster;
            public int BytesPerSector;

            public int NumberOfFreeClusters;

            public int TotalNumberOfClusters;

        }


        public static DiskInfo GetDiskInfo(string rootPathName)
        {
            //获得磁盘信息
            DiskInfo diskInfo = new DiskInfo();

            int sectorsPerCluster;
            int bytesPerSector;
            int numberOfFreeClusters;
            int totalNumberOfClusters;

            if (GetDiskFreeSpace(rootPathName, out sectorsPerCluster,
                out bytesPerSector, out numberOfFreeClusters,
                out totalNumberOfClusters) == false)
            {
                //查询失败（如网络路径）时按 4096 字节的簇
                sectorsPerCluster = 8;
                bytesPerSector = 512;
            }

            // Only the cluster geometry is copied into the result; RootPathName and both cluster
            // counts keep their default values.
            diskInfo.SectorsPerCluster = sectorsPerCluster;
            diskInfo.BytesPerSector = bytesPerSector;

            return diskInfo;


        }



        //获得文件占用存储簇的大小
        public static long GetClusterSize(FileInfo file)
        {
            long cluster;

            // Takes the path up to and including its first colon, so D:\a\b.txt gives D: and the
            // lookup uses that drive.
            DiskInfo i = GetDiskInfo(file.FullName.Substring(0, file.FullName.IndexOf(":") + 1));

            // Cluster bytes are bytes per sector times sectors per cluster, so the fallback gives
            // 512 × 8 = 4096.
            cluster = i.BytesPerSector * i.SectorsPerCluster;

            return cluster;

        }

        public static long GetClusterSize(string fileName)
        {
            // Only FullName is used, so the path may name a folder as well as a file.
            return GetClusterSize(new FileInfo(fileName));

        }


        //获得本磁盘簇大小
        public static long GetClusterSize(DirectoryInfo dir)
        {
            long cluster;

            cluster = 0;

            // Uses the folder's root, so D:\a\b gives D:\.
            DiskInfo i = GetDiskInfo(dir.Root.FullName);

            cluster = i.BytesPerSector * i.SectorsPerCluster;

            return cluster;
        }

    }



}
