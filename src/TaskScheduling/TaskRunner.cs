using System;
using System.Collections.Generic;
using System.Linq;
using FluentFTP;
using FluentFTP.Rules;

namespace TaskScheduling
{
    /// <summary>
    /// 执行一个计划任务：到时间就按任务上传或下载整个文件夹
    /// </summary>
    internal class TaskRunner
    {
        public void Run(zenmeVan.c_计划任务 task)
        {
            DateTime now = DateTime.Now;
            if (!c_是否到时间(task, now))
            {
                return;
            }
            //结果 1执行中 2成功 3失败 4连接失败
            string 结果 = S(17074);
            string 说明 = "";
            lock (FtpConfigSync.FtpSettingsManager.ScheduledTasks)
            {
                task.c_最后一次执行时间 = now.ToString("yyyy-MM-dd HH:mm:ss");
                task.c_最后一次是否成功 = 结果;
            }
            try
            {
                //服务器地址 ip 或 ip:端口
                string host = task.c_ip端口.Trim();
                int port = 21;
                int i = host.LastIndexOf(':');
                if (i > 0)
                {
                    port = int.Parse(host.Substring(i + 1));
                    host = host.Substring(0, i);
                }
                using (FtpClient ftp = new FtpClient(host, port, task.c_用户名, task.c_密码))
                {
                    结果 = S(21236);
                    ftp.Connect();
                    结果 = S(20548);
                    //屏蔽后缀
                    List<string> 后缀 = task.c_屏蔽文件.Split(new char[] { '/', '|', ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim().TrimStart('*', '.').ToLower()).ToList();
                    List<FtpRule> rules = 后缀.Count > 0 ? new List<FtpRule> { new FtpFileExtensionRule(false, 后缀) } : null;
                    List<FtpResult> rs;
                    if (task.c_上传下载 == S(13924))
                    {
                        FtpRemoteExists 远程 = task.c_传输处理 == S(10716) ? FtpRemoteExists.Skip : task.c_传输处理 == S(20548) ? FtpRemoteExists.Append : FtpRemoteExists.Overwrite;
                        rs = ftp.UploadDirectory(task.c_本地路径, task.c_远程路径, FtpFolderSyncMode.Update, 远程, FtpVerify.None, rules);
                    }
                    else
                    {
                        FtpLocalExists 本地 = task.c_传输处理 == S(10716) ? FtpLocalExists.Skip : task.c_传输处理 == S(20548) ? FtpLocalExists.Append : FtpLocalExists.Overwrite;
                        rs = ftp.DownloadDirectory(task.c_本地路径, task.c_远程路径, FtpFolderSyncMode.Update, 本地, FtpVerify.None, rules);
                    }
                    FtpResult 失败 = rs.FirstOrDefault(r => r.IsFailed);
                    if (失败 == null)
                    {
                        结果 = S(10716);
                    }
                    else
                    {
                        说明 = 失败.Name + " " + (失败.Exception == null ? "" : 失败.Exception.Message);
                    }
                    ftp.Disconnect();
                }
            }
            catch (Exception ex)
            {
                if (结果 == S(17074))
                {
                    结果 = S(21236);
                }
                说明 = ex.Message;
            }
            //记录结果并保存
            lock (FtpConfigSync.FtpSettingsManager.ScheduledTasks)
            {
                task.c_最后一次是否成功 = 结果;
                task.c_执行记录[now.ToString("yyyy-MM-dd HH:mm:ss")] = ((结果 == S(10716) ? S(14040) : 结果 == S(20548) ? S(14048) : S(21368)) + " " + 说明).Trim();
            }
            FtpConfigSync.FtpSettingsManager.SaveFtpSettings();
        }

        /// <summary>
        /// 是否到了执行时间(起始日期、每隔几天或星期、小时、分钟，同一分钟只执行一次)
        /// </summary>
        private bool c_是否到时间(zenmeVan.c_计划任务 task, DateTime now)
        {
            DateTime 起始;
            if (!DateTime.TryParse(task.c_起始时间, out 起始) || now.Date < 起始.Date)
            {
                return false;
            }
            if (Convert.ToInt32(task.c_天周) == 1)
            {
                //按天：0 每天，否则每隔几天
                if (task.c_天 != S(0) && (now.Date - 起始.Date).Days % Convert.ToInt32(task.c_天) != 0)
                {
                    return false;
                }
            }
            else if (!task.c_周.Split('/').Contains(((int)now.DayOfWeek).ToString()))
            {
                return false;
            }
            if (!task.c_执行小时.Split('/').Contains(now.Hour.ToString()) || Convert.ToInt32(task.c_执行分钟) != now.Minute)
            {
                return false;
            }
            DateTime 上次;
            return !(DateTime.TryParse(task.c_最后一次执行时间, out 上次) && 上次.ToString("yyyyMMddHHmm") == now.ToString("yyyyMMddHHmm"));
        }

        private static string S(int id)
        {
            return ResourceStrings.StringLookup.GetString(id);
        }
    }
}
