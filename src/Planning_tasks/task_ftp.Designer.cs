using System;
using System.Drawing;
using System.Windows.Forms;
using zenmeVan.solvonix;

namespace zenmeVan.Planning_tasks
{
    partial class task_ftp
    {
        internal static task_ftp Instance2;

        public task_ftp()
        {
            InitializeComponent();
            Schedule = new c_计划任务();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 放一个控件：文字、位置、大小，加到容器
        /// </summary>
        private static T 放<T>(T c, Control 容器, string text, int x, int y, int w, int h) where T : Control
        {
            if (c is _c_textbutton b)
            {
                b.A_text = text;
                b.A_Fonta = new Font(GetSettingValue(1644).ToString(), 9f);
                b.BorderPadding = new string[] { "13", "3" };
                b.BackColor = Color.FromArgb(0, 125, 0);
            }
            else
            {
                c.Text = text;
                c.AutoSize = c is Label;
            }
            c.Location = new Point(x, y);
            c.Size = new Size(w, h);
            容器.Controls.Add(c);
            return c;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.SuspendLayout();
            // 
            // panel1 主体
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 34);
            this.panel1.Size = new Size(620, 541);
            // 
            // FTP服务器
            // 
            this.myGroupBox1 = 放(new MyGroupBox(), this.panel1, "FTP服务器", 10, 5, 600, 80);
            this.label3 = 放(new Label(), this.myGroupBox1, "服务器", 12, 24, 50, 12);
            this.txtServer = 放(new _c_textBox(), this.myGroupBox1, "", 70, 20, 200, 22);
            this.label2 = 放(new Label(), this.myGroupBox1, "用户名", 290, 24, 50, 12);
            this.txtHostUser = 放(new _c_textBox(), this.myGroupBox1, "", 345, 20, 150, 22);
            this.label1 = 放(new Label(), this.myGroupBox1, "密码", 12, 52, 50, 12);
            this.txtHostPassword = 放(new _c_textBox(), this.myGroupBox1, "", 70, 48, 200, 22);
            this.txtHostPassword.PasswordChar = '*';
            this.c_textbutton1 = 放(new _c_textbutton(), this.myGroupBox1, "选择", 345, 48, 60, 22);
            this.c_textbutton1.Click += new EventHandler(this.PickServer_Click);
            // 
            // 传输目录
            // 
            this.myGroupBox2 = 放(new MyGroupBox(), this.panel1, "传输目录", 10, 90, 600, 105);
            this.label5 = 放(new Label(), this.myGroupBox2, "本地目录", 12, 24, 50, 12);
            this.c_textBox1 = 放(new _c_textBox(), this.myGroupBox2, "", 70, 20, 430, 22);
            this.label6 = 放(new Label(), this.myGroupBox2, "远程目录", 12, 52, 50, 12);
            this.c_textBox2 = 放(new _c_textBox(), this.myGroupBox2, "", 70, 48, 430, 22);
            this.c_textbutton2 = 放(new _c_textbutton(), this.myGroupBox2, "设置", 515, 20, 60, 22);
            this.c_textbutton2.Click += new EventHandler(this.OnLinkSettingsClick);
            this.panel4 = 放(new Panel(), this.myGroupBox2, "", 70, 74, 200, 26);
            this.radioButton1 = 放(new RadioButton(), this.panel4, "上传", 0, 3, 60, 20);
            this.radioButton2 = 放(new RadioButton(), this.panel4, "下载", 70, 3, 60, 20);
            this.radioButton1.Checked = true;
            // 
            // 执行日期 按天/按周
            // 
            this.myGroupBox3 = 放(new MyGroupBox(), this.panel1, "执行日期", 10, 200, 600, 110);
            this.lblTab1 = 放(new Label(), this.myGroupBox3, "按天", 12, 20, 60, 22);
            this.lblTab2 = 放(new Label(), this.myGroupBox3, "按周", 74, 20, 60, 22);
            this.lblTab1.AutoSize = this.lblTab2.AutoSize = false;
            this.lblTab1.Size = this.lblTab2.Size = new Size(60, 22);
            this.lblTab1.ForeColor = this.lblTab2.ForeColor = Color.White;
            this.lblTab1.TextAlign = this.lblTab2.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTab1.Click += new EventHandler(this.lblTab1_Click);
            this.lblTab2.Click += new EventHandler(this.lblTab2_Click);
            this.label10 = 放(new Label(), this.myGroupBox3, "起始日期", 330, 24, 60, 12);
            this.dateTimePicker1 = 放(new DateTimePicker(), this.myGroupBox3, "", 400, 20, 120, 21);
            this.dateTimePicker1.Format = DateTimePickerFormat.Short;
            this.panelTab1 = 放(new Panel(), this.myGroupBox3, "", 12, 45, 576, 55);
            this.radioButton8 = 放(new RadioButton(), this.panelTab1, "每天", 5, 8, 60, 20);
            this.radioButton9 = 放(new RadioButton(), this.panelTab1, "每隔", 80, 8, 55, 20);
            this.numericUpDown1 = 放(new NumericUpDown(), this.panelTab1, "", 135, 7, 50, 21);
            this.numericUpDown1.Minimum = 1;
            this.numericUpDown1.KeyPress += new KeyPressEventHandler(this.numericUpDown1_KeyPress);
            this.label11 = 放(new Label(), this.panelTab1, "天执行一次", 190, 11, 70, 12);
            this.radioButton8.Checked = true;
            this.panelTab2 = 放(new Panel(), this.myGroupBox3, "", 12, 45, 576, 55);
            //星期 0日 1一 ... 6六
            CheckBox[] 星期 = { this.checkBox32 = new CheckBox(), this.checkBox33 = new CheckBox(), this.checkBox34 = new CheckBox(), this.checkBox35 = new CheckBox(), this.checkBox36 = new CheckBox(), this.checkBox37 = new CheckBox(), this.checkBox38 = new CheckBox() };
            for (int i = 0; i < 星期.Length; i++)
            {
                放(星期[i], this.panelTab2, "日一二三四五六".Substring(i, 1), 5 + i * 50, 8, 45, 20).Checked = true;
            }
            this.c_textbutton3 = 放(new _c_textbutton(), this.panelTab2, "全选", 400, 6, 60, 22);
            this.c_textbutton3.Click += new EventHandler(this.SelectAllDays_Click);
            this.c_textbutton4 = 放(new _c_textbutton(), this.panelTab2, "反选", 470, 6, 60, 22);
            this.c_textbutton4.Click += new EventHandler(this.InvertDays_Click);
            // 
            // 执行时间 小时/分钟
            // 
            this.myGroupBox4 = 放(new MyGroupBox(), this.panel1, "执行时间", 10, 315, 600, 105);
            this.panelCheckList = 放(new Panel(), this.myGroupBox4, "", 8, 18, 584, 52);
            CheckBox[] 小时 = { this.checkBox62 = new CheckBox(), this.checkBox39 = new CheckBox(), this.checkBox40 = new CheckBox(), this.checkBox41 = new CheckBox(), this.checkBox42 = new CheckBox(), this.checkBox43 = new CheckBox(), this.checkBox44 = new CheckBox(), this.checkBox45 = new CheckBox(), this.checkBox46 = new CheckBox(), this.checkBox47 = new CheckBox(), this.checkBox48 = new CheckBox(), this.checkBox49 = new CheckBox(), this.checkBox50 = new CheckBox(), this.checkBox51 = new CheckBox(), this.checkBox52 = new CheckBox(), this.checkBox53 = new CheckBox(), this.checkBox54 = new CheckBox(), this.checkBox55 = new CheckBox(), this.checkBox56 = new CheckBox(), this.checkBox57 = new CheckBox(), this.checkBox58 = new CheckBox(), this.checkBox59 = new CheckBox(), this.checkBox60 = new CheckBox(), this.checkBox61 = new CheckBox() };
            for (int i = 0; i < 小时.Length; i++)
            {
                放(小时[i], this.panelCheckList, i.ToString(), 4 + (i % 12) * 48, 2 + (i / 12) * 24, 46, 22);
            }
            this.c_textbutton5 = 放(new _c_textbutton(), this.myGroupBox4, "全选", 12, 75, 60, 22);
            this.c_textbutton5.Click += new EventHandler(this.SelectAllHours_Click);
            this.c_textbutton6 = 放(new _c_textbutton(), this.myGroupBox4, "反选", 80, 75, 60, 22);
            this.c_textbutton6.Click += new EventHandler(this.InvertHours_Click);
            this.label12 = 放(new Label(), this.myGroupBox4, "分钟", 300, 79, 40, 12);
            this.comboBox1 = 放(new ComboBox(), this.myGroupBox4, "", 340, 75, 60, 20);
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.KeyPress += new KeyPressEventHandler(this.comboBox1_KeyPress);
            // 
            // 其他
            // 
            this.myGroupBox5 = 放(new MyGroupBox(), this.panel1, "其他", 10, 425, 600, 110);
            this.label9 = 放(new Label(), this.myGroupBox5, "文件已存在", 12, 24, 70, 12);
            this.panel6 = 放(new Panel(), this.myGroupBox5, "", 100, 18, 200, 26);
            this.radioButton5 = 放(new RadioButton(), this.panel6, "覆盖", 0, 4, 60, 20);
            this.radioButton6 = 放(new RadioButton(), this.panel6, "跳过", 65, 4, 60, 20);
            this.radioButton7 = 放(new RadioButton(), this.panel6, "续传", 130, 4, 60, 20);
            this.radioButton5.Checked = true;
            this.panel5 = 放(new Panel(), this.myGroupBox5, "", 370, 18, 200, 26);
            this.radioButton3 = 放(new RadioButton(), this.panel5, "启用", 0, 4, 60, 20);
            this.radioButton4 = 放(new RadioButton(), this.panel5, "停用", 65, 4, 60, 20);
            this.radioButton3.Checked = true;
            this.label8 = 放(new Label(), this.myGroupBox5, "屏蔽后缀", 12, 54, 70, 12);
            this.textBox1 = 放(new TextBox(), this.myGroupBox5, "", 100, 50, 250, 21);
            this.label4 = 放(new Label(), this.myGroupBox5, "备注", 12, 84, 70, 12);
            this.c_textBox3 = 放(new _c_textBox(), this.myGroupBox5, "", 100, 80, 480, 22);
            // 
            // panel2 保存/取消
            // 
            this.panel2.BackColor = Color.FromArgb(83, 192, 109);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Size = new Size(620, 40);
            this.c_textbutton7 = 放(new _c_textbutton(), this.panel2, "保存", 470, 9, 60, 22);
            this.c_textbutton7.Click += new EventHandler(this.OnSaveClick);
            this.c_textbutton8 = 放(new _c_textbutton(), this.panel2, "取消", 540, 9, 60, 22);
            this.c_textbutton8.Click += new EventHandler(this.OnCancelClick);
            //以下按钮不在界面上
            this.c_textbutton9 = new _c_textbutton();
            this.c_textbutton10 = new _c_textbutton();
            this.c_textbutton11 = new _c_textbutton();
            this.c_textbutton12 = new _c_textbutton();
            // 
            // task_ftp
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(620, 615);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.ShowBorderColor = Color.FromArgb(0, 110, 0);
            this.ShowMax = false;
            this.ShowMin = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "计划任务";
            this.Load += new EventHandler(this.OnPlanFormLoad);
            this.ResumeLayout(false);
        }

        //同一批控件的第二个名字
        private _c_textBox UserBox => txtHostUser;
        private _c_textBox PasswordBox => txtHostPassword;
        private _c_textbutton PickButton => c_textbutton1;
        private _c_textbutton BrowseButton => c_textbutton2;
        private _c_textbutton SaveButton => c_textbutton7;
        private new _c_textbutton CancelButton => c_textbutton8;
        private Panel DaysPanel => panelTab2;
        private Panel HoursPanel => panelCheckList;
        private Label DateLabel => label10;
        private NumericUpDown IntervalDays => numericUpDown1;
        private DateTimePicker StartDatePicker => dateTimePicker1;
    }
}
