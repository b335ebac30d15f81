using System;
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
    // 测试用的 FTP 服务器：127.0.0.1 上的 pyftpdlib（Debian 的 python3-pyftpdlib），根目录是新建的临时文件夹
    public sealed class FtpServer : IDisposable
    {
        public const string User = "user";
        public const string Password = "pass";
        public readonly int Port;
        public readonly string Root = TestData.NewFolder("ftproot");
        private readonly Process process;

        public FtpServer()
        {
            // 每个启动过的 Form1 都占着一个线程池线程（每日统计的循环），测试里启动了很多个：线程池要足够大，
            // 否则 FluentFTP 的连接等不到线程而超时
            ThreadPool.SetMinThreads(64, 64);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                $"-m pyftpdlib -i 127.0.0.1 -p {Port} -u {User} -P {Password} -d \"{Root}\" -w")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            process.ErrorDataReceived += (s, e) => { };
            process.OutputDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new Exception("pyftpdlib did not start");
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.Dispose();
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
