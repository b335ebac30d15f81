using System;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan
{
	/// <summary>
	/// 锁屏窗口：主窗口最小化时显示；解锁后隐藏（yc），主窗口由 Form1.c_锁屏刷新 恢复
	/// </summary>
	public class c_锁屏 : Form
	{
		private Label label1;
		private TextBox passwordBox;
		private Button unlockButton;

		public c_锁屏()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// 隐藏
		/// </summary>
		public void yc()
		{
			this.Hide();
		}

		//锁屏密码（没有设置时为空）
		private string c_密码()
		{
			return FtpConfigSync.FtpSettingsManager.LockScreenPassword ?? "";
		}

		private void c_锁屏_VisibleChanged(object sender, EventArgs e)
		{
			this.passwordBox.Text = "";
			this.passwordBox.Visible = this.c_密码() != "";
		}

		//解锁：设置了锁屏密码时要输入正确的密码
		private void unlockButton_Click(object sender, EventArgs e)
		{
			if (this.passwordBox.Text != this.c_密码())
			{
				MessageBox.Show("锁屏密码错误");
				return;
			}
			this.yc();
		}

		//关闭窗口即解锁
		private void c_锁屏_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.unlockButton_Click(sender, e);
			}
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.passwordBox = new TextBox();
			this.unlockButton = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new Font("微软雅黑", 12F);
			this.label1.ForeColor = Color.White;
			this.label1.Location = new Point(20, 20);
			this.label1.Name = "label1";
			this.label1.Size = new Size(260, 30);
			this.label1.Text = "已锁屏";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// passwordBox
			// 
			this.passwordBox.Location = new Point(50, 62);
			this.passwordBox.Name = "passwordBox";
			this.passwordBox.PasswordChar = '*';
			this.passwordBox.Size = new Size(200, 21);
			this.passwordBox.TabIndex = 0;
			// 
			// unlockButton
			// 
			this.unlockButton.BackColor = Color.White;
			this.unlockButton.FlatStyle = FlatStyle.Flat;
			this.unlockButton.Location = new Point(112, 96);
			this.unlockButton.Name = "unlockButton";
			this.unlockButton.Size = new Size(75, 25);
			this.unlockButton.TabIndex = 1;
			this.unlockButton.Text = "解锁";
			this.unlockButton.Click += new EventHandler(this.unlockButton_Click);
			// 
			// c_锁屏
			// 
			this.AcceptButton = this.unlockButton;
			this.BackColor = Color.FromArgb(44, 173, 78);
			this.ClientSize = new Size(300, 140);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.passwordBox);
			this.Controls.Add(this.unlockButton);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "c_锁屏";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "锁屏";
			this.FormClosing += new FormClosingEventHandler(this.c_锁屏_FormClosing);
			this.VisibleChanged += new EventHandler(this.c_锁屏_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
