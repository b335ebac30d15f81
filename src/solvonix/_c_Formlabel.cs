/*
 * A WinForms user control that shows a text label with a close button hidden at its right edge,
 * and reports clicks, hovers and closes to its host through the three public delegate fields.
 * Hovering the label or the control shows a hover background image unless the click image is
 * already shown, reveals the close button, and passes id, text and the current image to after.
 * Clicking recolors the label, sets the click image, shows the button and then calls choice. The
 * close button calls aclose. The host must assign all three delegates and set id and text before
 * the user interacts, because the handlers invoke the delegates directly.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using zenmeVan;
using zenmeVan.solvonix;
using System.Drawing;
using System.Resources;
using zenmeVan.Properties;
using System.IO;
using System.Drawing.Imaging;

namespace zenmeVan.solvonix
{
    public class _c_Formlabel : UserControl
    {
        [System.ComponentModel.Description("点击列表时")]
        public ParocessDelegate choice;
        [System.ComponentModel.Description("点击图片关闭时")]
        public ParocessDelegateb aclose;
        [System.ComponentModel.Description("鼠标经过列表时")]
        public ParocessDelegatec after;
        public System.Windows.Forms.Label label1;
        public UcBtn ucBtn1;
        public delegate void ParocessDelegate(string id, string text);
        public delegate void ParocessDelegateb(string id);
        public delegate void ParocessDelegatec(string id, string text, System.Drawing.Image ima);
        public string id = "";
        public string text = "";
        public Color textColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }
        public Color textColorclick
        {
            get { return _textColorclick; }
            set { _textColorclick = value; }
        }
        /// <summary>
        /// The designer colors the label white. On Load the label switches to _textColor, and a
        /// click switches it to _textColorclick. Changing textColor after Load does not recolor the
        /// label.
        /// </summary>
        private Color _textColor = Color.FromArgb(255, 255, 255);//记录原色
        private Color _textColorclick = Color.FromArgb(0, 0, 0);//单击后
        private System.ComponentModel.IContainer components = null;
        public _c_Formlabel()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
            InitializeComponent();
        }

        private void _c_Formlabel_Load(object sender, EventArgs e)
        {
            this.label1.ForeColor = this.textColor;
        }

        private void ucBtn1_Load(object sender, EventArgs e)
        {
        }

        private void _c_Formlabel_MouseLeave(object sender, EventArgs e)
        {

        }

        private void ucBtn1_uMouseClick(object sender, EventArgs e)
        {
            this.aclose(this.id);
        }

        private void label1_Click(object sender, EventArgs e)
        {
            this.label1.ForeColor = this._textColorclick;
            System.Drawing.Image defaultIMG = (System.Drawing.Image)Properties.Resources.ResourceManager.GetObject("dialog_no_xx24", Properties.Resources.Culture);
            this.BackgroundImage = defaultIMG;
            this.ucBtn1.Visible = true;
            // choice runs last, so the host sees the label already recolored and the close button
            // visible.
            this.choice(this.id, this.text);
        }

        private void _c_Formlabel_MouseEnter1(object sender, EventArgs e)
        {
            System.Drawing.Image clickIMG = (System.Drawing.Image)Properties.Resources.ResourceManager.GetObject("dialog_no_xx24", Properties.Resources.Culture);
            System.Drawing.Image defaultIMG = (System.Drawing.Image)Properties.Resources.ResourceManager.GetObject("dialog_yes_xx24", Properties.Resources.Culture);
            // The fresh resource image is compared by its encoded bytes, not by reference. If the
            // background already shows the click image, it stays and is passed to after. Otherwise
            // the hover image is set and passed.
            if (this.BackgroundImage != null && compareImags(this.BackgroundImage, clickIMG))
            {
                defaultIMG = clickIMG;
            }
            else
            {
                this.BackgroundImage = defaultIMG;
            }
            this.ucBtn1.Visible = true;
            this.after(this.id, this.text, defaultIMG);
        }

        #region 比较2个图片是否一致
        /// <summary>
        /// Both images are re-encoded as BMP into memory and compared byte by byte. Any difference
        /// in length or in any byte returns false.
        /// </summary>
        private bool compareImags(System.Drawing.Image ori, System.Drawing.Image des)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.MemoryStream os = new System.IO.MemoryStream();
            ori.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            des.Save(os, System.Drawing.Imaging.ImageFormat.Bmp);
            // GetBuffer returns each stream's internal array, which can be longer than the bytes
            // written. The whole array, including that spare capacity, takes part in the
            // comparison.
            byte[] oriData = ms.GetBuffer();
            byte[] desData = os.GetBuffer();
            if (oriData.Length != desData.Length)//如果两图片数组的长度不相等，则表示两图片不相等  
            {
                return false;
            }
            for (int i = 0; i < oriData.Length; i++)//依次比较两图片数组的元素值  
            {
                if (oriData[i] != desData[i])//如果当前比较的两元素值不相等，则表示两图片不相等  
                {
                    return false;
                }
            }
            return true;//两图片数组的长度相等，且两数组的元素值都相等，则表示两图片相等
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label sits at (3,7) and the 32x29 close button at x=321 inside the 349x29 control.
        /// The button is anchored top-right so it follows the control's right edge. The control's
        /// own Click and MouseEnter reuse the label's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.ucBtn1 = new UcBtn();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            this.label1.MouseEnter += new System.EventHandler(this._c_Formlabel_MouseEnter1);
            this.label1.MouseLeave += new System.EventHandler(this._c_Formlabel_MouseLeave);
            // 
            // ucBtn1
            // 
            this.ucBtn1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucBtn1.BackColor = System.Drawing.Color.Transparent;
            this.ucBtn1.Location = new System.Drawing.Point(321, 0);
            this.ucBtn1.Margin = new System.Windows.Forms.Padding(0);
            this.ucBtn1.Name = "ucBtn1";
            this.ucBtn1.Size = new System.Drawing.Size(32, 29);
            this.ucBtn1.TabIndex = 1;
            this.ucBtn1.uPicDisable = ResourceStrings.StringLookup.GetString(5964);
            this.ucBtn1.uPicOrg = ResourceStrings.StringLookup.GetString(5964);
            this.ucBtn1.uPicOver = ResourceStrings.StringLookup.GetString(5964);
            this.ucBtn1.Visible = false;
            this.ucBtn1.uMouseClick += new System.EventHandler(this.ucBtn1_uMouseClick);
            this.ucBtn1.Load += new System.EventHandler(this.ucBtn1_Load);
            // 
            // _c_Formlabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucBtn1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "_c_Formlabel";
            this.Size = new System.Drawing.Size(349, 29);
            this.Load += new System.EventHandler(this._c_Formlabel_Load);
            this.Click += new System.EventHandler(this.label1_Click);
            this.MouseEnter += new System.EventHandler(this._c_Formlabel_MouseEnter1);
            this.MouseLeave += new System.EventHandler(this._c_Formlabel_MouseLeave);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
