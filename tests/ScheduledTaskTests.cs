using System;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using FtpConfigSync;
using SELDABEX;
using TaskScheduling;
using Xunit;
using static zenmeVan.Tests.Ui;
using zenmeVan.Planning_tasks;
using zenmeVan.solvonix;
using S = ResourceStrings.StringLookup;

namespace zenmeVan.Tests
{
    // 计划任务：任务列表 task_index、编辑窗口 task_ftp、执行 TaskRunner（pyftpdlib 在 127.0.0.1）
    [Collection("程序")]
    public class ScheduledTaskTests : UiTest
    {
        // 用户点 _c_textbutton 点到的是它的图片框
        private static void Click(_c_textbutton b) => typeof(_c_textbutton).GetMethod("pictureBox1_Click", Any).Invoke(b, new object[] { b, EventArgs.Empty });

        // 模态窗口出现时在界面线程上处理它（计时器在模态循环里也走）
        private static void WhenOpen<T>(Action<T> act, string typeName = null) where T : Form
        {
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (typeName == null || x.GetType().Name == typeName));
                if (f == null) return;
                t.Dispose();
                act(f);
            };
            t.Start();
        }

        // 数据文件里已保存的任务（每行一个 JSON，如同 SaveFtpSettings 所写）
        private static void Reset(params c_计划任务[] tasks)
        {
            TestData.ResetDataFile();
            AppGlobals.DB.SaveFileTask(string.Concat(tasks.Select(t => new JavaScriptSerializer().Serialize(t) + S.GetString(846))));
        }

        // 今天起每天执行、现在这一分钟到时间的任务
        private static c_计划任务 Task(string server, bool up, string local, string remote, string user = "user") => new c_计划任务
        {
            c_ip端口 = server, c_用户名 = user, c_密码 = FtpServer.Password, c_备注 = "任务",
            c_上传下载 = S.GetString(up ? 13924 : 13912), c_本地路径 = local, c_远程路径 = remote, c_传输处理 = S.GetString(17074),
            c_天周 = "1", c_天 = S.GetString(0), c_执行小时 = DateTime.Now.Hour + "/", c_执行分钟 = DateTime.Now.Minute.ToString(),
            c_起始时间 = DateTime.Now.ToString("yyyy-MM-dd"), c_是否启动 = true
        };

        private static c_计划任务 Only => FtpSettingsManager.ScheduledTasks.Values.Single();

        // 到时间后立即执行（分钟取执行前一刻的时间）
        private static void RunNow(c_计划任务 task)
        {
            task.c_执行小时 = DateTime.Now.Hour + "/";
            task.c_执行分钟 = DateTime.Now.Minute.ToString();
            new TaskRunner().Run(task);
        }

        private static DataGridView Grid(task_index list) => Get<DataGridView>(list, "dataGridViewTasks");

        // 列表的行：备注|启用|服务器|用户名|最后执行时间|结果
        private static string[] Rows(task_index list) =>
            Grid(list).Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", Enumerable.Range(1, 6).Select(i => r.Cells[i].Value))).ToArray();

        private static task_index OpenList()
        {
            task_index list = new task_index();
            list.Show();
            return list;
        }

        // 操作列的第 n 个区（0 停用 1 启用 2 删除 3 编辑）：鼠标移到区中间再单击
        private static void ClickZone(task_index list, int row, int n)
        {
            DataGridView g = Grid(list);
            int w = g.Columns[7].Width;
            Raise(g, "OnCellMouseMove", new DataGridViewCellMouseEventArgs(7, row, (2 * n + 1) * w / 8, 8, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0)));
            Raise(g, "OnCellClick", new DataGridViewCellEventArgs(7, row));
        }

        [Fact]
        public void AddThroughEditor_SavesTask_ListFromMainWindowShowsItAfterRestart_AddButtonRefused()
        {
            Reset();
            string local = TestData.NewFolder("local");
            using (Start())
            {
                task_ftp editor = new task_ftp();
                editor.Show();
                Get<_c_textBox>(editor, "txtServer").text = "127.0.0.1:2121";
                Get<_c_textBox>(editor, "txtHostUser").text = "user";
                Get<_c_textBox>(editor, "txtHostPassword").text = "pass";
                Get<_c_textBox>(editor, "c_textBox1").text = local;
                Get<_c_textBox>(editor, "c_textBox2").text = "/up";
                Get<_c_textBox>(editor, "c_textBox3").text = "备份";
                Get<Panel>(editor, "panelCheckList").Controls.OfType<CheckBox>().First(c => c.Text == "3").Checked = true;
                Get<ComboBox>(editor, "comboBox1").SelectedItem = "30";
                Get<TextBox>(editor, "textBox1").Text = ".tmp";
                Click(Get<_c_textbutton>(editor, "c_textbutton7"));
                Assert.True(editor.IsDisposed);
            }

            using (Form1 form = Start())
            {
                c_计划任务 t = FtpSettingsManager.ScheduledTasks["127.0.0.1:2121user"];
                Assert.Equal(new[] { "pass", local, "/up", S.GetString(13924), "3/", "30", ".tmp", "2", "0/1/2/3/4/5/6/", DateTime.Now.ToString("yyyy-MM-dd") },
                    new[] { t.c_密码, t.c_本地路径, t.c_远程路径, t.c_上传下载, t.c_执行小时, t.c_执行分钟, t.c_屏蔽文件, t.c_天周, t.c_周, t.c_起始时间 });

                // 主窗口的“计划任务”按钮打开列表；列表的“添加任务”过不了许可检查，只显示提示
                string[] rows = null;
                string licence = null;
                WhenOpen<task_index>(list =>
                {
                    rows = Rows(list);
                    WhenOpen<MsgWin>(m => { licence = m.Content; m.Close(); });
                    Click(Get<_c_textbutton>(list, "btnAdd"));
                    list.Close();
                });
                ((Button)form.Controls.Find("editTaskButton", true)[0]).PerformClick();
                Assert.Equal(new[] { "备份|True|127.0.0.1:2121|user||" }, rows);
                Assert.Equal(S.GetString(26294), licence);
                Assert.Single(FtpSettingsManager.ScheduledTasks);
            }
        }

        [Fact]
        public void DoubleClick_EditsTheTask_RowAndDataFileFollow()
        {
            Reset(Task("127.0.0.1:2121", true, "/l", "/r"));
            using (Start())
            using (task_index list = OpenList())
            {
                string shown = null;
                WhenOpen<task_ftp>(ed =>
                {
                    shown = Get<_c_textBox>(ed, "c_textBox1").text;
                    Get<_c_textBox>(ed, "txtServer").text = "127.0.0.1:2122";
                    Get<_c_textBox>(ed, "c_textBox3").text = "改过";
                    Get<RadioButton>(ed, "radioButton2").Checked = true;
                    Click(Get<_c_textbutton>(ed, "c_textbutton7"));
                });
                Raise(Grid(list), "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 0));
                Assert.Equal("/l", shown);
                Assert.Equal(new[] { "改过|True|127.0.0.1:2122|user||" }, Rows(list));
            }
            using (Start())
            {
                Assert.Equal("127.0.0.1:2122user", FtpSettingsManager.ScheduledTasks.Keys.Single());
                Assert.Equal(S.GetString(13912), Only.c_上传下载);
                Assert.Equal("改过", Only.c_备注);
            }
        }

        [Fact]
        public void ActionZones_DisableThenEnable()
        {
            Reset(Task("127.0.0.1:2121", true, "/l", "/r"));
            using (Start())
            using (task_index list = OpenList())
            {
                ClickZone(list, 0, 0);
                Assert.False(Only.c_是否启动);
                Assert.Equal(false, Grid(list).Rows[0].Cells[2].Value);
                ClickZone(list, 0, 1);
                Assert.True(Only.c_是否启动);
                Assert.Equal(true, Grid(list).Rows[0].Cells[2].Value);
            }
        }

        [Fact]
        public void ActionZone_DeleteAsksFirst_NoKeeps_YesRemoves()
        {
            Reset(Task("127.0.0.1:2121", true, "/l", "/r"), Task("127.0.0.1:2122", false, "/l", "/r"));
            using (Start())
            using (task_index list = OpenList())
            {
                string asked = null;
                WhenOpen<Form>(f => { asked = f.Text; f.DialogResult = DialogResult.No; }, "MessageBoxForm");
                ClickZone(list, 1, 2);
                Assert.Contains("127.0.0.1:2122", asked);
                Assert.Equal(2, Rows(list).Length);

                WhenOpen<Form>(f => f.DialogResult = DialogResult.Yes, "MessageBoxForm");
                ClickZone(list, 1, 2);
                Assert.Equal(new[] { "任务|True|127.0.0.1:2121|user||" }, Rows(list));
                Assert.Equal("127.0.0.1:2121user", FtpSettingsManager.ScheduledTasks.Keys.Single());
            }
        }

        [Fact]
        public void DueUpload_SendsTheFolderWithoutBlockedSuffix_RecordsSuccess()
        {
            FtpServer server = new FtpServer();
            string local = TestData.NewFolder("up");
            Directory.CreateDirectory(Path.Combine(local, "sub"));
            File.WriteAllText(Path.Combine(local, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(local, "sub", "b.txt"), "beta");
            File.WriteAllText(Path.Combine(local, "c.tmp"), "temp");
            c_计划任务 task = Task("127.0.0.1:" + server.Port, true, local, "/backup", server.User);
            task.c_屏蔽文件 = ".tmp";
            Reset(task);
            using (Start())
            {
                RunNow(Only);
                Assert.Equal(S.GetString(10716), Only.c_最后一次是否成功);
                Assert.Equal(S.GetString(14040), Only.c_执行记录.Values.Single());
            }
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(server.Root, "backup", "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(server.Root, "backup", "sub", "b.txt")));
            Assert.False(File.Exists(Path.Combine(server.Root, "backup", "c.tmp")));
            Assert.True(File.Exists(Path.Combine(local, "a.txt")));
            using (Start()) Assert.Equal(S.GetString(10716), Only.c_最后一次是否成功);
        }

        [Fact]
        public void DueDownload_FetchesTheRemoteFolder_RecordsSuccess()
        {
            FtpServer server = new FtpServer();
            Directory.CreateDirectory(Path.Combine(server.Root, "site", "img"));
            File.WriteAllText(Path.Combine(server.Root, "site", "index.html"), "<html/>");
            File.WriteAllText(Path.Combine(server.Root, "site", "img", "logo.png"), "png");
            string local = TestData.NewFolder("down");
            Reset(Task("127.0.0.1:" + server.Port, false, local, "/site", server.User));
            using (Start())
            {
                RunNow(Only);
                Assert.Equal(S.GetString(10716), Only.c_最后一次是否成功);
            }
            Assert.Equal("<html/>", File.ReadAllText(Path.Combine(local, "index.html")));
            Assert.Equal("png", File.ReadAllText(Path.Combine(local, "img", "logo.png")));
            Assert.True(File.Exists(Path.Combine(server.Root, "site", "index.html")));
        }

        [Fact]
        public void NotDue_DoesNothing_Failures_AreRecorded_AndShownInTheTooltip()
        {
            FtpServer server = new FtpServer();
            string local = TestData.NewFolder("up");
            File.WriteAllText(Path.Combine(local, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(server.Root, "r"), "file");
            Reset(Task("127.0.0.1:" + server.Port, true, local, "/r", server.User));
            using (Start())
            {
                c_计划任务 t = Only;
                DateTime now = DateTime.Now;
                // 不到时间：别的分钟、别的小时、明天起、每隔 2 天（昨天起）、按周不含今天
                t.c_执行分钟 = ((now.Minute + 30) % 60).ToString();
                new TaskRunner().Run(t);
                t.c_执行分钟 = now.Minute.ToString();
                t.c_执行小时 = ((now.Hour + 12) % 24) + "/";
                new TaskRunner().Run(t);
                t.c_执行小时 = now.Hour + "/";
                t.c_起始时间 = now.AddDays(1).ToString("yyyy-MM-dd");
                new TaskRunner().Run(t);
                t.c_起始时间 = now.AddDays(-1).ToString("yyyy-MM-dd");
                t.c_天 = "2";
                new TaskRunner().Run(t);
                t.c_天周 = "2";
                t.c_周 = ((int)now.AddDays(1).DayOfWeek) + "/";
                new TaskRunner().Run(t);
                Assert.Equal("", t.c_最后一次执行时间);
                Assert.Empty(t.c_执行记录);

                // 远程目录的位置是一个文件：连上了，传输失败
                t.c_周 = ((int)now.DayOfWeek) + "/";
                RunNow(t);
                Assert.Equal(S.GetString(20548), t.c_最后一次是否成功);
                // 同一分钟不再执行
                new TaskRunner().Run(t);
                Assert.Single(t.c_执行记录);

                // 密码错：连接失败，记录并显示在行的提示里
                t.c_密码 = "wrong";
                t.c_最后一次执行时间 = "";
                RunNow(t);
                Assert.Equal(S.GetString(21236), t.c_最后一次是否成功);
                Assert.StartsWith(S.GetString(21368), t.c_执行记录[t.c_最后一次执行时间]);
                using (task_index list = OpenList())
                {
                    Raise(Grid(list), "OnCellMouseMove", new DataGridViewCellMouseEventArgs(1, 0, 5, 5, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0)));
                    Assert.Contains(S.GetString(26358) + S.GetString(21368), Grid(list).Rows[0].Cells[1].ToolTipText);
                }
            }
            Assert.Equal("file", File.ReadAllText(Path.Combine(server.Root, "r")));
        }
    }
}
