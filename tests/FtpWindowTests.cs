using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FluentFTP;
using FtpConfigSync;
using SELDABEX;
using Xunit;
using static zenmeVan.Tests.Ui;
using zenmeVan.ftp;
using S = ResourceStrings.StringLookup;

namespace zenmeVan.Tests
{
    // FTP 窗口：主窗口双击服务器那一行 -> FtpForm 里每个服务器一个 FtpExplorer，远程栏 UcFTP 的浏览与文件操作
    [Collection("程序")]
    public class FtpWindowTests : UiTest
    {
        // 模式对话框：界面线程上的计时器找到每个新打开的并作答
        private static System.Windows.Forms.Timer Answer<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            HashSet<Form> done = new HashSet<Form>();
            t.Tick += (s, e) =>
            {
                foreach (T f in Application.OpenForms.OfType<T>().Where(x => x.Visible && done.Add(x)).ToArray()) act(f);
            };
            t.Start();
            return t;
        }

        private static ListView List(UcExplorer p) => Get<ListView>(p, "listView", typeof(UcExplorer));
        private static string[] Names(UcExplorer p) => List(p).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        private static ListViewItem Item(UcExplorer p, string name) => List(p).Items.Cast<ListViewItem>().First(i => i.Text == name);

        private static IEnumerable<ToolStripMenuItem> All(ToolStripItemCollection c) =>
            c.OfType<ToolStripMenuItem>().SelectMany(m => new[] { m }.Concat(All(m.DropDownItems)));

        // 远程栏的右键菜单
        private static void Menu(UcExplorer p, string text) => All(List(p).ContextMenuStrip.Items).First(m => m.Text == text).PerformClick();

        // 双击一项（进入目录），等到列表里出现该目录里的 shows
        private static void Into(UcFTP ftp, string name, string shows)
        {
            string path = ftp.CurPath.TrimEnd('/') + "/" + name;
            Item(ftp, name).Selected = true;
            Raise(List(ftp), "OnDoubleClick", EventArgs.Empty);
            Assert.True(Pump(() => ftp.CurPath == path && Names(ftp).Contains(shows)));
        }

        private sealed class Session : IDisposable
        {
            public readonly List<FtpServer> Servers = new List<FtpServer>();
            public readonly Form1 Main = new Form1();
            public FtpForm Form;

            // 每个密码一个 FTP 账号（同样的目录树），账号填入主窗口的表格（状态同 Form1_Load 之后）
            public Session(params string[] passwords)
            {
                TestData.ResetDataFile();
                FtpSettingsManager.SetScreenScale(1);
                FtpSettingsManager.FtpHostEntries = new Dictionary<string, string[]>();
                FtpSettingsManager.FtpSiteEntries = new Dictionary<string, string[]>();
                FtpSettingsManager.ScheduledTasks = new Dictionary<string, c_计划任务>();
                FtpSettingsManager.FileIcons = new Dictionary<string, Icon>();
                FtpSettingsManager.FtpWindow = new FtpForm();
                FtpSettingsManager.ActiveProtocol = S.GetString(16482);
                foreach (string pass in passwords)
                {
                    FtpServer s = new FtpServer();
                    Servers.Add(s);
                    foreach (string f in new[] { "dir1/d1.txt=x", "dir1/sub/s.txt=y", "todel/t1.txt=z", "todel/inner/t2.txt=w", "perm.txt=p",
                        "rename_me.txt=rr", "delete_me.txt=ddd", "a.txt=hello\n", "big.txt=" + new string('b', 3893) })
                    {
                        string path = Path.Combine(s.Root, f.Split('=')[0]);
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        File.WriteAllText(path, f.Split('=')[1]);
                    }
                    string[] a = { "组", "张三" + Servers.Count, "备注", "127.0.0.1", s.Port.ToString(), s.User, pass, "", "" };
                    FtpSettingsManager.FtpHostEntries[a[3] + ":" + a[4] + ":" + a[5]] = a;
                }
                Main.tianjiashuju();
                IntPtr h = Main.Handle;
            }

