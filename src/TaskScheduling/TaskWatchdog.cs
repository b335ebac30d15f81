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
                    lock (FtpConfigSync.FtpSettingsManager.ScheduledTasks)
                    {
                        foreach (KeyValuePair<string, zenmeVan.c_计划任务> entry in FtpConfigSync.FtpSettingsManager.ScheduledTasks)
                        {
                            if (entry.Value.c_是否启动)
                                list_计划任务.Add(entry.Value);
                        }
                    }
                    int int_计数 = 0;
                    foreach (zenmeVan.c_计划任务 task in list_计划任务)
                    {
                        int_计数++;
                        if (!SelectionShared.BitHelper.vIdXIWYpIW(int_计数, false, 1))
                            return;
                        TaskRunner runner = new TaskRunner();
                        RunTask(runner, task);
                    }
                }
                catch { }
                Pause(1000 * 60);
            }
        }

        internal static void ClearList(object list)
        {
            ((List<zenmeVan.c_计划任务>)list).Clear();
        }

        internal static void RunTask(object runner, object task)
        {
            ((TaskRunner)runner).Run((zenmeVan.c_计划任务)task);
        }

        internal static void Pause(int milliseconds)
        {
            Thread.Sleep(milliseconds);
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
