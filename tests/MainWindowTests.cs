using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FtpConfigSync;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SELDABEX;
using Xunit;
using static zenmeVan.Tests.Ui;
using S = ResourceStrings.StringLookup;

namespace zenmeVan.Tests
{
    // 主窗口：启动读数据文件、导入服务器、刷新、关闭时保存
    [Collection("程序")]
    public class MainWindowTests : UiTest
    {
        // 导入出错时代码的 catch 会弹消息框：每个测试都数着并关掉它
        private readonly MessageBoxes boxes = new MessageBoxes();

        public override void Dispose()
        {
            boxes.Dispose();
            base.Dispose();
        }

        // 两个服务器，账号各项：分组,负责人,备注,IP,端口,用户名,密码,到期时间,其它
        private const string TwoServers = "组1,张三,服务器A,127.0.0.1,2121,user,pass,,\r\n组1,李四,服务器B,192.168.1.20,21,admin,secret,,\r\n";

        // 表格的行：备注|IP|端口|用户名|密码|负责人（按列名取）
        private static string[] Rows(Form1 form)
        {
            DataGridView grid = (DataGridView)form.Controls.Find("dataGrid", true)[0];
            string[] columns = { S.GetString(16552), S.GetString(12736), S.GetString(12752), S.GetString(12772), "密码", S.GetString(16580) };
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", columns.Select(c => r.Cells[c].Value))).ToArray();
        }

        private static string Write(string name, string text)
        {
            string path = Path.Combine(TestData.NewFolder("import"), name);
            File.WriteAllText(path, text);
            return path;
        }

        // 用 NPOI 写表格：第一行是表头，其余每行逗号分隔
        private static string WriteSheet(string name, params string[] lines)
        {
            IWorkbook workbook = name.EndsWith(".xlsx") ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("Sheet1");
            for (int i = 0; i < lines.Length; i++)
            {
                IRow row = sheet.CreateRow(i);
                string[] cells = lines[i].Split(',');
                for (int c = 0; c < cells.Length; c++) row.CreateCell(c).SetCellValue(cells[c]);
            }
            string path = Path.Combine(TestData.NewFolder("import"), name);
            using (FileStream fs = File.Create(path)) workbook.Write(fs);
            return path;
        }

        [Fact]
        public void Start_ShowsTheServersOfTheDataFile()
        {
            TestData.ResetDataFile();
            AppGlobals.DB.SaveFtpHost(TwoServers);
            using (Form1 form = Start())
            {
                Assert.Equal(new[] { "服务器A|127.0.0.1|2121|user|pass|张三", "服务器B|192.168.1.20|21|admin|secret|李四" }, Rows(form));
            }
        }

        [Fact]
        public void DataFile_SavedEncrypted_LoadsBackTheSame_EmptyFileLoadsEmpty()
        {
            TestData.ResetDataFile();
            string site = "127.0.0.1:2121:user,UTF-8,被动模式\r\n";
            string task = "{\"c_ip端口\":\"127.0.0.1:2121\"}\r\n";
            AppGlobals.DB.SaveFtpHost(TwoServers);
            AppGlobals.DB.SaveFtpSetting(site);
            AppGlobals.DB.SaveFileTask(task);
            string raw = File.ReadAllText(TestData.DataFile);
            Assert.DoesNotContain("张三", raw);
            Assert.DoesNotContain("<", raw);

            ClsData loaded = new ClsData();
            Assert.Equal(TwoServers, loaded.GetFtpHost());
            Assert.Equal(site, loaded.GetFtpSetting());
            Assert.Equal(task, loaded.GetFileTask());
            Assert.Equal(raw, File.ReadAllText(TestData.DataFile));

            // 按名改节点、取整个 XML、AES 用给定的向量加解密
            Assert.True(loaded.SetNode("FTP配置", "Setting", "x"));
            Assert.Equal("x", loaded.GetFtpSetting());
            Assert.StartsWith("<Setting><控制台账号>", loaded.Toxml());
            Assert.Equal("张三", ClsSecurity.AESDecrypt(ClsSecurity.AESEncrypt("张三", "key", "0123456789abcdef"), "key", "0123456789abcdef"));

            // 空的数据文件：空表格，没有错误
            File.WriteAllText(TestData.DataFile, "");
            using (Form1 form = Start())
            {
                Assert.Empty(Rows(form));
                Assert.Equal(0, boxes.Count);
            }
        }