            public string Root(string name) => Path.Combine(Servers[0].Root, name);

            // 双击表格的一行：Form1.dataGrid_CellDoubleClick -> FtpWindowPositioner -> OpenFtpExplorer
            public UcFTP Open(int row, bool listed = true)
            {
                Raise(Main.Controls.Find("dataGrid", true)[0], "OnCellDoubleClick", new DataGridViewCellEventArgs(0, row));
                Form = FtpSettingsManager.FtpWindow;
                UcFTP ftp = Get<UcFTP>(Form.booy.Controls[Form.booy.Controls.Count - 1], "ucFtp");
                if (listed) Assert.True(Pump(() => Names(ftp).Contains("a.txt")));
                return ftp;
            }

            public void Dispose()
            {
                Form?.Close();
                Main.Dispose();
            }
        }

        [Fact]
        public void OpensServerRootAndLocalPaneFromMainWindowRow()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                UcFTP ftp = s.Open(0);
                Assert.True(s.Form.Visible);
                Assert.Equal("张三1" + S.GetString(122) + "127.0.0.1" + S.GetString(122) + "备注", s.Form.Text);
                Assert.Equal("/", ftp.CurPath);
                Assert.Equal(new[] { "a.txt", "big.txt", "delete_me.txt", "dir1", "perm.txt", "rename_me.txt", "todel" }, Names(ftp).OrderBy(n => n));
                UcLocal local = Get<UcLocal>(s.Form.booy.Controls[0], "ucLocal");
                Assert.Equal(S.GetString(8246), local.CurPath);
                Assert.True(Pump(() => Names(local).Length > 0));
            }
        }

        [Fact]
        public void GoesIntoFoldersAndBackUp()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                UcFTP ftp = s.Open(0);
                Into(ftp, "dir1", "d1.txt");
                Assert.Equal(new[] { "..", "sub", "d1.txt" }, Names(ftp));
                Into(ftp, "sub", "s.txt");
                // ".." 行与向上按钮调用的 DoUpDir：按 / 取上一级，根目录不再向上
                foreach (string up in new[] { "/dir1", "/", "/" })
                {
                    UcExplorer.CallUpDirectory(ftp);
                    Assert.True(Pump(() => ftp.CurPath == up && Names(ftp).Contains(up == "/" ? "a.txt" : "d1.txt")));
                }
            }
        }

        [Fact]
        public void FolderGoneFromServerShowsErrorAndPaneIsNotLeftRefreshing()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                UcFTP ftp = s.Open(0);
                Directory.Delete(s.Root("dir1"), true);
                string msg = null;
                using (Answer<MsgWin>(w => { msg = w.Content; w.DialogResult = DialogResult.OK; }))
                {
                    Item(ftp, "dir1").Selected = true;
                    Raise(List(ftp), "OnDoubleClick", EventArgs.Empty);
                    Assert.True(Pump(() => msg != null));
                }
                Assert.StartsWith("目录不存在:/dir1", msg);
                Assert.True(Pump(() => !ftp.c_是否在刷新目录));
            }
        }

        [Fact]
        public void ListsSizeOfFileWithoutExtension()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                File.WriteAllText(s.Root("README"), new string('r', 20));
                UcFTP ftp = s.Open(0);
                Assert.True(Pump(() => Names(ftp).Contains("README")));
                Assert.Equal("20", Item(ftp, "README").SubItems[2].Text);
            }
        }

        [Fact]
        public void RefreshShowsServerChanges()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                UcFTP ftp = s.Open(0);
                File.WriteAllText(s.Root("new.txt"), "n");
                File.Delete(s.Root("a.txt"));
                Menu(ftp, "刷新");
                Assert.True(Pump(() => Names(ftp).Contains("new.txt") && !Names(ftp).Contains("a.txt")));
            }
        }

        [Fact]
        public void SortsBySizeAndFiltersByName()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                UcFTP ftp = s.Open(0);
                string[] bySize = { "perm.txt", "rename_me.txt", "delete_me.txt", "a.txt", "big.txt" };
                Raise(List(ftp), "OnColumnClick", new ColumnClickEventArgs(2));
                Assert.Equal(bySize, Names(ftp).Where(n => n.EndsWith(".txt")));
                Assert.Equal("dir1 todel", string.Join(" ", Names(ftp).Take(2).OrderBy(n => n)));
                Raise(List(ftp), "OnColumnClick", new ColumnClickEventArgs(2));
                Assert.Equal(Enumerable.Reverse(bySize), Names(ftp).Where(n => n.EndsWith(".txt")));
                TextBox filter = (TextBox)ftp.Controls.Find("pathBox", true)[0];
                filter.Text = "big";
                Assert.Equal(new[] { "big.txt" }, Names(ftp));
                filter.Text = "";
                Assert.Equal(7, Names(ftp).Length);
            }
        }

        [Fact]
        public void RenamesRemoteFileAndRefusesAnExistingName()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                UcFTP ftp = s.Open(0);
                UcExplorer.CallRename(ftp, (DirFileInfo)Item(ftp, "rename_me.txt").Tag, "renamed.txt");
                Assert.True(Pump(() => Names(ftp).Contains("renamed.txt") && !Names(ftp).Contains("rename_me.txt")));
                Assert.Equal("rr", File.ReadAllText(s.Root("renamed.txt")));
                string msg = null;
                using (Answer<MsgWin>(w => { msg = w.Content; w.DialogResult = DialogResult.OK; }))
                    UcExplorer.CallRename(ftp, (DirFileInfo)Item(ftp, "a.txt").Tag, "big.txt");
                Assert.EndsWith("big.txt 已存在", msg);
                Assert.Equal("hello\n", File.ReadAllText(s.Root("a.txt")));
            }
        }

        [Fact]
        public void MakesFolderAndEmptyTextFileInTheCurrentRemoteFolder()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                UcFTP ftp = s.Open(0);
                Into(ftp, "dir1", "d1.txt");
                Menu(ftp, "新建文件夹");
                TextBox name = Get<TextBox>(ftp, "NameBox", typeof(UcExplorer));
                name.Text = "nf";
                Raise(name, "OnKeyUp", new KeyEventArgs(Keys.Return));
                Assert.True(Pump(() => Names(ftp).Contains("nf")));
                Assert.True(Directory.Exists(Path.Combine(s.Root("dir1"), "nf")));
                Assert.False(Directory.Exists(s.Root("nf")));
                // 新建文本文档：空文件
                Menu(ftp, "新建文本文档");
                name.Text = "nt";
                Raise(name, "OnKeyUp", new KeyEventArgs(Keys.Return));
                Assert.True(Pump(() => Names(ftp).Contains("nt.txt")));
                Assert.Equal(0, new FileInfo(Path.Combine(s.Root("dir1"), "nt.txt")).Length);
            }
        }

        [Fact]
        public void DeletesFileAndFolderWithContents()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                UcFTP ftp = s.Open(0);
                Item(ftp, "delete_me.txt").Selected = Item(ftp, "todel").Selected = true;
                string ask = null;
                using (Answer<MsgWin>(w => { ask = w.Content; w.DialogResult = DialogResult.Yes; }))
                    Menu(ftp, "删除");
                Assert.Contains("/todel", ask);
                Assert.True(Pump(() => !Names(ftp).Contains("todel") && !Names(ftp).Contains("delete_me.txt")));
                Assert.False(Directory.Exists(s.Root("todel")));
                Assert.False(File.Exists(s.Root("delete_me.txt")));
            }
        }

        [Fact]
        public void QueuedDeleteRemovesEmptyFile()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                UcFTP ftp = s.Open(0);
                File.WriteAllText(s.Root("empty.txt"), "");
                ftp.ucPregress.AddItem(enumUpDownDel.Del, "/empty.txt", 0, "等待");
                System.Threading.Thread worker = new System.Threading.Thread(ftp.c_删除) { IsBackground = true };
                worker.Start();
                bool gone = Pump(() => !File.Exists(s.Root("empty.txt")));
                ftp.c_删除执行 = true;
                Assert.True(worker.Join(5000));
                Assert.True(gone);
            }
        }

        [Fact]
        public void ShowsPropertiesAndChangesPermissions()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                UcFTP ftp = s.Open(0);
                Item(ftp, "perm.txt").Selected = true;
                string name = null, value = null;
                using (Answer<Form_Perpety>(f =>
                {
                    name = f.Controls.Find("textBox1", true)[0].Text;
                    // 去掉“其他用户 写入”：权限值由各行的勾选算出（其余仍为全部勾选）
                    Get<CheckBox>(f, "checkBox其他写入").Checked = false;
                    f.UpdateOtherDigit();
                    value = f.Controls.Find("textBox2", true)[0].Text;
                    ((Button)f.Controls.Find("button修改", true)[0]).PerformClick();
                }))
                    Menu(ftp, "属性");
                Assert.Equal("perm.txt", name);
                Assert.Equal("775", value);
                using (FtpClient c = new FtpClient("127.0.0.1", s.Servers[0].Port, s.Servers[0].User, FtpServer.Password))
                    Assert.Equal(775, c.GetListing("/", FtpListOption.ForceList).Single(i => i.Name == "perm.txt").Chmod);
            }
        }

        [Fact]
        public void PermissionChangeThatFailsIsShownAndDialogStays()
        {
            using (Session s = new Session(FtpServer.Password))
            using (MessageBoxes boxes = new MessageBoxes())
            {
                UcFTP ftp = s.Open(0);
                Item(ftp, "perm.txt").Selected = true;
                // 服务器上的文件已不在：修改失败时弹出提示，属性窗口还开着（由这里关掉）
                bool stayed = false;
                using (System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 200 })
                using (Answer<Form_Perpety>(f =>
                {
                    File.Delete(s.Root("perm.txt"));
                    ((Button)f.Controls.Find("button修改", true)[0]).PerformClick();
                    close.Tick += (o, e) => { if (boxes.Count == 1 && close.Enabled) { close.Stop(); stayed = f.Visible; f.Close(); } };
                    close.Start();
                }))
                    Menu(ftp, "属性");
                Assert.True(stayed);
            }
        }

        [Fact]
        public void PermissionChangeGoesOnWhenDialogIsClosedFirst()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                UcFTP ftp = s.Open(0);
                Item(ftp, "perm.txt").Selected = true;
                // 修改线程结束时窗口已关闭：后台线程上不能有未处理的异常（那会结束程序）
                List<object> errors = new List<object>();
                UnhandledExceptionEventHandler unhandled = (o, e) => errors.Add(e.ExceptionObject);
                AppDomain.CurrentDomain.UnhandledException += unhandled;
                try
                {
                    using (Answer<Form_Perpety>(f =>
                    {
                        Get<CheckBox>(f, "checkBox其他写入").Checked = false;
                        f.UpdateOtherDigit();
                        ((Button)f.Controls.Find("button修改", true)[0]).PerformClick();
                        f.Close();
                    }))
                        Menu(ftp, "属性");
                    using (FtpClient c = new FtpClient("127.0.0.1", s.Servers[0].Port, s.Servers[0].User, FtpServer.Password))
                        Assert.True(Pump(() => c.GetListing("/", FtpListOption.ForceList).Single(i => i.Name == "perm.txt").Chmod == 775));
                    Pump(() => false, 1);
                }
                finally
                {
                    AppDomain.CurrentDomain.UnhandledException -= unhandled;
                }
                Assert.Empty(errors);
            }
        }

        [Fact]
        public void SiteSettingsChangeModeReconnectAndAreSaved()
        {
            using (Session s = new Session(FtpServer.Password))
            {
                UcFTP ftp = s.Open(0);
                File.WriteAllText(s.Root("after.txt"), "");
                using (Answer<Setting1>(f =>
                {
                    ComboBox mode = (ComboBox)f.Controls.Find("galnevan_comboBox2", true)[0];
                    mode.SelectedIndex = mode.Items.IndexOf(S.GetString(12902));
                    Raise(f.Controls.Find("textbutton2", true)[0].Controls.OfType<PictureBox>().First(), "OnClick", EventArgs.Empty);
                }))
                    ftp.Setting();
                Assert.Equal(FtpDataConnectionType.PORT, ftp._ftpClient.DataConnectionType);
                Assert.Equal(S.GetString(12902), FtpSettingsManager.FtpSiteEntries[ftp.key][1]);
                Assert.Contains(ftp.key + "," + S.GetString(12824) + "," + S.GetString(12902), new ClsData().GetFtpSetting());
                Assert.True(Pump(() => ftp.ConnectedState && Names(ftp).Contains("after.txt")));
            }
        }

        [Fact]
        public void TransferSettingsSavedToFileLoadBack()
        {
            string file = Path.Combine(TestData.NewFolder("settings"), "ftp.txt");
            new FtpSettings { connect_RetrySeconds = 3, connect_Encode = "UTF-8", Speed_Up = 100 }.Save(file);
            FtpSettings loaded = new FtpSettings();
            loaded.Load(file);
            Assert.Equal(new object[] { 3, "UTF-8", 100 }, new object[] { loaded.connect_RetrySeconds, loaded.connect_Encode, loaded.Speed_Up });
        }

        [Fact]
        public void OpensSecondServerSwitchesAndClosesOne()
        {
            using (Session s = new Session(FtpServer.Password, FtpServer.Password))
            {
                UcFTP a = s.Open(0), b = s.Open(1);
                FtpExplorer[] e = s.Form.booy.Controls.Cast<FtpExplorer>().ToArray();
                Assert.Equal(2, s.Form._c_Controllist1.panel1.Controls.Count);
                Assert.True(s.Form.Leftbooy.Visible && e[1].Visible && !e[0].Visible);
                s.Form._c_Controllist1.choicea(e[0].Name, e[0].text);
                Assert.True(e[0].Visible && !e[1].Visible && s.Form.Text == e[0].text);
                s.Form._c_Controllist1.aclosea(e[0].Name);
                Assert.Equal(new[] { e[1] }, s.Form.booy.Controls.Cast<FtpExplorer>());
                Assert.Single(s.Form._c_Controllist1.panel1.Controls);
                Assert.True(e[0].IsDisposed && !a._ftpClient.IsConnected);
                Assert.True(e[1].Visible && b._ftpClient.IsConnected && s.Form.Text == e[1].text);
            }
        }

        [Fact]
        public void ServerListWithoutHandlers_HoverAndClickAnItem()
        {
            using (solvonix._c_Controllist list = new solvonix._c_Controllist { Totalint = 22 })
            {
                list.Add("张三 127.0.0.1 测试一", "id1");
                solvonix._c_Formlabel item = (solvonix._c_Formlabel)list.panel1.Controls[0];
                Raise(item.label1, "OnMouseEnter", EventArgs.Empty);
                Raise(item.label1, "OnClick", EventArgs.Empty);
                Assert.True(item.ucBtn1.Visible);
            }
        }

        [Fact]
        public void WrongPasswordShowsErrorAndWindowStays()
        {
            using (Session s = new Session("wrong"))
            {
                List<string> msg = new List<string>();
                using (Answer<MsgWin>(w => { msg.Add(w.Content); w.DialogResult = DialogResult.OK; }))
                {
                    UcFTP ftp = s.Open(0, false);
                    Assert.StartsWith("连接失败：", Assert.Single(msg));
                    Assert.False(ftp.ConnectedState);
                    Assert.True(s.Form.Visible);
                    Assert.Empty(Names(ftp));
                }
            }
        }
    }
}
