using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FtpConfigSync;
using Xunit;
using static zenmeVan.Tests.Ui;
using zenmeVan.ftp;
using zenmeVan.solvonix;
using S = ResourceStrings.StringLookup;

namespace zenmeVan.Tests
{
    // 传输：FTP 窗口里本地栏的“上传”、远程栏的“下载”，下方队列（UcProgress）的右键菜单
    [Collection("程序")]
    public class TransferTests : UiTest
    {
        private static byte[] Bytes(int n) { byte[] b = new byte[n]; new Random(n).NextBytes(b); return b; }

        // 如同主窗口双击服务器那一行：OpenFtpExplorer 打开 FtpForm，里面的 FtpExplorer 连接 pyftpdlib
        private sealed class Session : IDisposable
        {
            public readonly FtpServer Server = new FtpServer();
            public readonly string Dir = TestData.NewFolder("local");
            public FtpForm Form = new FtpForm();
            public UcLocal Local;
            public UcFTP Ftp;
            public UcProgress Queue;

            public Session()
            {
                TestData.ResetDataFile();
                FtpSettingsManager.FtpSiteEntries = new Dictionary<string, string[]>();
                FtpSettingsManager.ActiveProtocol = S.GetString(16482);
                DataGridView grid = new DataGridView();
                foreach (string c in new[] { S.GetString(16552), S.GetString(12736), S.GetString(12752), S.GetString(12772), "密码", S.GetString(16580) })
                    grid.Columns.Add(c, c);
                grid.Rows.Add("本机", "127.0.0.1", Server.Port.ToString(), Server.User, FtpServer.Password, "张三");
                FtpSettingsManager.OpenFtpExplorer(Form, grid.Rows[0]);
                FtpExplorer ex = (FtpExplorer)Form.booy.Controls[0];
                Local = Get<UcLocal>(ex, "ucLocal");
                Ftp = Get<UcFTP>(ex, "ucFtp");
                Queue = Get<UcProgress>(ex, "ucProgress");
                Assert.True(Pump(() => Ftp.ConnectedState && Get<Thread>(Ftp, "RefreshThread") == null));
                Local.CurPath = Dir;
            }

            public string Remote(string name) => Path.Combine(Server.Root, name);

            public BindingList<clsPregressdgvItem> List(string name) => Get<BindingList<clsPregressdgvItem>>(Queue, name);

            public clsPregressdgvItem Row(string name, string list = "Items") => List(list).FirstOrDefault(r => r.Name.EndsWith(name));

            // 选中几项，点右键菜单的“上传”（本地栏）或“下载”（远程栏）
            public void Transfer(UcExplorer pane, params string[] names)
            {
                if (!names.All(n => Rows(pane).Contains(n))) pane.RefreshCurPath(pane.CurPath);
                Assert.True(Pump(() => names.All(n => Rows(pane).Contains(n))));
                foreach (ListViewItem i in Get<ListView>(pane, "listView", typeof(UcExplorer)).Items) i.Selected = names.Contains(i.Text);
                Get<ToolStripMenuItem>(pane, pane == Local ? "uploadMenuItem" : "downloadMenuItem", typeof(UcExplorer)).PerformClick();
            }

            // 队列的右键菜单（传输列表 taskMenu、成功 doneMenu、失败 failedMenu）
            public void Menu(string menu, string text) =>
                Get<ContextMenuStrip>(Queue, menu).Items.OfType<ToolStripMenuItem>().First(m => m.Text == text).PerformClick();

            // 上传（from = 本地栏）或下载（from = 远程栏）big.bin，目标处已有同名文件：对话框开着时点“暂停传输”，
            // 再答“覆盖”，传输在第一块后原地停住
            public clsPregressdgvItem Held(UcExplorer from, byte[] data, out string target)
            {
                File.WriteAllBytes(from == Local ? Path.Combine(Dir, "big.bin") : Remote("big.bin"), data);
                target = from == Local ? Remote("big.bin") : Path.Combine(Dir, "big.bin");
                File.WriteAllText(target, "old");
                Answer("覆盖", false, () => { Menu("taskMenu", "暂停传输"); Pump(() => Row("big.bin").suspend); });
                Transfer(from, "big.bin");
                clsPregressdgvItem row = null;
                Assert.True(Pump(() => (row = Row("big.bin")) != null && (row.State == S.GetString(13932) || row.State == "后台执行")));
                Assert.True(row.suspend);
                return row;
            }

