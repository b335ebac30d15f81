/*
 * A TextBox subclass that draws a one-pixel border in two ways: chhui draws it on demand in the
 * BorderColor shown in the designer, while OnPaint draws a fixed green border.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan.solvonix
{
    public class _c_textBoxB : System.Windows.Forms.TextBox
    {
        public _c_textBoxB(IContainer container)
        {
            // Adding the control to the container lets the container dispose it along with its
            // other components.
            container.Add(this);
            InitializeComponent();
        }

        [Category("自定义分组")]
        [Description("边框颜色")]
        [Browsable(true)]
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

       
        /// <summary>
        /// Defaults to black and is read only by chhui, not by OnPaint.
        /// </summary>
        Color borderColor= Color.Black;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // _c_textBox2
            // 
            this.Name = "_c_textBox2";
            this.Size = new System.Drawing.Size(262, 150);
            this.ResumeLayout(false);

        }

        public void chhui() 
        {
            // Drawing through the window handle happens outside a paint cycle, so the border lasts
            // only until the next repaint.
            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(this.Handle);
            System.Drawing.Pen p = new System.Drawing.Pen(BorderColor, 1);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Subtracting one keeps the right and bottom edges inside the control; at 262x150 the
            // rectangle ends at 261,149.
            g.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
            p.Dispose();
        }


        protected override void OnPaint(PaintEventArgs e)
        {

            // All four sides use the same green, width 1 and solid style, and base.OnPaint is not
            // called.
            ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, Color.FromArgb(44, 173, 78), 1, ButtonBorderStyle.Solid, Color.FromArgb(44, 173, 78), 1, ButtonBorderStyle.Solid, Color.FromArgb(44, 173, 78), 1, ButtonBorderStyle.Solid, Color.FromArgb(44, 173, 78), 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
           
                if (components != null)
                {
                    components.Dispose();
                }
               
            }
            // The base cleanup runs whether disposing is true or false.
            base.Dispose(disposing);

        }

        private System.ComponentModel.IContainer components = null;
    }
}
