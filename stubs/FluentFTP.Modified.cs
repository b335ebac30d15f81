// 代替：程序原用的修改版 FluentFTP（无法取得）多出的成员：FtpClient.stop / suspend / DeleteDirectorya、
// FtpLocalExists.rename / FtpRemoteExists.rename。这里架在 NuGet 的 FluentFTP 33.0.3 之上。
// 传输用的连接是 SuspendableFtpClient：它包装 OpenRead/OpenWrite/OpenAppend 返回的数据流，suspend 时原地等待，stop 时中断传输。
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using FluentFTP;

// 扩展成员放在全局命名空间：未 using FluentFTP 的文件也能用
public static class FtpClientModified
{
    sealed class 标记 { public bool stop, suspend; }
    static readonly ConditionalWeakTable<FtpClient, 标记> 全部 = new ConditionalWeakTable<FtpClient, 标记>();

    extension(FtpClient c)
    {
        /// <summary>停止：正在进行的传输中断，传输返回失败</summary>
        public bool stop { get => 全部.GetOrCreateValue(c).stop; set => 全部.GetOrCreateValue(c).stop = value; }
        /// <summary>暂停：正在进行的传输停在原处，直到改回 false</summary>
        public bool suspend { get => 全部.GetOrCreateValue(c).suspend; set => 全部.GetOrCreateValue(c).suspend = value; }
        /// <summary>只发一条 RMD 删除（空）目录</summary>
        public void DeleteDirectorya(string path)
        {
            FtpReply reply = c.Execute("RMD " + path);
            if (!reply.Success) throw new FtpCommandException(reply);
        }
    }

    // 重命名：调用方在交给库之前会改回 Overwrite
    extension(FtpLocalExists) { public static FtpLocalExists rename => (FtpLocalExists)100; }
}

public static class FtpRemoteExistsModified
{
    extension(FtpRemoteExists) { public static FtpRemoteExists rename => (FtpRemoteExists)100; }
}

namespace FluentFTP
{
    public class SuspendableFtpClient : FtpClient
    {
        public SuspendableFtpClient(string host, int port, System.Net.NetworkCredential credentials) : base(host, port, credentials) { }
        public override Stream OpenRead(string path, FtpDataType type, long restart, bool checkIfFileExists) => new 传输流(base.OpenRead(path, type, restart, checkIfFileExists), this);
        public override Stream OpenWrite(string path, FtpDataType type, bool checkIfFileExists) => new 传输流(base.OpenWrite(path, type, checkIfFileExists), this);
        public override Stream OpenAppend(string path, FtpDataType type, bool checkIfFileExists) => new 传输流(base.OpenAppend(path, type, checkIfFileExists), this);

        sealed class 传输流 : Stream
        {
            readonly Stream s; readonly FtpClient c;
            public 传输流(Stream s, FtpClient c) { this.s = s; this.c = c; }
            void 等待()
            {
                while (c.suspend && !c.stop) Thread.Sleep(100);
                if (!c.stop) return;
                try { (s as FtpDataStream)?.Close(); } catch { } //读掉服务器的 426 回复，连接还能接着用
                throw new IOException("传输已停止");
            }
            public override int Read(byte[] buffer, int offset, int count) { 等待(); return s.Read(buffer, offset, count); }
            public override void Write(byte[] buffer, int offset, int count) { 等待(); s.Write(buffer, offset, count); }
            public override bool CanRead => s.CanRead;
            public override bool CanSeek => s.CanSeek;
            public override bool CanWrite => s.CanWrite;
            public override long Length => s.Length;
            public override long Position { get => s.Position; set => s.Position = value; }
            public override void Flush() => s.Flush();
            public override long Seek(long offset, SeekOrigin origin) => s.Seek(offset, origin);
            public override void SetLength(long value) => s.SetLength(value);
            protected override void Dispose(bool disposing) { if (disposing) s.Dispose(); base.Dispose(disposing); }
        }
    }
}
