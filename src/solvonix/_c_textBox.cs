/*
 * Wraps a borderless TextBox, inset at (4,2), inside a transparent user control that exposes the
 * inner box's PasswordChar and text. On each paint it draws a one-pixel green frame, and on each
 * resize it keeps the inner box 6 pixels narrower than the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan.solvonix
{
    public class _c_textBox : UserControl
    {
        public _c_textBox()
        {
            InitializeComponent();
        }

        public char PasswordChar
        {
            get
            {
                return this.textBox1.PasswordChar;
            }
            set
            {
                this.textBox1.PasswordChar = value;
            }
        }

        public string text
        {
            get
            {
                return this.textBox1.Text;
            }
            set
            {
                this.textBox1.Text = value;
            }
        }

        private void 圆角TextBox_Paint(object sender, PaintEventArgs e)
        {
            // All four sides share the same colour, width and solid style, so the result is a
            // plain rectangle.
            ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, Color.FromArgb(44, 173, 78), 1, ButtonBorderStyle.Solid, Color.FromArgb(44, 173, 78), 1, ButtonBorderStyle.Solid, Color.FromArgb(44, 173, 78), 1, ButtonBorderStyle.Solid, Color.FromArgb(44, 173, 78), 1, ButtonBorderStyle.Solid);
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void 圆角TextBox_Resize(object sender, EventArgs e)
        {
            // With the box starting at x=4, a 508-wide control yields a 502-wide box ending at
            // 506, inside the frame.
            this.textBox1.Width = base.Width - 6;
        }

        private void 圆角TextBox_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true and it exists; base.Dispose
            // runs either way.
            if (!disposing || this.components == null)
            {
                base.Dispose(disposing);
                return;
            }
            this.components.Dispose();
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.textBox1 = new global::System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new global::System.Drawing.Point(4, 2);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new global::System.Drawing.Size(231, 14);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new global::System.EventHandler(this.textBox1_TextChanged);
            // 
            // _c_textBox1
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.Transparent;
            this.Controls.Add(this.textBox1);
            this.Name = "_c_textBox1";
            this.Size = new global::System.Drawing.Size(508, 74);
            this.Load += new global::System.EventHandler(this.圆角TextBox_Load);
            this.Paint += new global::System.Windows.Forms.PaintEventHandler(this.圆角TextBox_Paint);
            this.Resize += new global::System.EventHandler(this.圆角TextBox_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components = null;
        private TextBox textBox1;
    }
}
