using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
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
        // 新的空文件夹（临时目录下）
        public static string NewFolder(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "zenmeVanTests", name + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        // 删掉程序的数据文件，换一个新的 ClsData（如同第一次启动）；路径和程序一样直接拼接
        public static void ResetDataFile()
        {
            string data = AppDomain.CurrentDomain.BaseDirectory + "data";
            if (Directory.Exists(data)) Directory.Delete(data, true);
            AppGlobals.DB = new ClsData();
        }
    }
}
