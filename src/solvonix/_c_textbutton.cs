/*
 * Implements a clickable text button: a full-size picture box stretches its image and paints
 * A_text over it using A_Fonta, A_Colora and two offsets, while a smaller picture box can float
 * above it. Clicks on either picture box are forwarded to this control's own Click event. The
 * A_pictureBox2 properties read and write the small box directly, so they work only after
 * InitializeComponent has created it. When A_circular is true at Load, the control is clipped to a
 * rounded rectangle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace zenmeVan.solvonix
{
    public partial class _c_textbutton : UserControl
    {
        /// <summary>
        /// This hides the inherited Click, so subscribers get only clicks forwarded from the two
        /// picture boxes, with the clicked box as sender. InitializeComponent also attaches the
        /// empty _c_textbutton_Click to it, so the handler list is not null after construction.
        /// </summary>
        public event EventHandler Click;

        [Browsable(true)]
        [Category("09wl")]
        [Description("文字显示样式")]
        public Font A_Fonta { get; set; } = new global::System.Drawing.Font("微软雅黑", 8f, FontStyle.Regular);

        [Category("09wl")]
        [Description("字体颜色")]
        [Browsable(true)]
        public Color A_Colora { get; set; } = Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue);

        /// <summary>
        /// Only stores the string; nothing here repaints, so a new value appears at pictureBox1's
        /// next Paint.
        /// </summary>
        [Category("09wl")]
        [Browsable(true)]
        [Description("显示文字")]
        public string A_text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        /// <summary>
        /// Entry [0] is the X offset and [1] is the Y offset, in pixels, used when the text is
        /// drawn. Both are parsed with the current culture on every paint, so a non-numeric entry
        /// throws FormatException and fewer than two entries throw IndexOutOfRangeException.
        /// </summary>
        [Browsable(true)]
        [Description("字体与边框间距右侧 顶部")]
        [Category("09wl")]
        public string[] BorderPadding { get; set; } = new string[]
        {
            "0",
            "0"
        };

        /// <summary>
        /// Checked only in the Load handler; changing it after Load leaves the region as it is
        /// unless SetWindowRegion is called.
        /// </summary>
        [Description("是否是圆角")]
        [Browsable(true)]
        [Category("09wl")]
        public bool A_circular
        {
            get
            {
                return this.circular;
            }
            set
            {
                this.circular = value;
            }
        }

        /// <summary>
        /// This and the following A_pictureBox2 properties keep no state of their own and pass
        /// straight through to pictureBox2.
        /// </summary>
        [Description("是否显示小图片")]
        [Browsable(true)]
        [Category("09wl")]
        public bool A_pictureBox2bool
        {
            get
            {
                return this.pictureBox2.Visible;
            }
            set
            {
                this.pictureBox2.Visible = value;
            }
        }

        [Browsable(true)]
        [Category("09wl")]
        [Description("小图片")]
        public Image A_pictureBox2img
        {
            get
            {
                return this.pictureBox2.Image;
            }
            set
            {
                this.pictureBox2.Image = value;
            }
        }

        [Browsable(true)]
        [Description("位置")]
        [Category("09wl")]
        public DockStyle A_pictureBox2Dock
        {
            get
            {
                return this.pictureBox2.Dock;
            }
            set
            {
                this.pictureBox2.Dock = value;
            }
        }

        [Description("位置和大小")]
        [Category("09wl")]
        [Browsable(true)]
        public PictureBoxSizeMode A_pictureBox2SizeMode
        {
            get
            {
                return this.pictureBox2.SizeMode;
            }
            set
            {
                this.pictureBox2.SizeMode = value;
            }
        }

        [Browsable(true)]
        [Category("09wl")]
        [Description("位置和大小")]
        public Size A_pictureBox2Size
        {
            get
            {
                return this.pictureBox2.Size;
            }
            set
            {
                this.pictureBox2.Size = value;
            }
        }

        [Description("与容器边沿")]
        [Category("09wl")]
        [Browsable(true)]
        public AnchorStyles A_pictureBox2Anchor
        {
            get
            {
                return this.pictureBox2.Anchor;
            }
            set
            {
                this.pictureBox2.Anchor = value;
            }
        }

        [Category("09wl")]
        [Browsable(true)]
        [Description("与容器边沿")]
        public Point A_pictureBox2Location
        {
            get
            {
                return this.pictureBox2.Location;
            }
            set
            {
                this.pictureBox2.Location = value;
            }
        }

        /// <summary>
        /// The pass-through properties dereference pictureBox2, so InitializeComponent must run
        /// before any of them is used.
        /// </summary>
        public _c_textbutton()
        {
            this.circular = false;
            this.components = null;
            this.InitializeComponent();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // The text is painted after pictureBox1 draws its image, so it appears on top of the
            // stretched picture, anchored at the BorderPadding offsets.
            e.Graphics.DrawString(this.A_text, this.A_Fonta, new SolidBrush(this.A_Colora), float.Parse(this.BorderPadding[0]), float.Parse(this.BorderPadding[1]));
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            EventHandler click = this.Click;
            if (click == null)
            {
                return;
            }
            click(sender, e);
        }

        private void _c_textbutton_Click(object sender, EventArgs e)
        {
        }

        private void _c_textbutton_Load(object sender, EventArgs e)
        {
            if (this.A_circular)
            {
                // The region uses the size the control has at Load.
                this.SetWindowRegion();
            }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            EventHandler click = this.Click;
            if (click == null)
            {
                return;
            }
            click(sender, e);
        }

        /// <summary>
        /// A later resize keeps the old shape. For example, the default 343×167 control gets a
        /// 343×167 rounded region, and anything outside it is neither drawn nor clickable.
        /// </summary>
        public void SetWindowRegion()
        {
            Rectangle rectangle = new global::System.Drawing.Rectangle(0, 0, base.Width, base.Height);
            GraphicsPath graphicsPath = this.CreateRoundedPath(rectangle, 10);
            base.Region = new global::System.Drawing.Region(graphicsPath);
        }

        /// <summary>
        /// radius is the side of each corner's bounding square, so each arc's radius is half of it.
        /// For 343×167 bounds with radius 10, the squares sit at (0,0), (333,0), (333,157) and
        /// (0,157). The arcs run clockwise from the top-left corner, consecutive arcs are joined by
        /// straight edges, and CloseFigure adds the left edge.
        /// </summary>
        private GraphicsPath CreateRoundedPath(Rectangle bounds, int radius)
        {
            Rectangle rectangle = new global::System.Drawing.Rectangle(bounds.Location, new Size(radius, radius));
            GraphicsPath graphicsPath = new global::System.Drawing.Drawing2D.GraphicsPath();
            graphicsPath.AddArc(rectangle, 180f, 90f);
            rectangle.X = bounds.Right - radius;
            graphicsPath.AddArc(rectangle, 270f, 90f);
            rectangle.Y = bounds.Bottom - radius;
            graphicsPath.AddArc(rectangle, 0f, 90f);
            rectangle.X = bounds.Left;
            graphicsPath.AddArc(rectangle, 90f, 90f);
            graphicsPath.CloseFigure();
            return graphicsPath;
        }

        protected override void Dispose(bool disposing)
        {
            // Base disposal then releases the child picture boxes with the control.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private string text = "";

        private bool circular;

        private IContainer components;

    }
}
