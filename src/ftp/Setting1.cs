/*
 * A WinForms dialog that shows four drop-down choices and a port box, seeded from a
 * caller-supplied array, and hands back the edited values. The caller sets c_传输过来 before the form
 * loads. On load, each combo box gets that array's entry as its first and selected item, followed
 * by fixed choices looked up by numeric id, and the port box gets entry 4. Pressing the button
 * packs the current texts into c_设置后 and closes the form; if the form closes any other way, c_设置后
 * stays null.
 */
using System;
using System.Windows.Forms;
using SELDABEX;

namespace zenmeVan.ftp
{
    public class Setting1 : FWinc
    {
        private GroupBox groupBox1;

        private Label Label1;

        private ComboBox cbServiceType;

        private ComboBox cbAccount;

        private Label Label2;

        private ComboBox cbSSLOption;

        private Label Label3;

        private ComboBox cbPathSetting;

        private Label Label4;

        private ToolTip toolTip1;

        private solvonix._c_textbutton textbutton2;

        private solvonix._c_textBox txtPort;

        private Label Label5;

        /// <summary>
        /// Must hold at least five entries before Load runs: indices 0 to 3 seed the combo boxes
        /// and index 4 the port text. A null or shorter array throws inside c_加载数据.
        /// </summary>
        public string[] c_传输过来 = null;

        /// <summary>
        /// Six entries in order: service type, account, SSL option, path setting, port, and an
        /// empty sixth string.
        /// </summary>
        public string[] c_设置后 = null;
        private System.ComponentModel.IContainer components = null;

        public Setting1()
        {
            InitializeComponent();
        }

        private void Setting1_Load(object sender, EventArgs e)
        {
            // On a scaled screen the 9-point font is divided by the scale, e.g. a scale of 1.5
            // gives 9 / 1.5 = 6 points.
            if (GetScaleFactor() > 1d)
            {
                groupBox1.Font = new System.Drawing.Font("微软雅黑", (float)(9d / GetScaleFactor()), System.Drawing.FontStyle.Regular);
                textbutton2.A_Fonta = new System.Drawing.Font("微软雅黑", (float)(9d / GetScaleFactor()), System.Drawing.FontStyle.Regular);
            }
            c_加载数据();
        }

        /// <summary>
        /// Each list is cleared before it is refilled, so calling this again does not duplicate
        /// items. Selecting index 0 shows the passed-in value as the current choice.
        /// </summary>
        public void c_加载数据()
        {
            cbServiceType.Items.Clear();
            cbServiceType.Items.Add(c_传输过来[0]);
            cbServiceType.Items.Add(LookupString(12824));
            cbServiceType.Items.Add(LookupString(2316));
            cbServiceType.Items.Add(LookupString(30368));
            cbServiceType.Items.Add(LookupString(30382));
            cbServiceType.Items.Add(LookupString(30396));
            cbServiceType.Items.Add(LookupString(13264));
            cbServiceType.Items.Add(LookupString(30420));
            cbServiceType.Items.Add(LookupString(30438));
            cbServiceType.SelectedIndex = 0;
            cbAccount.Items.Clear();
            cbAccount.Items.Add(c_传输过来[1]);
            cbAccount.Items.Add(LookupString(12838));
            cbAccount.Items.Add(LookupString(12890));
            cbAccount.Items.Add(LookupString(12902));
            cbAccount.Items.Add(LookupString(12922));
            cbAccount.SelectedIndex = 0;
            cbSSLOption.Items.Clear();
            cbSSLOption.Items.Add(c_传输过来[2]);
            cbSSLOption.Items.Add(LookupString(12942));
            cbSSLOption.Items.Add(LookupString(12954));
            cbSSLOption.SelectedIndex = 0;
            cbPathSetting.Items.Clear();
            cbPathSetting.Items.Add(c_传输过来[3]);
            cbPathSetting.Items.Add(LookupString(12876));
            cbPathSetting.Items.Add(LookupString(13054));
            cbPathSetting.Items.Add(LookupString(13062));
            cbPathSetting.SelectedIndex = 0;
            txtPort.text = c_传输过来[4];
        }

        private void cbAccount_MouseEnter(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbAccount, "实例名称将用于创建目录ftp用户隔离使用此目录\r\n注:目录设置 指向”此实例目录” 时创建的站点根目录与ftp目录一致");
        }

