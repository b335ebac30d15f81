using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SELDABEX;
using Xunit;
using static zenmeVan.Tests.Ui;
using zenmeVan.Fenritia;
using S = ResourceStrings.StringLookup;

namespace zenmeVan.Tests
{
    // 本地文件浏览：FormTest 里的 UcLocal（与 FTP 窗口左侧同一个控件），经由设计器接好的事件操作
    [Collection("程序")]
    public class ExplorerTests : UiTest
    {
        // 三个文件、两个文件夹（dir1 里有 inner.txt）
        private static string MakeFolder()
        {
            string dir = TestData.NewFolder("explorer");
            Directory.CreateDirectory(Path.Combine(dir, "dir1"));
            Directory.CreateDirectory(Path.Combine(dir, "dir2"));
            File.WriteAllText(Path.Combine(dir, "dir1", "inner.txt"), "inner");
            File.WriteAllText(Path.Combine(dir, "a.txt"), "alpha!");
            File.WriteAllText(Path.Combine(dir, "c.log"), new string('g', 300));
            File.WriteAllText(Path.Combine(dir, "b.bin"), new string('b', 5000));
            return dir;
        }

        // 显示 FormTest，取它的 UcLocal，打开 dir
        private static FormTest Open(string dir, out UcLocal uc)
        {
            FormTest form = new FormTest();
            form.Show();
            uc = (UcLocal)form.Controls.Find("ucExplorer2", true)[0];
            if (dir != null) uc.CurPath = dir;
            return form;
        }

        private static T Get<T>(UcExplorer uc, string field) => Ui.Get<T>(uc, field, typeof(UcExplorer));

        private static ListView List(UcExplorer uc) => Get<ListView>(uc, "listView");

        private static string[] Rows(UcExplorer uc) => List(uc).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        private static void Click(UcExplorer uc, int row, MouseButtons button = MouseButtons.Left)
        {
            var r = List(uc).Items[row].Bounds;
            Raise(List(uc), "OnMouseUp", new MouseEventArgs(button, 1, r.X + 5, r.Y + r.Height / 2, 0));
        }

        private static int Row(UcExplorer uc, string text) => Array.IndexOf(Rows(uc), text);

        // 右键单击一项，点右键菜单的重命名
        private static void RenameMenu(UcExplorer uc, string text)
        {
            Select(uc, text);
            Click(uc, Row(uc, text), MouseButtons.Right);
            Get<ToolStripMenuItem>(uc, "renameMenuItem").PerformClick();
            Get<ContextMenuStrip>(uc, "ItemMenu").Close();
        }

        private static void Select(UcExplorer uc, string text)
        {
            foreach (ListViewItem i in List(uc).Items) i.Selected = i.Text == text;
        }

