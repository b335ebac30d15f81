namespace zenmeVan.solvonix
{
    public partial class _c_textbutton
    {
        private void InitializeComponent()
        {
            this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
            this.pictureBox2 = new global::System.Windows.Forms.PictureBox();
            ((global::System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.pictureBox2).BeginInit();
            base.SuspendLayout();
            this.pictureBox1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new global::System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new global::System.Drawing.Size(343, 167);
            this.pictureBox1.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new global::System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox2.BackColor = global::System.Drawing.Color.Transparent;
            this.pictureBox2.Location = new global::System.Drawing.Point(137, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new global::System.Drawing.Size(105, 98);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            this.pictureBox2.Click += new global::System.EventHandler(this.pictureBox2_Click);
            base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.pictureBox2);
            base.Controls.Add(this.pictureBox1);
            this.pictureBox1.Click += new global::System.EventHandler(this.pictureBox1_Click);
            base.Name = "_c_textbutton";
            base.Size = new global::System.Drawing.Size(343, 167);
            base.Load += new global::System.EventHandler(this._c_textbutton_Load);
            this.Click += new global::System.EventHandler(this._c_textbutton_Click);
            ((global::System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.pictureBox2).EndInit();
            base.ResumeLayout(false);

        }

        private global::System.Windows.Forms.PictureBox pictureBox1;
        private global::System.Windows.Forms.PictureBox pictureBox2;

    }
}