        private void cbSSLOption_MouseEnter(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbSSLOption, "FTP启用SSL证书");
        }

        private void textbutton2_Click(object sender, EventArgs e)
        {
            // Reads Text rather than SelectedItem, so with the default editable combo style a
            // typed value is returned as well as a picked one.
            c_设置后 = new string[6] { cbServiceType.Text, cbAccount.Text, cbSSLOption.Text, cbPathSetting.Text, txtPort.text, "" };
            Close();
        }

        private void txtPort_MouseEnter(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(cbSSLOption, "FTP启用SSL证书");
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            groupBox1 = new GroupBox();
            txtPort = new solvonix._c_textBox();
            Label5 = new Label();
            cbPathSetting = new ComboBox();
            Label4 = new Label();
            cbSSLOption = new ComboBox();
            Label3 = new Label();
            cbAccount = new ComboBox();
            Label2 = new Label();
            cbServiceType = new ComboBox();
            Label1 = new Label();
            toolTip1 = new ToolTip(components);
            textbutton2 = new solvonix._c_textbutton();
            groupBox1.SuspendLayout();
            SuspendLayout();
            //
            //GroupBox1
            //
            groupBox1.Controls.Add(txtPort);
            groupBox1.Controls.Add(Label5);
            groupBox1.Controls.Add(cbPathSetting);
            groupBox1.Controls.Add(Label4);
            groupBox1.Controls.Add(cbSSLOption);
            groupBox1.Controls.Add(Label3);
            groupBox1.Controls.Add(cbAccount);
            groupBox1.Controls.Add(Label2);
            groupBox1.Controls.Add(cbServiceType);
            groupBox1.Controls.Add(Label1);
            groupBox1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            groupBox1.Location = new System.Drawing.Point(14, 32);
            groupBox1.Name = "GroupBox1";
            groupBox1.Size = new System.Drawing.Size(303, 165);
            groupBox1.TabIndex = 27;
            groupBox1.TabStop = false;
            groupBox1.Text = "ftp设置";
            //
            //galnevan_textBox11
            //
            txtPort.BackColor = System.Drawing.Color.Transparent;
            txtPort.Location = new System.Drawing.Point(69, 128);
            txtPort.Name = "galnevan_textBox11";
            txtPort.PasswordChar = '\0';
            txtPort.Size = new System.Drawing.Size(123, 19);
            txtPort.TabIndex = 9;
            txtPort.text = "";
            txtPort.MouseEnter += txtPort_MouseEnter;
            //
            //Label5
            //
            Label5.AutoSize = true;
            Label5.Location = new System.Drawing.Point(4, 128);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(59, 12);
            Label5.TabIndex = 8;
            Label5.Text = "端口号：";
            //
            //ComboBox4
            //
            cbPathSetting.FormattingEnabled = true;
            cbPathSetting.Location = new System.Drawing.Point(71, 100);
            cbPathSetting.Name = "galnevan_comboBox4";
            cbPathSetting.Size = new System.Drawing.Size(121, 20);
            cbPathSetting.TabIndex = 7;
            //
            //Label4
            //
            Label4.AutoSize = true;
            Label4.Location = new System.Drawing.Point(5, 103);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(59, 12);
            Label4.TabIndex = 6;
            Label4.Text = "目录设置：";
            //
            //ComboBox3
            //
            cbSSLOption.FormattingEnabled = true;
            cbSSLOption.Location = new System.Drawing.Point(71, 74);
            cbSSLOption.Name = "galnevan_comboBox3";
            cbSSLOption.Size = new System.Drawing.Size(121, 20);
            cbSSLOption.TabIndex = 5;
            cbSSLOption.MouseEnter += cbSSLOption_MouseEnter;
            //
            //Label3
            //
            Label3.AutoSize = true;
            Label3.Location = new System.Drawing.Point(5, 76);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(59, 12);
            Label3.TabIndex = 4;
            Label3.Text = "SSL选项：";
            //
            //ComboBox2
            //
            cbAccount.FormattingEnabled = true;
            cbAccount.Location = new System.Drawing.Point(71, 47);
            cbAccount.Name = "galnevan_comboBox2";
            cbAccount.Size = new System.Drawing.Size(121, 20);
            cbAccount.TabIndex = 3;
            cbAccount.MouseEnter += cbAccount_MouseEnter;
            //
            //Label2
            //
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(6, 50);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(59, 12);
            Label2.TabIndex = 2;
            Label2.Text = "ftp账号：";
            //
            //ComboBox1
            //
            cbServiceType.FormattingEnabled = true;
            cbServiceType.Location = new System.Drawing.Point(71, 17);
            cbServiceType.Name = "galnevan_comboBox1";
            cbServiceType.Size = new System.Drawing.Size(121, 20);
            cbServiceType.TabIndex = 1;
            //
            //Label1
            //
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(6, 21);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(59, 12);
            Label1.TabIndex = 0;
            Label1.Text = "服务类型：";
            //
            //textbutton2
            //
            textbutton2.A_circular = false;
            textbutton2.A_Colora = System.Drawing.Color.FromArgb(255, 255, 255);
            textbutton2.A_Fonta = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            textbutton2.BorderPadding = new string[2] { "13", "3" };//文字位置（pictureBox1_Paint 按数字解析）
            textbutton2.A_pictureBox2Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            textbutton2.A_pictureBox2bool = false;
            textbutton2.A_pictureBox2Dock = DockStyle.None;
            textbutton2.A_pictureBox2img = null;
            textbutton2.A_pictureBox2Location = new System.Drawing.Point(137, 5);
            textbutton2.A_pictureBox2Size = new System.Drawing.Size(105, 98);
            textbutton2.A_pictureBox2SizeMode = PictureBoxSizeMode.Normal;
            textbutton2.A_text = "创建";
            textbutton2.BackColor = System.Drawing.Color.FromArgb(0, 125, 0);
            textbutton2.BorderStyle = BorderStyle.FixedSingle;
            textbutton2.Location = new System.Drawing.Point(238, 203);
            textbutton2.Name = "textbutton2";
            textbutton2.Size = new System.Drawing.Size(57, 24);
            textbutton2.TabIndex = 29;
            textbutton2.Click += textbutton2_Click;
            //
            //Setting
            //
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(330, 236);
            Controls.Add(textbutton2);
            Controls.Add(groupBox1);
            Name = "Setting";
            ShowBorderColor = System.Drawing.Color.FromArgb(0, 110, 0);
            ShowBorderLine = true;
            ShowMiddleLine = true;
            ShowMin = true;
            ShowTitle = true;
            Text = "FTP用户设置";
            Load += Setting1_Load;
            Controls.SetChildIndex(groupBox1, 0);
            Controls.SetChildIndex(textbutton2, 0);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Any value above 1 makes Setting1_Load shrink the fonts.
        /// </summary>
        internal static double GetScaleFactor()
		{
			return FtpConfigSync.FtpSettingsManager.GetScreenScale();
		}

		/// <summary>
		/// Returns object, and the combo boxes store whatever the lookup yields as items.
		/// </summary>
		internal static object LookupString(int id)
		{
			return ResourceStrings.StringLookup.GetString(id);
		}
    }
}
