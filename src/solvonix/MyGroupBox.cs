/*
 * A WinForms group box that draws its own frame in a settable border colour. OnPaint writes the
 * caption in ForeColor near the top-left, then draws five line segments around the control,
 * leaving a gap for the caption. Both constructors run the same setup.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace zenmeVan.solvonix
{
    public class MyGroupBox: GroupBox
    {
        /// <summary>
        /// Read on every paint; the setter does not invalidate, so a new colour shows on the next
        /// repaint.
        /// </summary>
        private Color m_BorderColor = Color.Black;
        private IContainer components = null;

        [Category("自定义分组")]
        [Browsable(true)]
        [Description("边框颜色")]
        public Color BorderColor
        {
            get
            {
                return m_BorderColor;
            }
            set
            {
                m_BorderColor = value;
            }
        }

        public MyGroupBox()
        { 
            Initialize();
        }

        public MyGroupBox(IContainer container)
        {
            container.Add(this);
            Initialize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The caption size sets the top edge at half the text height and the gap's width; for
            // text 40 wide and 14 high, the top line sits at y=7 and skips x=8 to 48.
            SizeF size = g.MeasureString(this.Text, this.Font);
            Pen pen = new Pen(this.m_BorderColor);
            SolidBrush brush = new SolidBrush(this.ForeColor);

            g.DrawString(this.Text, this.Font, brush, 10, 1);

            g.DrawLine(pen, 1, size.Height / 2, 8, size.Height / 2);
            g.DrawLine(pen, 8 + size.Width, size.Height / 2, this.Width - 2, size.Height / 2);

            g.DrawLine(pen, this.Width - 2, size.Height / 2, this.Width - 2, this.Height - 2);
            g.DrawLine(pen, 1, size.Height / 2, 1, this.Height - 2);

            g.DrawLine(pen, 1, this.Height - 2, this.Width - 2, this.Height - 2);
            // The pen and brush are created on every paint and released here.
            pen.Dispose();
            brush.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Initialize()
        {
            this.SuspendLayout();
            this.Name = "MyGroupBox";
            // Sets the default size, 299 by 150.
            this.Size = new System.Drawing.Size(299, 150);

            this.ResumeLayout(false);
        }
    }
}
