using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using FtpConfigSync;
using NPOI.SS.UserModel;
using SELDABEX;
using Xunit;
using static zenmeVan.Tests.Ui;
using zenmeVan.ftp;
using zenmeVan.index;
using zenmeVan.seldabex;
using zenmeVan.solvonix;
using S = ResourceStrings.StringLookup;
using Timer = System.Windows.Forms.Timer;

namespace zenmeVan.Tests
{
    // 其余的窗口：锁屏和注册横幅、导出、备份、FTP推送任务
    [Collection("程序")]
    public class OtherScreensTests : UiTest
    {
        private const string Header = "分组,负责人,备注,IP,端口,用户名,密码,到期时间,其它";
        private const string Servers = "g1,张三,测试一,127.0.0.1,2136,user,pass,2030-01-01,x\r\ng2,李四,测试二,10.0.0.2,21,bob,pw2,,y\r\n";

        // 程序弹出的消息框：数着并关掉
        private readonly MessageBoxes boxes = new MessageBoxes();
        // 模态窗口里操作时出的错，窗口关闭后再抛出
        private Exception failure;

        public OtherScreensTests()
        {
            // 别的测试关 Form1 时 Form1_Closed 调 Application.Exit：留下的退出消息会让模态窗口立刻返回，先处理掉
            Application.DoEvents();
            TestData.ResetDataFile();
            FtpSettingsManager.LockScreenPassword = null;
        }

        public override void Dispose()
        {
            boxes.Dispose();
            FtpSettingsManager.LockScreenPassword = null;
            base.Dispose();
        }