            // 等队列线程做完收尾的刷新（上传后刷新远程栏、下载后刷新本地栏）再关窗口：刷新到已关闭的窗口会在后台线程上弹错误框，
            // 而 Mono 的 X11 驱动在两个线程同时处理窗口消息时会卡死
            public void Dispose()
            {
                Pump(() => !Get<bool>(Ftp, "UploadRefreshPending") && !Get<bool>(Ftp, "UploadAdded"));
                Pump(() => false, 2);
                Form.Close();
            }
        }

        private static string[] Rows(UcExplorer pane) =>
            Get<ListView>(pane, "listView", typeof(UcExplorer)).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        // 程序在界面线程上模态显示“文件已存在”：计时器在对话框开着时先做 first，再点 button（forAll：先勾选
        // “以后的重名文件都这样处理”），然后停下（Enabled 为 false 即已作答）
        private static System.Windows.Forms.Timer Answer(string button, bool forAll = false, Action first = null)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (o, e) =>
            {
                c_传输提示 d = Application.OpenForms.OfType<c_传输提示>().FirstOrDefault(f => f.Visible);
                if (d == null) return;
                t.Stop();
                first?.Invoke();
                d.Controls.OfType<CheckBox>().First().Checked = forAll;
                d.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            t.Start();
            return t;
        }

        private static void AssertSame(string a, string b) => Assert.Equal(File.ReadAllBytes(a), File.ReadAllBytes(b));

        [Fact]
        public void Upload_FileAndFolderTree_EndInDoneList_WithProgressAndSpeed()
        {
            using (Session s = new Session())
            {
                File.WriteAllBytes(Path.Combine(s.Dir, "one.bin"), Bytes(300000));
                Directory.CreateDirectory(Path.Combine(s.Dir, "tree", "sub", "deep"));
                Directory.CreateDirectory(Path.Combine(s.Dir, "tree", "empty"));
                File.WriteAllText(Path.Combine(s.Dir, "tree", "a.txt"), "hello");
                File.WriteAllBytes(Path.Combine(s.Dir, "tree", "sub", "deep", "c.bin"), Bytes(70000));
                s.Transfer(s.Local, "one.bin", "tree");
                Assert.True(Pump(() => s.List("DoneItems").Count == 3 && s.List("Items").Count == 0));
                Assert.True(Pump(() => Directory.Exists(s.Remote("tree/empty"))));
                AssertSame(Path.Combine(s.Dir, "one.bin"), s.Remote("one.bin"));
                AssertSame(Path.Combine(s.Dir, "tree/a.txt"), s.Remote("tree/a.txt"));
                AssertSame(Path.Combine(s.Dir, "tree/sub/deep/c.bin"), s.Remote("tree/sub/deep/c.bin"));
                clsPregressdgvItem one = s.Row("one.bin", "DoneItems");
                Assert.Equal(new[] { S.GetString(14040), "100.0 %", "到：/one.bin" }, new[] { one.State, one.Progress, one.Memo });
                Assert.EndsWith("/s", one.Speed);
                Assert.Equal(S.GetString(14040) + "(3)", Get<Button>(s.Queue, "DoneButton").Text);
            }
        }

        [Fact]
        public void Upload_FolderThatCannotBeRead_IsSkipped_RestStillUploads()
        {
            using (Session s = new Session())
            {
                // 列出之后 gone 被别的程序删掉：读不了它（文件夹排在文件前面，先处理），其余照常上传
                Directory.CreateDirectory(Path.Combine(s.Dir, "gone"));
                File.WriteAllText(Path.Combine(s.Dir, "one.txt"), "hello");
                s.Local.RefreshCurPath(s.Dir);
                Assert.True(Pump(() => Rows(s.Local).Contains("gone") && Rows(s.Local).Contains("one.txt")));
                Directory.Delete(Path.Combine(s.Dir, "gone"));
                s.Transfer(s.Local, "gone", "one.txt");
                Assert.True(Pump(() => s.List("DoneItems").Count == 1));
                AssertSame(Path.Combine(s.Dir, "one.txt"), s.Remote("one.txt"));
            }
        }

