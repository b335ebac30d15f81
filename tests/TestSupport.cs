using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SELDABEX;
using Xunit;

// 程序的状态是静态的（FtpSettingsManager、AppGlobals.DB），测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zenmeVan.Tests
{
    // 整个测试运行只启动一次的外部进程：pyftpdlib（127.0.0.1，每个测试用自己的用户和目录）和窗口管理器 openbox
    // （最小化要有它：Mono 从它设的 _NET_WM_STATE 得知最小化）。集合的夹具在第一个测试之前、程序还没有窗口和线程时启动它们：
    // Mono 在很多线程运行时 fork（Process.Start）会永远卡住
    public sealed class Processes : IDisposable
    {
        // 用户第一次登录时加上，目录是根目录下与用户同名的文件夹；标准输入关闭（测试进程结束）时退出
        private const string Script = @"import os, sys, threading
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer
class Users(DummyAuthorizer):
    def validate_authentication(self, user, password, handler):
        if not self.has_user(user):
            self.add_user(user, 'pass', os.path.join(sys.argv[2], user), perm='elradfmwMT')
        DummyAuthorizer.validate_authentication(self, user, password, handler)
FTPHandler.authorizer = Users()
server = FTPServer(('127.0.0.1', int(sys.argv[1])), FTPHandler)
threading.Thread(target=lambda: (sys.stdin.read(), os._exit(0)), daemon=True).start()
server.serve_forever()
";
        public static readonly string FtpRoot = TestData.NewFolder("ftproot");
        public static int FtpPort;
        private readonly Process ftp, windowManager;

        public Processes()
        {
            // 每个启动过的 Form1 都占着一个线程池线程（每日统计的循环），测试里启动了很多个：线程池要足够大，
            // 否则 FluentFTP 的连接等不到线程而超时
            ThreadPool.SetMinThreads(64, 64);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            FtpPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string script = Path.Combine(TestData.NewFolder("ftpserver"), "server.py");
            File.WriteAllText(script, Script);
            ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{script}\" {FtpPort} \"{FtpRoot}\"")
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true, RedirectStandardOutput = true });
            ftp.ErrorDataReceived += (s, e) => { };
            ftp.OutputDataReceived += (s, e) => { };
            ftp.BeginErrorReadLine();
            ftp.BeginOutputReadLine();
            windowManager = Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", FtpPort)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new Exception("pyftpdlib did not start");
        }

        public void Dispose()
        {
            foreach (Process p in new[] { ftp, windowManager })
            {
                if (!p.HasExited) p.Kill();
                p.Dispose();
            }
        }
    }

    [CollectionDefinition("程序")]
    public class ProgramCollection : ICollectionFixture<Processes> { }

    // 一个测试自己的 FTP 账号：共用的 pyftpdlib 上的新用户，根目录是它自己的新文件夹
    public sealed class FtpServer
    {
        public const string Password = "pass";
        private static int count;
        public readonly string User = "user" + Interlocked.Increment(ref count);
        public readonly string Root;
        public int Port => Processes.FtpPort;

        public FtpServer()
        {
            Root = Path.Combine(Processes.FtpRoot, User);
            Directory.CreateDirectory(Root);
        }
    }

    // 每个测试类的基类（类上写 [Collection("程序")]）：界面线程上的计时器关掉 30 秒没有应答的模态窗口，测试随之失败，
    // 不会永远等下去
    public abstract class UiTest : IDisposable
    {
        private readonly System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 1000 };
        private readonly Dictionary<Form, DateTime> opened = new Dictionary<Form, DateTime>();
        private readonly List<string> unanswered = new List<string>();

        protected UiTest()
        {
            guard.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (!opened.ContainsKey(f)) opened[f] = DateTime.Now;
                    else if (DateTime.Now - opened[f] > TimeSpan.FromSeconds(30) && opened.Remove(f))
                    {
                        unanswered.Add(f.GetType().Name + " " + f.Text);
                        f.BeginInvoke((Action)f.Close);
                    }
                }
            };
            guard.Start();
        }

        public virtual void Dispose()
        {
            guard.Dispose();
            Assert.True(unanswered.Count == 0, "没有应答的模态窗口：" + string.Join("; ", unanswered));
        }
    }

    public static class TestData
    {
        // 程序的数据文件夹和数据文件（程序直接拼接路径：测试宿主的 BaseDirectory 末尾没有分隔符）
        public static readonly string DataFolder = AppDomain.CurrentDomain.BaseDirectory + "data";
        public static readonly string DataFile = AppDomain.CurrentDomain.BaseDirectory + ResourceStrings.StringLookup.GetString(16768);

        // 新的空文件夹（临时目录下）
        public static string NewFolder(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "zenmeVanTests", name + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        // 删掉程序的数据文件，换一个新的 ClsData（如同第一次启动）
        public static void ResetDataFile()
        {
            if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
            AppGlobals.DB = new ClsData();
        }
    }

    // 测试里操作界面：取私有字段、触发受保护的事件方法（如同用户操作）、处理消息直到条件成立、如同程序那样启动主窗口
    public static class Ui
    {
        public const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static T Get<T>(object o, string field, Type type = null) => (T)(type ?? o.GetType()).GetField(field, Any).GetValue(o);

        public static void Raise(object c, string method, EventArgs e) =>
            c.GetType().GetMethod(method, Any, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });

        // 最多 seconds 秒
        public static bool Pump(Func<bool> done, int seconds = 20)
        {
            for (int i = 0; i < seconds * 20 && !done(); i++) { Application.DoEvents(); Thread.Sleep(50); }
            return done();
        }

        // 如同程序启动：新的 ClsData 读数据文件，Form1 的 Load 读出服务器和任务、填表
        public static Form1 Start()
        {
            AppGlobals.DB = new ClsData();
            Form1 form = new Form1();
            form.Show();
            return form;
        }
    }

    // 数着并关掉程序弹出的消息框（Mono 的 MessageBox 是一个窗体），测试不会卡在模态框上
    public sealed class MessageBoxes : IDisposable
    {
        public int Count;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };

        public MessageBoxes()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Count++;
                    f.Close();
                }
            };
            timer.Start();
        }

        public void Dispose() => timer.Dispose();
    }
}
