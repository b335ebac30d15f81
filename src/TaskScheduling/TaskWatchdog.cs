using System.Collections.Generic;
using System.Threading;

namespace TaskScheduling
{
    internal class TaskWatchdog
    {
        private static object instance;

        public void Watch()
        {
            Thread.Sleep(1000 * 60);
            List<zenmeVan.c_计划任务> list_计划任务 = new List<zenmeVan.c_计划任务>();
            while (FtpConfigSync.FtpSettingsManager.TaskRunnerEnabled)
            {
                try
                {
                    ClearList(list_计划任务);
                    Dictionary<string, zenmeVan.c_计划任务> tasks = FtpConfigSync.FtpSettingsManager.ScheduledTasks;
                    lock (tasks)
                    {
                        foreach (KeyValuePair<string, zenmeVan.c_计划任务> kvp_summary in FtpConfigSync.FtpSettingsManager.ScheduledTasks)
                        {
                            if (kvp_summary.Value.c_是否启动)
                                list_计划任务.Add(kvp_summary.Value);
                        }
                    }
                    int int_计数 = 0;
                    foreach (zenmeVan.c_计划任务 line_jiao in list_计划任务)
                    {
                        int_计数++;
                        if (!SelectionShared.BitHelper.vIdXIWYpIW(int_计数, false, 1))
                            return;
                        TaskRunner runner = new TaskRunner();
                        RunTask(runner, line_jiao);
                    }
                }
                catch { }
                Pause(1000 * 60);
            }
        }

        internal static void ClearList(object list_计划任务_param1)
        {
            ((List<zenmeVan.c_计划任务>)list_计划任务_param1).Clear();
        }

        internal static void RunTask(object runner_param1, object line_jiao_param2)
        {
            ((TaskRunner)runner_param1).xfUBgLOduv((zenmeVan.c_计划任务)line_jiao_param2);
        }

        internal static void Pause(int int_param1)
        {
            Thread.Sleep(int_param1);
        }

        internal static bool IsInstanceNull()
        {
            return instance == null;
        }

        internal static TaskWatchdog GetInstance()
        {
            return (TaskWatchdog)instance;
        }
    }
}
