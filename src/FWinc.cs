/*
 * Builds a borderless WinForms window that draws its own frame and caption. Thin docked panels
 * form the edges and a line under a custom title bar, and picture boxes serve as close, maximize
 * and minimize buttons. InitializeComponent creates and docks the controls and wires their events.
 * The Load handler Init then raises the buttons and calls ResetBtn, which sizes the edges and
 * places the buttons from the right. Public properties toggle or recolor these pieces; dragging
 * the title bar hands the move to Windows, while maximize and restore are done by hand with saved
 * bounds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace zenmeVan
{
    public class FWinc : Form
    {

        #region 属性

        /// <summary>
        /// Thickness in pixels that ResetBtn applies to each visible edge panel; setting
        /// BorderLine_Width alone resizes nothing until ResetBtn runs again.
        /// </summary>
        private int m_BorderLine_Width = 1;//边框厚度

        /// <summary>
        /// Bounds saved before a manual maximize, in the order width, height, top, left, and read
        /// back on restore.
        /// </summary>
        private int[] m_RestoreBounds = new int[4];

        /// <summary>
        /// The getter reports only the left edge's color, while the setter paints all five border
        /// panels alike.
        /// </summary>
        public Color ShowBorderColor
        {
            get {
                return leftBorderPanel.BackColor;
            }
            set {

                leftBorderPanel.BackColor = value;


                topBorderPanel.BackColor = value;


                rightBorderPanel.BackColor = value;


                bottomBorderPanel.BackColor = value;


                middleBorderPanel.BackColor = value;
            }
        }
        public bool BorderLine_上边框
        {
            get
            {
                return topBorderPanel.Visible;
            }
            set
            {
                topBorderPanel.Visible = value;
            }

        }
        public bool BorderLine_下边框
        {
            get
            {
                return bottomBorderPanel.Visible;
            }
            set
            {
                bottomBorderPanel.Visible = value;
            }
        }
        public bool BorderLine_左边框
        {
            get
            {
                return leftBorderPanel.Visible;
            }
            set
            {
                leftBorderPanel.Visible = value;
            }
        }
        public bool BorderLine_右边框
        {
            get
            {
                return rightBorderPanel.Visible;
            }
            set
            {
                rightBorderPanel.Visible = value;
            }
        }
        public int BorderLine_Width
        {
            get
            {
                return m_BorderLine_Width;
            }
            set
            {
                m_BorderLine_Width = value;
            }
        }
        /// <summary>
        /// Showing or hiding a button calls ResetBtn so the remaining buttons close up against the
        /// close button.
        /// </summary>
        public bool ShowMin
        {
            get
            {
                return minimizePictureBox.Visible;
            }
            set
            {
                minimizePictureBox.Visible = value;
                ResetBtn();
            }
        }
        public bool ShowMax
        {
            get
            {
                return maximizePictureBox.Visible;
            }
            set
            {
                maximizePictureBox.Visible = value;
                ResetBtn();
            }
        }
        public bool BorderLine_中边框
        {
            get
            {
                return middleBorderPanel.Visible;
            }
            set
            {
                middleBorderPanel.Visible = value;
            }
        }
        public bool ShowTitle
        {
            get { return titleBarPanel.Visible; }
            set { titleBarPanel.Visible = value; }
        }
        /// <summary>
        /// 四边边框
        /// </summary>
        public bool ShowBorderLine
        {
            get { return BorderLine_上边框; }
            // The chained assignment sets all four edges to the same value; the getter reports
            // only the top edge.
            set { BorderLine_上边框 = BorderLine_下边框 = BorderLine_左边框 = BorderLine_右边框 = value; }
        }
        public bool ShowMiddleLine
        {
            get { return BorderLine_中边框; }
            set { BorderLine_中边框 = value; }
        }


        #endregion

        #region 结构函数

        public FWinc()
        {
            InitializeComponent();


        }
        #endregion

        #region 自定义函数

        /// <summary>
        /// These two imports are used together by TitleBar_MouseDown to start a window move driven
        /// by the system.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// TitleBar_MouseDown sends WM_SYSCOMMAND with SC_MOVE plus HTCAPTION, giving wParam
        /// 0xF012, the system move command.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        #endregion

        /// <summary>
        /// Load handler: the buttons are raised in the title bar's z-order so they draw above any
        /// sibling they overlap, then ResetBtn does the first layout.
        /// </summary>
        private void Init(object sender, EventArgs e)
        {
            this.closePictureBox.BringToFront();
            this.maximizePictureBox.BringToFront();
            this.minimizePictureBox.BringToFront();
            ResetBtn();
        }

        /// <summary>
        /// Copies the form's Text to the title label, sets the thickness of each visible edge, and
        /// lays the buttons out right to left starting from close. For example, at width 551 with
        /// 23-pixel buttons, close lands at 526 and maximize at 503; minimize lands at 480 when
        /// maximize is visible, or at 503 when it is hidden, taking the freed slot.
        /// </summary>
        public void ResetBtn()
        {
            this.titleLabel.Text = this.Text;
            if (this.leftBorderPanel.Visible)
            {
                this.leftBorderPanel.Width = this.BorderLine_Width;
            }
            if (this.topBorderPanel.Visible)
            {
                this.topBorderPanel.Height = this.BorderLine_Width;
            }
            if (this.rightBorderPanel.Visible)
            {
                this.rightBorderPanel.Width = this.BorderLine_Width;
            }
            if (this.bottomBorderPanel.Visible)
            {
                this.bottomBorderPanel.Height = this.BorderLine_Width;
            }
            if (this.middleBorderPanel.Visible)
            {
                this.middleBorderPanel.Height = this.BorderLine_Width;
            }
            // Leaves a 2-pixel gap between the close button and the form's right edge.
            this.closePictureBox.Left = this.Width - this.closePictureBox.Width - 2;
            this.maximizePictureBox.Left = this.closePictureBox.Left - this.maximizePictureBox.Width;
            this.minimizePictureBox.Left = this.maximizePictureBox.Left - this.minimizePictureBox.Width;
            // This branch sets the final minimize position, so the value from the line above is
            // replaced either way.
            if (this.maximizePictureBox.Visible)
            {
                this.minimizePictureBox.Left = this.closePictureBox.Left - this.maximizePictureBox.Width - this.minimizePictureBox.Width;
            }
            else
            {
                this.minimizePictureBox.Left = this.closePictureBox.Left - this.minimizePictureBox.Width;
            }
        }

        /// <summary>
        /// A double-click on the caption goes through the same toggle as the maximize button.
        /// </summary>
        private void TitleBar_DoubleClick(object sender, EventArgs e)
        {
            this.needMax();
        }

        /// <summary>
        /// Acts only while the maximize button is visible, and treats the form as maximized when
        /// its width equals the primary screen's working-area width. Example: a 551x450 form at
        /// left 100, top 200 on a 1920x1040 working area saves {551,450,200,100}, moves to 0,0 and
        /// grows to 1920x1040; the next call restores the saved values.
        /// </summary>
        private void needMax()
        {
            if (this.maximizePictureBox.Visible)
            {
                if (this.Width == Screen.PrimaryScreen.WorkingArea.Width)
                {
                    this.Width = m_RestoreBounds[0];
                    this.Height = m_RestoreBounds[1];
                    this.Top = m_RestoreBounds[2];
                    this.Left = m_RestoreBounds[3];
                }
                else
                {
                    m_RestoreBounds[0] = this.Width;
                    m_RestoreBounds[1] = this.Height;
                    m_RestoreBounds[2] = this.Top;
                    m_RestoreBounds[3] = this.Left;
                    this.Top = 0;
                    this.Left = 0;
                    this.Width = Screen.PrimaryScreen.WorkingArea.Width;
                    this.Height = Screen.PrimaryScreen.WorkingArea.Height;
                }
            }
        }

        /// <summary>
        /// The second press of a double-click (Clicks &gt; 1) toggles maximize. A single press
        /// releases mouse capture and sends the move command, so the window follows the pointer
        /// until the button is released.
        /// </summary>
        private void TitleBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks > 1)
            {
                this.needMax();
            }
            else
            {
                FWinc.ReleaseCapture();
                FWinc.SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            }
        }

        /// <summary>
        /// Uses WindowState rather than bounds, so restoring from minimized is handled by Windows.
        /// </summary>
        private void MinSize(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Same toggle as needMax but without the visibility check; it is reached through the
        /// maximize button's Click.
        /// </summary>
        private void MaxSize(object sender, EventArgs e)
        {
            if (this.Width == Screen.PrimaryScreen.WorkingArea.Width)
            {
                this.Width = m_RestoreBounds[0];
                this.Height = m_RestoreBounds[1];
                this.Top = m_RestoreBounds[2];
                this.Left = m_RestoreBounds[3];
            }
            else
            {
                m_RestoreBounds[0] = this.Width;
                m_RestoreBounds[1] = this.Height;
                m_RestoreBounds[2] = this.Top;
                m_RestoreBounds[3] = this.Left;
                this.Top = 0;
                this.Left = 0;
                this.Width = Screen.PrimaryScreen.WorkingArea.Width;
                this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            }
        }

        /// <summary>
        /// The hover handlers swap button images by resource name from Properties.Resources; each
        /// Enter has a matching Leave that sets the resting image.
        /// </summary>
        private void ClosePictureBox_MouseEnter(object sender, EventArgs e)
        {
            this.closePictureBox.Image = (Image)Properties.Resources.ResourceManager.GetObject("Minimize", Properties.Resources.Culture);
        }

        private void MinimizePictureBox_MouseEnter(object sender, EventArgs e)
        {
            this.minimizePictureBox.Image = (Image)Properties.Resources.ResourceManager.GetObject("Goodsale4", Properties.Resources.Culture);
        }

        private void ClosePictureBox_MouseLeave(object sender, EventArgs e)
        {
            this.closePictureBox.Image = (Image)Properties.Resources.ResourceManager.GetObject("Min", Properties.Resources.Culture);
        }

        private void MinimizePictureBox_MouseLeave(object sender, EventArgs e)
        {
            this.minimizePictureBox.Image = (Image)Properties.Resources.ResourceManager.GetObject("Maxomize", Properties.Resources.Culture);
        }

        private void MaximizePictureBox_MouseLeave(object sender, EventArgs e)
        {
            this.maximizePictureBox.Image = (Image)Properties.Resources.ResourceManager.GetObject("Canel", Properties.Resources.Culture);
        }

        /// <summary>
        /// Disposes the components container when disposing and one exists, then lets Form release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Close raises the usual FormClosing events, so a handler there can cancel it.
        /// </summary>
        private void ClosePictureBox_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MaximizePictureBox_MouseEnter(object sender, EventArgs e)
        {
            this.maximizePictureBox.Image = (Image)Properties.Resources.ResourceManager.GetObject("Canel1", Properties.Resources.Culture);
        }

        /// <summary>
        /// 取不到的资源为 null（空白），不抛异常
        /// </summary>
        private sealed class 资源 : System.ComponentModel.ComponentResourceManager
        {
            public 资源(Type t) : base(t) { }
            /// <summary>
            /// Catches only MissingManifestResourceException, so an absent resource yields null and
            /// leaves the control blank instead of failing construction; any other exception still
            /// propagates.
            /// </summary>
            public override object GetObject(string name)
            {
                try { return base.GetObject(name); } catch (System.Resources.MissingManifestResourceException) { return null; }
            }
        }

        #region IContainer的自定义实现

        /// <summary>
        /// Container released in Dispose; it stays null until something assigns it.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        #endregion

        #region 重绘表单边框



        /// <summary>
        /// Docking runs in reverse add order: the left border is added last, so it docks first and
        /// spans the full height. The top, right and bottom borders follow, then the 27-pixel title
        /// bar, then the middle line just below it at y 29.
        /// </summary>
        private Panel leftBorderPanel;
        private Panel topBorderPanel;
        private Panel rightBorderPanel;
        private Panel bottomBorderPanel;
        private Panel titleBarPanel;
        private Panel middleBorderPanel;
        private PictureBox closePictureBox;
        private PictureBox minimizePictureBox;
        private PictureBox maximizePictureBox;
        private PictureBox logoPictureBox;
        private Label titleLabel;


        /// <summary>
        /// Creates a borderless 551x450 form with a green background, four 2-pixel black edges, a
        /// title bar and a middle line. The minimize and maximize buttons start hidden. Images go
        /// through 资源, so missing ones come back null. Load is wired to Init.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new 资源(typeof(zenmeVan.Properties.Resources));
          

            #region UI设计

            
          
            this.leftBorderPanel = new System.Windows.Forms.Panel();
            this.topBorderPanel = new System.Windows.Forms.Panel();
            this.rightBorderPanel = new System.Windows.Forms.Panel();
            this.bottomBorderPanel = new System.Windows.Forms.Panel();
            this.titleBarPanel = new System.Windows.Forms.Panel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.middleBorderPanel = new System.Windows.Forms.Panel();
            this.closePictureBox = new System.Windows.Forms.PictureBox();
            this.minimizePictureBox = new System.Windows.Forms.PictureBox();
            this.maximizePictureBox = new System.Windows.Forms.PictureBox();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.titleBarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.closePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimizePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maximizePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            //
            // leftBorderPanel
            //
            this.leftBorderPanel.BackColor = System.Drawing.Color.Black;
            this.leftBorderPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftBorderPanel.Location = new System.Drawing.Point(0, 0);
            this.leftBorderPanel.Name = "leftBorderPanel";
            this.leftBorderPanel.Size = new System.Drawing.Size(2, 450);
            this.leftBorderPanel.TabIndex = 0;
            //
            // topBorderPanel
            //
            this.topBorderPanel.BackColor = System.Drawing.Color.Black;
            this.topBorderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topBorderPanel.Location = new System.Drawing.Point(2, 0);
            this.topBorderPanel.Name = "topBorderPanel";
            this.topBorderPanel.Size = new System.Drawing.Size(549, 2);
            this.topBorderPanel.TabIndex = 1;
            //
            // rightBorderPanel
            //
            this.rightBorderPanel.BackColor = System.Drawing.Color.Black;
            this.rightBorderPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightBorderPanel.Location = new System.Drawing.Point(549, 2);
            this.rightBorderPanel.Name = "rightBorderPanel";
            this.rightBorderPanel.Size = new System.Drawing.Size(2, 448);
            this.rightBorderPanel.TabIndex = 2;
            //
            // bottomBorderPanel
            //
            this.bottomBorderPanel.BackColor = System.Drawing.Color.Black;
            this.bottomBorderPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomBorderPanel.Location = new System.Drawing.Point(2, 448);
            this.bottomBorderPanel.Name = "bottomBorderPanel";
            this.bottomBorderPanel.Size = new System.Drawing.Size(547, 2);
            this.bottomBorderPanel.TabIndex = 3;
            //
            // titleBarPanel
            //
            this.titleBarPanel.BackColor = System.Drawing.Color.Transparent;
            this.titleBarPanel.Controls.Add(this.titleLabel);
            this.titleBarPanel.Controls.Add(this.closePictureBox);
            this.titleBarPanel.Controls.Add(this.minimizePictureBox);
            this.titleBarPanel.Controls.Add(this.maximizePictureBox);
            this.titleBarPanel.Controls.Add(this.logoPictureBox);
            this.titleBarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBarPanel.Location = new System.Drawing.Point(2, 2);
            this.titleBarPanel.Name = "titleBarPanel";
            this.titleBarPanel.Size = new System.Drawing.Size(547, 27);
            this.titleBarPanel.TabIndex = 4;
            this.titleBarPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseDown);
            //
            // titleLabel
            //
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new System.Drawing.Point(11, 5);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(0, 12);
            this.titleLabel.TabIndex = 28;
            //
            // middleBorderPanel
            //
            this.middleBorderPanel.BackColor = System.Drawing.Color.Black;
            this.middleBorderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.middleBorderPanel.Location = new System.Drawing.Point(2, 29);
            this.middleBorderPanel.Name = "middleBorderPanel";
            this.middleBorderPanel.Size = new System.Drawing.Size(547, 2);
            this.middleBorderPanel.TabIndex = 5;
            //
            // closePictureBox
            //
            this.closePictureBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.closePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("B7KkfZIZKG.Image")));
            this.closePictureBox.Location = new System.Drawing.Point(525, -1);
            this.closePictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.closePictureBox.Name = "closePictureBox";
            this.closePictureBox.Size = new System.Drawing.Size(23, 26);
            this.closePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.closePictureBox.TabIndex = 26;
            this.closePictureBox.TabStop = false;
            this.closePictureBox.Click += new System.EventHandler(this.ClosePictureBox_Click);
            this.closePictureBox.MouseEnter += new System.EventHandler(this.ClosePictureBox_MouseEnter);
            this.closePictureBox.MouseLeave += new System.EventHandler(this.ClosePictureBox_MouseLeave);
            //
            // minimizePictureBox
            //
            this.minimizePictureBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.minimizePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("vL8kg3w3Dh.Image")));
            this.minimizePictureBox.Location = new System.Drawing.Point(475, -1);
            this.minimizePictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.minimizePictureBox.Name = "minimizePictureBox";
            this.minimizePictureBox.Size = new System.Drawing.Size(23, 26);
            this.minimizePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.minimizePictureBox.TabIndex = 24;
            this.minimizePictureBox.TabStop = false;
            this.minimizePictureBox.Visible = false;
            this.minimizePictureBox.Click += new System.EventHandler(this.MinSize);
            this.minimizePictureBox.MouseEnter += new System.EventHandler(this.MinimizePictureBox_MouseEnter);
            this.minimizePictureBox.MouseLeave += new System.EventHandler(this.MinimizePictureBox_MouseLeave);
            //
            // maximizePictureBox
            //
            this.maximizePictureBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.maximizePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("L4DksjK5tl.Image")));
            this.maximizePictureBox.Location = new System.Drawing.Point(500, -1);
            this.maximizePictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.maximizePictureBox.Name = "maximizePictureBox";
            this.maximizePictureBox.Size = new System.Drawing.Size(23, 26);
            this.maximizePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.maximizePictureBox.TabIndex = 25;
            this.maximizePictureBox.TabStop = false;
            this.maximizePictureBox.Visible = false;
            this.maximizePictureBox.Click += new System.EventHandler(this.MaxSize);
            this.maximizePictureBox.MouseEnter += new System.EventHandler(this.MaximizePictureBox_MouseEnter);
            this.maximizePictureBox.MouseLeave += new System.EventHandler(this.MaximizePictureBox_MouseLeave);
            //
            // logoPictureBox
            //
            this.logoPictureBox.Location = new System.Drawing.Point(55, -1);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(100, 26);
            this.logoPictureBox.TabIndex = 27;
            this.logoPictureBox.TabStop = false;
            this.logoPictureBox.Visible = false;
            //
            // Form1
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(44, 173, 78);
            this.ClientSize = new System.Drawing.Size(551, 450);
            this.Controls.Add(this.middleBorderPanel);
            this.Controls.Add(this.titleBarPanel);
            this.Controls.Add(this.bottomBorderPanel);
            this.Controls.Add(this.rightBorderPanel);
            this.Controls.Add(this.topBorderPanel);
            this.Controls.Add(this.leftBorderPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Init);
            this.titleBarPanel.ResumeLayout(false);
            this.titleBarPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.closePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimizePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maximizePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);


            #endregion
    
        }






        #endregion

      
    }

}