        // 模态窗口出现后由计时器操作它（drive 负责关闭它）
        private void WhenShown(Func<Form, bool> which, Action<Form> drive)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));
                if (form == null) return;
                timer.Dispose();
                try { drive(form); }
                catch (Exception ex) { failure = ex; form.Close(); }
            };
            timer.Start();
        }

        private void Check()
        {
            if (failure != null) throw new Exception("模态窗口里", failure);
        }

        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        [Fact]
        public void Minimise_ShowsLockWindow_UnlockWithItsPasswordRestoresMainWindow()
        {
            // 最小化要有窗口管理器：Processes 启动的 openbox
            using (Form1 form = new Form1())
            {
                bool shown = false;
                form.Shown += (o, e) => shown = true;
                form.Show();
                Assert.True(Pump(() => shown, 10));
                // 注册横幅：无人登录，显示未注册
                UcRegState1 banner = form.Controls.OfType<UcRegState1>().Single();
                Assert.True(banner.Visible);
                Assert.Equal("用户名：未注册", Find<Label>(banner, "label3").Text);
                // 两行的底色是横幅面板的颜色
                Assert.Equal(Find<Panel>(banner, "panel1").BackColor.ToArgb(), Find<Label>(banner, "label3").BackColor.ToArgb());

                // 最小化一次（窗口管理器还没起来时请求会落空：3 秒后再请求）
                FtpSettingsManager.LockScreenPassword = "pw";
                c_锁屏 lockWindow = null;
                Func<bool> locked = () => (lockWindow = Application.OpenForms.OfType<c_锁屏>().FirstOrDefault(f => f.Visible)) != null;
                for (int i = 0; i < 5 && !locked(); i++)
                {
                    form.WindowState = FormWindowState.Minimized;
                    Pump(locked, 3);
                }
                Assert.True(locked());
                Assert.False(form.Visible);
                TextBox password = Find<TextBox>(lockWindow, "passwordBox");
                Assert.True(password.Visible);

                // 密码错：提示，仍然锁着
                password.Text = "wrong";
                ((Button)lockWindow.AcceptButton).PerformClick();
                Assert.Equal(1, boxes.Count);
                Assert.True(lockWindow.Visible);
                Assert.False(form.Visible);
                Pump(() => false, 1);
                Assert.Equal(FormWindowState.Minimized, form.WindowState);

                // 密码对：锁屏窗口隐藏，锁屏刷新线程把主窗口恢复为正常
                password.Text = "pw";
                ((Button)lockWindow.AcceptButton).PerformClick();
                Assert.False(lockWindow.Visible);
                Assert.True(Pump(() => form.WindowState == FormWindowState.Normal, 10));
                // Mono：重新显示还是最小化的窗体时它请窗口管理器再最小化，Resize 又锁上一次；再解锁就回来了
                Pump(() => false, 1);
                if (lockWindow.Visible)
                {
                    password.Text = "pw";
                    ((Button)lockWindow.AcceptButton).PerformClick();
                }
                Assert.True(Pump(() => form.Visible && !lockWindow.Visible, 10));
                Pump(() => false, 1);
                Assert.True(form.Visible);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
            }
        }

        [Fact]
        public void Export_SavesTextEncryptedTextXlsxAndXls_EncryptedTextImportsBack()
        {
            string dir = TestData.NewFolder("export");
            using (Form1 form = new Form1())
            using (c_export export = new c_export { HeaderList = Header, SourceText = Servers })
            {
                form.Show();
                export.Show();
                // 保存文本：原样，GB2312
                Assert.True(export.WriteTextFile(dir + "/plain.txt"));
                Assert.Equal(Servers, File.ReadAllText(dir + "/plain.txt", Encoding.GetEncoding("gb2312")));

                // 加密保存（按钮 加密保存 设 jiami）：文件里没有明文，主窗口的导入读回两个服务器
                typeof(c_export).GetField("jiami", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(export, true);
                Assert.True(export.WriteTextFile(dir + "/enc.txt"));
                Assert.DoesNotContain("127.0.0.1", File.ReadAllText(dir + "/enc.txt"));
                form.LoadCsvFile(dir + "/enc.txt");
                Assert.Equal(0, boxes.Count);
                Assert.Equal(new[] { "127.0.0.1:2136:user", "10.0.0.2:21:bob" }, FtpSettingsManager.FtpHostEntries.Keys);
                Assert.Equal(Servers.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries), FtpSettingsManager.FtpHostEntries.Values.Select(v => string.Join(",", v)));

                // xlsx / xls：NPOI 打开，第一行表头，其后每行一个服务器
                foreach (string ext in new[] { ".xlsx", ".xls" })
                {
                    Assert.True(export.exportExcel(dir + "/hosts" + ext, ext));
                    using (FileStream fs = File.OpenRead(dir + "/hosts" + ext))
                    {
                        IWorkbook book = WorkbookFactory.Create(fs);
                        Assert.Equal(ext == ".xls" ? "HSSFWorkbook" : "XSSFWorkbook", book.GetType().Name);
                        ISheet sheet = book.GetSheetAt(0);
                        string[] rows = Enumerable.Range(0, sheet.LastRowNum + 1)
                            .Select(r => string.Join(",", sheet.GetRow(r).Cells.Select(c => c.StringCellValue))).ToArray();
                        Assert.Equal(new[] { Header }.Concat(Servers.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)), rows);
                    }
                }

                // xlsx 的保存框里选了 CSV：表头一行，其后每行一个服务器的文本
                Assert.True(export.exportExcel(dir + "/hosts.csv", ".xlsx"));
                Assert.Equal(Header + "\r\n" + Servers, File.ReadAllText(dir + "/hosts.csv", Encoding.GetEncoding("gb2312")));
            }
        }

        [Fact]
        public void Export_DoubleClickOnTitleBarMaximises()
        {
            using (c_export export = new c_export { HeaderList = Header, SourceText = Servers })
            {
                export.Show();
                // 双击标题栏：第二次按下（Clicks 2），随后的 DoubleClick
                Panel title = Get<Panel>(export, "titleBarPanel", typeof(FWinc));
                Raise(title, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0));
                Raise(title, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(Screen.PrimaryScreen.WorkingArea.Width, export.Width);
            }
        }

        [Fact]
        public void Backups_ListedNewestFirst_OneOpensWithItsServers_ALockedOneOnlyWithItsPassword()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                // 较早的备份：一个服务器，带锁屏密码 pw；之后的备份：两个服务器
                AppGlobals.DB.SaveFtpHost("g0,王五,旧的,192.168.0.9,21,old,pw0,,\r\n");
                AppGlobals.DB.SaveNode("ftpInfo", "d\0pw");
                FtpSettingsManager.BackupData();
                string first = Directory.GetFiles(TestData.DataFolder, "*.zip").Single();
                int older = int.Parse(Path.GetFileNameWithoutExtension(first)) - 3600;
                File.Move(first, Path.Combine(TestData.DataFolder, older + ".zip"));
                AppGlobals.DB.SaveNode("ftpInfo", "");
                AppGlobals.DB.SaveFtpHost(Servers);
                FtpSettingsManager.BackupData();
                string newer = Path.GetFileNameWithoutExtension(Directory.GetFiles(TestData.DataFolder, "*.zip").Single(f => !f.EndsWith(older + ".zip")));
                File.WriteAllText(Path.Combine(TestData.DataFolder, "说明.txt"), "不是备份");

                using (c_恢复数据 backups = new c_恢复数据())
                {
                    backups.Show();
                    DataGridView grid = Find<DataGridView>(backups, S.GetString(14314));
                    string[] dates = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["文件大小"].Value).ToArray();
                    Assert.Equal(new[] { DateTimeUtil.TimeStampToDateTimea(newer).ToString(), DateTimeUtil.TimeStampToDateTimea(older.ToString()).ToString() }, dates);
                    MethodInfo cellClick = typeof(c_恢复数据).GetMethod("dataGridView_CellClick", BindingFlags.NonPublic | BindingFlags.Instance);

                    // 点新的一份的按钮：显示它的服务器
                    string content = null;
                    WhenShown(f => f is c_显示数据, f => { content = Find<TextBox>(f, "contentBox").Text; f.Close(); });
                    cellClick.Invoke(backups, new object[] { grid, new DataGridViewCellEventArgs(1, 0) });
                    Check();
                    Assert.Equal(Servers, content);

                    // 带锁屏密码的一份：不输密码关掉，不显示；输对密码才显示
                    content = null;
                    WhenShown(f => f is c_恢复数据锁屏密码, f => f.Close());
                    cellClick.Invoke(backups, new object[] { grid, new DataGridViewCellEventArgs(1, 1) });
                    Check();
                    Assert.Null(content);
                    WhenShown(f => f is c_恢复数据锁屏密码, f =>
                    {
                        Find<TextBox>(f, "passwordBox").Text = "pw";
                        Find<Button>(f, "okButton").PerformClick();
                        WhenShown(v => v is c_显示数据, v => { content = Find<TextBox>(v, "contentBox").Text; v.Close(); });
                    });
                    cellClick.Invoke(backups, new object[] { grid, new DataGridViewCellEventArgs(1, 1) });
                    Check();
                    Assert.Equal("g0,王五,旧的,192.168.0.9,21,old,pw0,,\r\n", content);
                }
            }
        }

        // 打开推送任务窗口（它自己的静态 Show，模态），drive 操作后关闭
        private void ShowTaskManage(Action<Form> drive)
        {
            WhenShown(f => f is Form_TaskManage, f => { drive(f); f.Close(); });
            Form_TaskManage.Show();
            Check();
        }

        // 任务表格的行：任务名|状态|备注
        private static string[] TaskRows(Form f) =>
            Find<DataGridView>(f, "taskGrid").Rows.Cast<DataGridViewRow>().Select(r => (clsTask)r.DataBoundItem).Select(t => t.Name + "|" + t.State + "|" + t.Memo).ToArray();

        [Fact]
        public void PushTasks_AddEditDelete_ComeBackAfterRestart()
        {
            string up = S.GetString(9676), down = S.GetString(9732);
            string[] before = null;
            ShowTaskManage(f =>
            {
                DataGridView grid = Find<DataGridView>(f, "taskGrid");
                Button save = Find<Button>(f, "btnSave"), add = Find<Button>(f, "btnAdd");
                foreach (string name in new[] { "推送一", "推送二", "推送三" })
                {
                    add.PerformClick();
                    Find<TextBox>(f, "nameTextBox").Text = name;
                    Find<TextBox>(f, "remarkTextBox").Text = "备注" + name;
                    Find<RadioButton>(f, name == "推送二" ? "radioDownload" : "radioUpload").Checked = true;
                    save.PerformClick();
                }
                // 点第二行：编辑区显示它；改备注保存
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(1, 1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                Assert.Equal("推送二", Find<TextBox>(f, "nameTextBox").Text);
                Assert.True(Find<RadioButton>(f, "radioDownload").Checked);
                Find<TextBox>(f, "remarkTextBox").Text = "改过";
                save.PerformClick();
                // 删除第三行（删除按钮，确认框选“是”）
                grid.ClearSelection();
                grid.Rows[2].Selected = true;
                WhenShown(m => m is MsgWin, m => m.DialogResult = DialogResult.Yes);
                Find<Button>(f, "btnDelete").PerformClick();
                before = TaskRows(f);
            });
            Assert.Equal(new[] { "推送一|" + up + "|备注推送一", "推送二|" + down + "|改过" }, before);

            // 重启：新的 ClsData 读数据文件，再打开窗口
            AppGlobals.DB = new ClsData();
            string[] after = null;
            ShowTaskManage(f => after = TaskRows(f));
            Assert.Equal(before, after);
        }

        // 编辑区里没有的：远程 FTP、计数、时间；文件表（序号|类型|本地|远程）
        private static string TaskRecord(clsTask t) => string.Join("|", t.Host, t.User, t.Pwd, t.SuccessCount, t.LoseCount, t.creatTime, t.endTime);

        private static DataTable FileTable(Form f) => Get<DataTable>(f, "taskTable");

        [Fact]
        public void PushTasks_ServerCountsTimesAndFileList_ComeBackAfterRestart()
        {
            string[] files = { "1|" + S.GetString(9676) + "|/home/u/站点|/www", "2|" + S.GetString(9732) + "|/home/u/日志|/www/logs" };
            string before = null, after = null;
            string[] afterFiles = null;
            ShowTaskManage(f =>
            {
                Find<TextBox>(f, "nameTextBox").Text = "推送";
                foreach (string row in files)
                    FileTable(f).Rows.Add(row.Split('|'));
                Find<Button>(f, "btnSave").PerformClick();
                clsTask task = (clsTask)Find<DataGridView>(f, "taskGrid").Rows[0].DataBoundItem;
                task.Host = "127.0.0.1:2121";
                task.User = "user";
                task.Pwd = "pass";
                task.SuccessCount = 3;
                task.LoseCount = 1;
                task.endTime = new DateTime(2025, 10, 21, 8, 30, 0);
                Find<Button>(f, "btnSave").PerformClick();
                before = TaskRecord(task);
            });

            // 重启后点这一行：任务和它的文件表都回来
            AppGlobals.DB = new ClsData();
            ShowTaskManage(f =>
            {
                DataGridView grid = Find<DataGridView>(f, "taskGrid");
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(1, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                after = TaskRecord((clsTask)grid.Rows[0].DataBoundItem);
                afterFiles = FileTable(f).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
            });
            Assert.Equal(before, after);
            Assert.Equal(files, afterFiles);
        }
    }
}