        [Fact]
        public void ImportText_AddsEachServerOnce_AndSaves()
        {
            TestData.ResetDataFile();
            string path = Write("servers.txt", "组2,王五,文本1,10.0.0.1,21,u1,p1,,\r\n组2,王五,文本2,10.0.0.2,21,u2,p2,,\r\n组2,赵六,文本3,10.0.0.3,2121,u3,p3,,\r\n组2,王五,文本1,10.0.0.1,21,u1,p1,,\r\n");
            using (Form1 form = Start())
            {
                form.LoadCsvFile(path);
                Assert.Equal(0, boxes.Count);
                Assert.Equal(new[] { "文本1|10.0.0.1|21|u1|p1|王五", "文本2|10.0.0.2|21|u2|p2|王五", "文本3|10.0.0.3|2121|u3|p3|赵六" }, Rows(form));
            }
            Assert.Equal(3, new ClsData().GetFtpHost().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        [Fact]
        public void ImportEncryptedText_DecryptsWithTheExportKey()
        {
            TestData.ResetDataFile();
            string plain = "组3,钱七,加密1,10.0.1.1,21,e1,q1,,\r\n组3,孙八,加密2,10.0.1.2,21,e2,q2,,\r\n组3,钱七,加密1,10.0.1.1,21,e1,q1,,\r\n";
            string path = Write("servers.txt", FtpSettingsManager.EncryptDes(plain, S.GetString(18330), S.GetString(18350)));
            using (Form1 form = Start())
            {
                form.LoadCsvFile(path);
                Assert.Equal(0, boxes.Count);
                Assert.Equal(new[] { "加密1|10.0.1.1|21|e1|q1|钱七", "加密2|10.0.1.2|21|e2|q2|孙八" }, Rows(form));
            }
        }

        [Fact]
        public void ImportSpreadsheets_XlsxAndXls_SkipHeader_TrimCells_AddEachServerOnce()
        {
            TestData.ResetDataFile();
            const string header = "分组,负责人,备注,IP,端口,用户名,密码,到期时间,其它";
            string xlsx = WriteSheet("servers.xlsx", header, "组4,周九, 表格1 ,10.0.2.1,21,x1,y1", "组4,吴十,表格2,10.0.2.2,21,x2,y2,,", "组4,周九,表格1,10.0.2.1,21,x1,y1,,");
            string xls = WriteSheet("servers.xls", header, "组5,周九,旧表格1,10.0.3.1,21,x1,y1,,");
            using (Form1 form = Start())
            {
                form.LoadCsvFile(xlsx);
                form.LoadCsvFile(xls);
                Assert.Equal(0, boxes.Count);
                Assert.Equal(new[] { "表格1|10.0.2.1|21|x1|y1|周九", "表格2|10.0.2.2|21|x2|y2|吴十", "旧表格1|10.0.3.1|21|x1|y1|周九" }, Rows(form));
                Assert.Equal(9, FtpSettingsManager.FtpHostEntries["10.0.2.1:21:x1"].Length);
            }
        }

        [Fact]
        public void ImportWrongFiles_ImportsNothing_ErrorOnlyWhereTheCodeShowsIt()
        {
            TestData.ResetDataFile();
            AppGlobals.DB.SaveFtpHost(TwoServers);
            string empty = Write("empty.txt", "");
            string fewFields = Write("few.txt", "组,人,备注,10.0.0.9,21,u\r\n");
            string noMatch = WriteSheet("nomatch.xlsx", "分组,负责人,备注,IP,端口,用户名,密码", "组,人,备注,本机,21,u,p", "组,人,备注,,21,u,p");
            using (Form1 form = Start())
            {
                form.LoadCsvFile(empty);
                form.LoadCsvFile(fewFields);
                form.LoadCsvFile(noMatch);
                Assert.Equal(0, boxes.Count);
                Assert.Equal(2, Rows(form).Length);

                // 不存在的文件：走代码的 catch（弹出错误），不导入
                form.LoadCsvFile(Path.Combine(TestData.NewFolder("import"), "missing.txt"));
                Assert.Equal(1, boxes.Count);
                Assert.Equal(2, Rows(form).Length);
            }
        }

        [Fact]
        public void RefreshButton_ShowsTheCurrentList()
        {
            TestData.ResetDataFile();
            using (Form1 form = Start())
            {
                FtpSettingsManager.FtpHostEntries["10.0.0.5:21:r"] = new[] { "", "人", "新", "10.0.0.5", "21", "r", "pw", "", "" };
                Assert.Empty(Rows(form));
                ((Button)form.Controls.Find("refreshButton", true)[0]).PerformClick();
                Assert.Equal(new[] { "新|10.0.0.5|21|r|pw|人" }, Rows(form));
            }
        }

        [Fact]
        public void Closing_SavesAndEndsTheProgram_RestartShowsTheSameServers()
        {
            TestData.ResetDataFile();
            string path = Write("servers.txt", TwoServers);
            Form1 form = Start();
            form.LoadCsvFile(path);
            // 只在内存里的改动（如站点设置）由关闭时保存
            FtpSettingsManager.FtpSiteEntries["127.0.0.1:2121:user"] = new[] { "UTF-8" };
            Form other = new Form();
            other.Show();
            form.Close();
            Application.DoEvents(); // 取走 Application.Exit 留下的退出消息，之后的模态窗体才不会立即返回
            Assert.True(form.IsDisposed);
            Assert.True(other.IsDisposed);
            Assert.False(FtpSettingsManager.TaskRunnerEnabled);

            using (Form1 again = Start())
            {
                Assert.Equal(new[] { "服务器A|127.0.0.1|2121|user|pass|张三", "服务器B|192.168.1.20|21|admin|secret|李四" }, Rows(again));
                Assert.Equal(new[] { "UTF-8" }, FtpSettingsManager.FtpSiteEntries["127.0.0.1:2121:user"]);
            }
        }
    }
}
