using SELDABEX;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan.solvonix
{
    /// <summary>
    /// 显示一份备份中的服务器数据
    /// </summary>
    public class c_显示数据 : FWinc
    {
        /// <summary>
        /// 要显示的内容
        /// </summary>
        public string nr = "";

        private IContainer components = null;
        private TextBox contentBox;

        public c_显示数据()
        {
            this.InitializeComponent();
        }

        private void c_显示数据_Load(object sender, EventArgs e)
        {
            contentBox.Text = nr;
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
            this.contentBox = new TextBox();
            this.SuspendLayout();
            // 
            // contentBox
            // 
            this.contentBox.BackColor = Color.White;
            this.contentBox.BorderStyle = BorderStyle.None;
            this.contentBox.Dock = DockStyle.Fill;
            this.contentBox.Multiline = true;
            this.contentBox.Name = "contentBox";
            this.contentBox.ReadOnly = true;
            this.contentBox.ScrollBars = ScrollBars.Both;
            this.contentBox.WordWrap = false;
            // 
            // c_显示数据
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(640, 420);
            this.Controls.Add(this.contentBox);
            this.Name = "c_显示数据";
            this.ShowBorderColor = Color.FromArgb(0, 125, 0);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "备份数据";
            this.Load += new EventHandler(this.c_显示数据_Load);
            this.Controls.SetChildIndex(this.contentBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