        // 在名称框里输入并回车
        private static void Enter(UcExplorer uc, string text)
        {
            TextBox box = Get<TextBox>(uc, "NameBox");
            box.Text = text;
            Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Enter));
        }

        // 回答程序弹出的 MsgWin（按顺序取答案），记下内容
        private sealed class Dialogs : IDisposable
        {
            public readonly List<string> Seen = new List<string>();
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

            public Dialogs(params DialogResult[] answers)
            {
                var queue = new Queue<DialogResult>(answers);
                timer.Tick += (s, e) =>
                {
                    foreach (MsgWin w in Application.OpenForms.OfType<MsgWin>().Where(w => w.Visible).ToList())
                    {
                        Seen.Add(w.Title + ":" + w.Content);
                        w.DialogResult = queue.Count > 0 ? queue.Dequeue() : DialogResult.OK;
                    }
                };
                timer.Start();
            }

            public void Dispose() => timer.Dispose();
        }

        [Fact]
        public void Browse_ListsFoldersThenFiles_WithUpRowAndCount()
        {
            string dir = MakeFolder();
            using (Open(dir, out UcLocal uc))
            {
                Assert.Equal(new[] { "..", "dir1", "dir2", "a.txt", "b.bin", "c.log" }, Rows(uc));
                ListViewItem beta = List(uc).Items[Row(uc, "b.bin")];
                Assert.Equal(new[] { ".bin", "5,000" }, new[] { beta.SubItems[1].Text, beta.SubItems[2].Text });
                Assert.Equal(dir, Get<ComboBox>(uc, "PathComboBox").Text);
                Assert.Equal(" 5 个项目", Get<Label>(uc, "statusLabel").Text);

                // 根（我的电脑）列出磁盘，没有返回上一级
                uc.CurPath = S.GetString(8246);
                Assert.DoesNotContain("..", Rows(uc));
                Assert.Contains("/", Rows(uc));
            }
        }

        [Fact]
        public void Navigate_DoubleClickIntoFolder_UpByUpRowAndByUpButton()
        {
            string dir = MakeFolder();
            using (Open(dir, out UcLocal uc))
            {
                Select(uc, "dir1");
                Raise(List(uc), "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(Path.Combine(dir, "dir1"), uc.CurPath);
                Assert.Equal(new[] { "..", "inner.txt" }, Rows(uc));

                Click(uc, Row(uc, ".."));
                Assert.Equal(dir, uc.CurPath);
                Assert.Contains("dir2", Rows(uc));

                // 向上按钮（图片按钮的点击）
                Control up = Get<UcBtn>(uc, "upDirButton").Controls["Main_Pic"];
                Raise(up, "OnClick", EventArgs.Empty);
                Assert.Equal(Path.GetDirectoryName(dir), uc.CurPath);
            }
        }

        [Fact]
        public void TypedPath_Enter_ListsIt_MissingFolderShowsError()
        {
            string dir = MakeFolder();
            using (Open(null, out UcLocal uc))
            using (Dialogs dialogs = new Dialogs())
            {
                ComboBox box = Get<ComboBox>(uc, "PathComboBox");
                box.Text = " " + Path.Combine(dir, "dir1") + " ";
                Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Enter));
                Assert.Equal(Path.Combine(dir, "dir1"), uc.CurPath);
                Assert.Equal(new[] { "..", "inner.txt" }, Rows(uc));

                // 不存在的目录：提示，列表不变
                box.Text = Path.Combine(dir, "nothing");
                Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Enter));
                Assert.Equal(new[] { "错误:目录不存在:" + Path.Combine(dir, "nothing") }, dialogs.Seen);
                Assert.Equal(new[] { "..", "inner.txt" }, Rows(uc));
            }
        }

        [Fact]
        public void Filter_ByName_StarPrefix_EmptyShowsAllAgain()
        {
            string dir = MakeFolder();
            using (Open(dir, out UcLocal uc))
            {
                TextBox filter = Get<TextBox>(uc, "searchBox");
                filter.Text = "B.BIN";
                Assert.Equal(new[] { "b.bin" }, Rows(uc));
                filter.Text = "*c.log";
                Assert.Equal(new[] { "c.log" }, Rows(uc));
                filter.Text = "dir";
                Assert.Equal(new[] { "dir1", "dir2" }, Rows(uc).OrderBy(r => r));
                // 以“.”开头（扩展名）：留下名字含它的文件，文件夹和返回上一级也留下
                filter.Text = "*.txt";
                Assert.Equal(new[] { "..", "a.txt", "dir1", "dir2" }, Rows(uc).OrderBy(r => r, StringComparer.Ordinal));
                filter.Text = "";
                Assert.Equal(6, Rows(uc).Length);
            }
        }

        [Fact]
        public void Sort_ByColumnClick_SizeAscendingThenDescending_FoldersApart_KeptOnRefresh()
        {
            string dir = MakeFolder();
            using (Open(dir, out UcLocal uc))
            {
                string[] files = { "a.txt", "c.log", "b.bin" }, reversed = { "b.bin", "c.log", "a.txt" };
                Raise(List(uc), "OnColumnClick", new ColumnClickEventArgs(2));
                Assert.Equal("..", Rows(uc)[0]);
                Assert.Equal(files, Rows(uc).Skip(3));
                Raise(List(uc), "OnColumnClick", new ColumnClickEventArgs(2));
                Assert.Equal("..", Rows(uc)[0]);
                Assert.Equal(reversed, Rows(uc).Skip(1).Take(3));
                Assert.Equal(new[] { "dir1", "dir2" }, Rows(uc).Skip(4).OrderBy(r => r));

                // 刷新后仍按大小倒序
                uc.RefreshCurPath(dir);
                Assert.Equal(reversed, Rows(uc).Skip(1).Take(3));

                // 名称列（第 0 列）也是正序、倒序、正序轮换
                string[] byName = { "..", "dir1", "dir2", "a.txt", "b.bin", "c.log" };
                Raise(List(uc), "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(byName, Rows(uc));
                Raise(List(uc), "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "..", "c.log", "b.bin", "a.txt", "dir2", "dir1" }, Rows(uc));
                Raise(List(uc), "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(byName, Rows(uc));
            }
        }

        [Fact]
        public void FrameSelect_PressOnRow_TheListHoldsTheMouseUntilRelease()
        {
            string dir = MakeFolder();
            using (Open(dir, out UcLocal uc))
            {
                // 在未选中的一项上按下开始框选：列表接住鼠标，松开键由列表的 MouseUp 结束框选
                var r = List(uc).Items[Row(uc, "a.txt")].Bounds;
                Raise(List(uc), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + r.Height / 2, 0));
                Assert.True(List(uc).Capture);
                Click(uc, Row(uc, "a.txt"));
                Assert.False(List(uc).Capture || uc.Capture);
            }
        }

        [Fact]
        public void View_MenuSwitchesDetailsLargeSmall()
        {
            using (Open(null, out UcLocal uc))
            {
                Get<ToolStripMenuItem>(uc, "largeIconsMenuItem").PerformClick();
                Assert.Equal(View.LargeIcon, List(uc).View);
                Get<ToolStripMenuItem>(uc, "smallIconsMenuItem").PerformClick();
                Assert.Equal(View.SmallIcon, List(uc).View);
                Get<ToolStripMenuItem>(uc, "detailsMenuItem").PerformClick();
                Assert.Equal(View.Details, List(uc).View);
            }
        }

        [Fact]
        public void Rename_ByMenu_RenamesTheFileAndShowsIt()
        {
            string dir = MakeFolder();
            using (Open(dir, out UcLocal uc))
            {
                RenameMenu(uc, "a.txt");
                Assert.Equal("a.txt", Get<TextBox>(uc, "NameBox").Text);
                Enter(uc, "d.txt");
                Assert.False(File.Exists(Path.Combine(dir, "a.txt")));
                Assert.Equal("alpha!", File.ReadAllText(Path.Combine(dir, "d.txt")));
                Assert.Contains("d.txt", Rows(uc));
                Assert.DoesNotContain("a.txt", Rows(uc));
            }
        }

        [Fact]
        public void Rename_Rules_Empty_Existing_ExtensionQuestion_FolderExists_SlowSecondClick()
        {
            string dir = MakeFolder();
            using (Open(dir, out UcLocal uc))
            using (Dialogs dialogs = new Dialogs(DialogResult.OK, DialogResult.No, DialogResult.Yes, DialogResult.OK))
            {
                Action<string, string> renameTo = (item, name) => { RenameMenu(uc, item); Enter(uc, name); };
                renameTo("a.txt", "  ");
                renameTo("a.txt", "a.txt");
                Assert.Empty(dialogs.Seen);
                File.WriteAllText(Path.Combine(dir, "other.txt"), "o");
                uc.RefreshCurPath(dir);
                renameTo("other.txt", "a.txt");
                Assert.Equal("提示:文件 a.txt 已存在", dialogs.Seen[0]);
                renameTo("a.txt", "a.md");
                Assert.Contains("with \".md\"", dialogs.Seen[1]);
                Assert.True(File.Exists(Path.Combine(dir, "a.txt")));
                renameTo("a.txt", "a.md");
                Assert.True(File.Exists(Path.Combine(dir, "a.md")));
                renameTo("dir1", "dir2");
                Assert.Equal("提示:文件夹 dir2 已存在", dialogs.Seen[3]);
                Assert.True(Directory.Exists(Path.Combine(dir, "dir1")));
                Assert.Equal("o", File.ReadAllText(Path.Combine(dir, "other.txt")));

                // 选中后再单击一次（慢速第二次单击）：半秒后出现改名框
                Select(uc, "b.bin");
                Click(uc, Row(uc, "b.bin"));
                Click(uc, Row(uc, "b.bin"));
                Panel overlay = Get<Panel>(uc, "OverlayPanel");
                for (int i = 0; i < 40 && !overlay.Visible; i++) { Application.DoEvents(); Thread.Sleep(50); }
                Assert.True(overlay.Visible);
                Assert.Equal("b.bin", Get<TextBox>(uc, "NameBox").Text);
                Enter(uc, "b2.bin");
                Assert.True(File.Exists(Path.Combine(dir, "b2.bin")));
            }
        }

        [Fact]
        public void NewFolder_ByMenu_CreatesAndShowsIt_TextFileGetsTxt_ExistingNameIsRefused()
        {
            string dir = MakeFolder();
            using (Open(dir, out UcLocal uc))
            using (Dialogs dialogs = new Dialogs())
            {
                // 名称框以菜单上的名字开始，不改直接回车
                Get<ToolStripMenuItem>(uc, "newFolderMenuItem").PerformClick();
                Assert.True(Get<Panel>(uc, "OverlayPanel").Visible);
                Assert.Equal("新建文件夹", Get<TextBox>(uc, "NameBox").Text);
                Raise(Get<TextBox>(uc, "NameBox"), "OnKeyUp", new KeyEventArgs(Keys.Enter));
                Assert.True(Directory.Exists(Path.Combine(dir, "新建文件夹")));
                Assert.Contains("新建文件夹", Rows(uc));
                Assert.False(Get<Panel>(uc, "OverlayPanel").Visible);

                Get<ToolStripMenuItem>(uc, "newTextFileMenuItem").PerformClick();
                Assert.Equal("新建文本.txt", Get<TextBox>(uc, "NameBox").Text);
                Enter(uc, "note");
                Assert.True(File.Exists(Path.Combine(dir, "note.txt")));
                Assert.Contains("note.txt", Rows(uc));

                Get<ToolStripMenuItem>(uc, "newFolderMenuItem").PerformClick();
                Enter(uc, "dir1");
                Assert.Equal(new[] { "提示:dir1 已存在" }, dialogs.Seen);
                Assert.True(File.Exists(Path.Combine(dir, "dir1", "inner.txt")));
            }
        }

        [Fact]
        public void Delete_AsksFirst_NoKeeps_YesDeletesFileAndFolderWithContent()
        {
            string dir = MakeFolder();
            using (Open(dir, out UcLocal uc))
            using (Dialogs dialogs = new Dialogs(DialogResult.No, DialogResult.Yes))
            {
                ToolStripMenuItem delete = Get<ToolStripMenuItem>(uc, "DeleteMenuItem");
                foreach (ListViewItem i in List(uc).Items) i.Selected = i.Text == "dir1" || i.Text == "b.bin";
                delete.PerformClick();
                Assert.Single(dialogs.Seen);
                Assert.Contains(Path.Combine(dir, "dir1"), dialogs.Seen[0]);
                Assert.True(Directory.Exists(Path.Combine(dir, "dir1")));
                delete.PerformClick();
                Assert.False(Directory.Exists(Path.Combine(dir, "dir1")));
                Assert.False(File.Exists(Path.Combine(dir, "b.bin")));
                Assert.Equal(new[] { "..", "dir2", "a.txt", "c.log" }, Rows(uc));
            }
        }

        // 测试里不 fork（chmod 命令）：直接调 libc
        [DllImport("libc")]
        private static extern int chmod(string path, int mode);

        [Fact]
        public void OpenFile_DoubleClick_StartsIt()
        {
            // Mono 先直接执行文件：一个可执行脚本证明文件被打开
            string dir = TestData.NewFolder("explorer");
            string marker = Path.Combine(dir, "opened");
            File.WriteAllText(Path.Combine(dir, "run.sh"), "#!/bin/sh\necho ok > \"" + marker + "\"\n");
            chmod(Path.Combine(dir, "run.sh"), Convert.ToInt32("755", 8));
            using (Open(dir, out UcLocal uc))
            {
                Select(uc, "run.sh");
                Raise(List(uc), "OnDoubleClick", EventArgs.Empty);
                for (int i = 0; i < 100 && !File.Exists(marker); i++) Thread.Sleep(50);
                Assert.True(File.Exists(marker));
            }
        }
    }
}