        [Fact]
        public void Download_FileAndFolderTree_EndInDoneList()
        {
            using (Session s = new Session())
            {
                File.WriteAllBytes(s.Remote("one.bin"), Bytes(300000));
                Directory.CreateDirectory(s.Remote("tree/sub"));
                File.WriteAllText(s.Remote("tree/a.txt"), "hello");
                File.WriteAllBytes(s.Remote("tree/sub/b.bin"), Bytes(70000));
                s.Transfer(s.Ftp, "one.bin", "tree");
                Assert.True(Pump(() => s.List("DoneItems").Count == 3 && s.List("Items").Count == 0));
                AssertSame(s.Remote("one.bin"), Path.Combine(s.Dir, "one.bin"));
                AssertSame(s.Remote("tree/a.txt"), Path.Combine(s.Dir, "tree/a.txt"));
                AssertSame(s.Remote("tree/sub/b.bin"), Path.Combine(s.Dir, "tree/sub/b.bin"));
                Assert.Equal("100.00%", s.Row("one.bin", "DoneItems").Progress);
                // 不带“到：”备注加入的下载行（单线程下载的那一行）也进队列
                Assert.Contains(s.Queue.AddItem(enumUpDownDel.Down, "/one.bin", 300000), s.List("Items"));
            }
        }

        [Fact]
        public void PauseAndContinue_HoldUploadInPlaceThenFinishIt()
        {
            using (Session s = new Session())
            {
                byte[] data = Bytes(8000000);
                clsPregressdgvItem row = s.Held(s.Local, data, out string target);
                long held = new FileInfo(target).Length;
                // 暂停时加入队列的文件留在“等待”
                File.WriteAllBytes(Path.Combine(s.Dir, "small.bin"), Bytes(1000));
                s.Transfer(s.Local, "small.bin");
                Pump(() => false, 2);
                Assert.Equal(held, new FileInfo(target).Length);
                Assert.True(held < data.Length);
                Assert.Equal(S.GetString(13704), s.Row("small.bin").State);
                s.Menu("taskMenu", "继续传输");
                Assert.True(Pump(() => s.List("DoneItems").Count == 2));
                Assert.Equal(data, File.ReadAllBytes(target));
                AssertSame(Path.Combine(s.Dir, "small.bin"), s.Remote("small.bin"));
            }
        }

