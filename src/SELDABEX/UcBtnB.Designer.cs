namespace SELDABEX
{
    partial class UcBtnB
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Main_Pic = new System.Windows.Forms.PictureBox();
            this.Tool_Tip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.Main_Pic)).BeginInit();
            this.SuspendLayout();
            // 
            // Main_Pic
            // 
            this.Main_Pic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Main_Pic.Dock = System.Windows.Forms.DockStyle.Top;
            this.Main_Pic.Location = new System.Drawing.Point(0, 0);
            this.Main_Pic.Margin = new System.Windows.Forms.Padding(4);
            this.Main_Pic.Name = "Main_Pic";
            this.Main_Pic.Size = new System.Drawing.Size(44, 35);
            this.Main_Pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Main_Pic.TabIndex = 0;
            this.Main_Pic.TabStop = false;
            this.Main_Pic.Click += new System.EventHandler(this.Main_Pic_Click);
            this.Main_Pic.MouseEnter += new System.EventHandler(this.Main_Pic_MouseEnter);
            this.Main_Pic.MouseLeave += new System.EventHandler(this.Main_Pic_MouseLeave);
            this.Main_Pic.MouseHover += new System.EventHandler(this.Main_Pic_MouseHover);
            // 
            // UcBtnB
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.Main_Pic);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UcBtnB";
            this.Size = new System.Drawing.Size(44, 38);
            this.Load += new System.EventHandler(this.UcBtn_Load);
            this.EnabledChanged += new System.EventHandler(this.UcBtn_EnabledChanged);
            this.Resize += new System.EventHandler(this.UcBtn_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.Main_Pic)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox Main_Pic;
        private System.Windows.Forms.ToolTip Tool_Tip;
    }
}
