using SELDABEX;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan.solvonix
{
    /// <summary>
    /// 打开加了锁屏密码的备份前输入密码
    /// </summary>
    public class c_恢复数据锁屏密码 : FWinc
    {
        /// <summary>
        /// 备份中的锁屏密码
        /// </summary>
        public string mm = "";
        /// <summary>
        /// 输入的密码是否正确
        /// </summary>
        public bool zq = false;

        private IContainer components = null;
        private Panel panel;
        private Label tipLabel;
        private TextBox passwordBox;
        private Button okButton;

        public c_恢复数据锁屏密码()
        {
            this.InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            zq = passwordBox.Text == mm;
            if (zq)
                this.Close();
            else
                MessageBox.Show("锁屏密码错误");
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
            this.panel = new Panel();
            this.tipLabel = new Label();
            this.passwordBox = new TextBox();
            this.okButton = new Button();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = Color.White;
            this.panel.Controls.Add(this.tipLabel);
            this.panel.Controls.Add(this.passwordBox);
            this.panel.Controls.Add(this.okButton);
            this.panel.Dock = DockStyle.Fill;
            this.panel.Name = "panel";
            // 
            // tipLabel
            // 
            this.tipLabel.AutoSize = true;
            this.tipLabel.Location = new Point(20, 14);
            this.tipLabel.Name = "tipLabel";
            this.tipLabel.Text = "请输入该备份的锁屏密码";
            // 
            // passwordBox
            // 
            this.passwordBox.Location = new Point(20, 40);
            this.passwordBox.Name = "passwordBox";
            this.passwordBox.PasswordChar = '*';
            this.passwordBox.Size = new Size(200, 21);
            this.passwordBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.BackColor = Color.FromArgb(44, 173, 78);
            this.okButton.FlatStyle = FlatStyle.Flat;
            this.okButton.ForeColor = Color.White;
            this.okButton.Location = new Point(145, 72);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 25);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "确定";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // c_恢复数据锁屏密码
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(240, 145);
            this.Controls.Add(this.panel);
            this.Name = "c_恢复数据锁屏密码";
            this.ShowBorderColor = Color.FromArgb(0, 125, 0);
            this.ShowMax = false;
            this.ShowMin = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "锁屏密码";
            this.Controls.SetChildIndex(this.panel, 0);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