        [Fact]
        public void Prioritise_KeepsTheChosenRunningTransferGoing()
        {
            using (Session s = new Session())
            {
                byte[] data = Bytes(8000000);
                clsPregressdgvItem row = s.Held(s.Ftp, data, out string target);
                // 选中的下载“暂停”再“开始”（算作正在运行），然后把它“优先传输”
                Get<DataGridView>(s.Queue, "Grid").Rows[0].Selected = true;
                s.Menu("taskMenu", "暂停");
                s.Menu("taskMenu", "开始");
                s.Menu("taskMenu", "优先传输");
                s.Menu("taskMenu", "继续传输");
                Assert.True(Pump(() => s.List("DoneItems").Contains(row)));
                Assert.Equal(data, File.ReadAllBytes(target));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Stop_MovesTransferToFailed_FreesItsSlot_AndRetryFinishesIt(bool upload)
        {
            using (Session s = new Session())
            {
                byte[] data = Bytes(8000000);
                clsPregressdgvItem row = s.Held(upload ? s.Local : s.Ftp, data, out string target);
                Get<DataGridView>(s.Queue, "Grid").Rows[0].Selected = true;
                s.Menu("taskMenu", "停止");
                Assert.True(Pump(() => s.List("FailedItems").Contains(row)));
                Assert.True(Pump(() => s.Ftp.c_正在执行.Count == 0));
                // Mono：停止用的 Thread.Abort 在 FluentFTP 自己的 catch 里又被抛出，下载的本地文件流没关，GC 回收时才放开
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // 继续队列，重新传输（目标处已有 big.bin：再答“覆盖”），不再被停止/暂停标记拦住
                System.Windows.Forms.Timer answer = Answer("覆盖");
                s.Menu("taskMenu", "继续传输");
                s.Menu("failedMenu", "重新传输");
                Assert.True(Pump(() => s.List("DoneItems").Contains(row)));
                Assert.False(answer.Enabled);
                Assert.Equal(data, File.ReadAllBytes(target));
            }
        }

        [Fact]
        public void ExistsChoice_EachAnswerOnUploadAndDownload()
        {
            using (Session s = new Session())
            {
                byte[] mine = Bytes(200000);
                string local = Path.Combine(s.Dir, "f.bin");
                File.WriteAllBytes(local, mine);
                void Up(byte[] remote, string answer, bool forAll = false)
                {
                    File.WriteAllBytes(s.Remote("f.bin"), remote);
                    int done = s.List("DoneItems").Count;
                    System.Windows.Forms.Timer asked = Answer(answer, forAll);
                    s.Transfer(s.Local, "f.bin");
                    Assert.True(Pump(() => s.List("DoneItems").Count == done + 1));
                    Assert.False(asked.Enabled);
                }
                Up(Bytes(10), "跳过");
                Assert.Equal(Bytes(10), File.ReadAllBytes(s.Remote("f.bin")));
                Up(Bytes(10), "覆盖");
                Assert.Equal(mine, File.ReadAllBytes(s.Remote("f.bin")));
                Up(mine.Take(50000).ToArray(), "续传");
                Assert.Equal(mine, File.ReadAllBytes(s.Remote("f.bin")));
                Up(Bytes(10), "重命名");
                Assert.Equal(mine, File.ReadAllBytes(s.Remote("f_第1个.副本.bin")));
                Assert.Equal(Bytes(10), File.ReadAllBytes(s.Remote("f.bin")));
                // 以后都跳过：下一次不再问
                Up(Bytes(10), "跳过", true);
                File.WriteAllBytes(s.Remote("f.bin"), Bytes(20));
                using (System.Windows.Forms.Timer notAsked = Answer("覆盖"))
                {
                    s.Transfer(s.Local, "f.bin");
                    Assert.True(Pump(() => s.List("DoneItems").Count == 6));
                    Assert.True(notAsked.Enabled);
                }
                Assert.Equal(Bytes(20), File.ReadAllBytes(s.Remote("f.bin")));
                // 下载：本地已有 -> 重命名为“f 副本(1).bin”，原文件不动
                Answer("重命名");
                s.Transfer(s.Ftp, "f.bin");
                Assert.True(Pump(() => s.List("DoneItems").Count == 7));
                Assert.Equal(mine, File.ReadAllBytes(local));
                Assert.Equal(Bytes(20), File.ReadAllBytes(Path.Combine(s.Dir, "f 副本(1).bin")));
            }
        }

        [Fact]
        public void RefusedFolder_EndsInFailed_RetryFinishesIt_ClearEmptiesLists()
        {
            using (Session s = new Session())
            {
                // 服务器上 tree/sub 是个文件：建不了文件夹 tree/sub，sub 里的文件上传失败
                Directory.CreateDirectory(Path.Combine(s.Dir, "tree", "sub"));
                File.WriteAllText(Path.Combine(s.Dir, "tree", "a.txt"), "hello");
                File.WriteAllBytes(Path.Combine(s.Dir, "tree", "sub", "b.bin"), Bytes(5000));
                Directory.CreateDirectory(s.Remote("tree"));
                File.WriteAllText(s.Remote("tree/sub"), "file");
                s.Transfer(s.Local, "tree");
                Assert.True(Pump(() => s.List("FailedItems").Count == 1 && s.List("DoneItems").Count == 1));
                Assert.Equal(S.GetString(14048), s.Row("b.bin", "FailedItems").State);
                File.Delete(s.Remote("tree/sub"));
                s.Menu("failedMenu", "重新传输");
                Assert.True(Pump(() => s.List("DoneItems").Count == 2 && s.List("FailedItems").Count == 0));
                AssertSame(Path.Combine(s.Dir, "tree/sub/b.bin"), s.Remote("tree/sub/b.bin"));
                s.Menu("doneMenu", "清空");
                Assert.Empty(s.List("DoneItems"));
            }
        }
    }
}
