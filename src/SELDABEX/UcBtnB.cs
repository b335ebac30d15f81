/*
 * An image button: a picture box, resized to fill the control, shows one of three resource images
 * picked by name, for normal, hover and disabled. Mouse enter and leave swap the hover and normal
 * images, and enabling or disabling picks the normal or disabled one. A click on the picture is
 * raised as uMouseClick and as the control's own Click.
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.Drawing;
using zenmeVan;

namespace SELDABEX
{
    public partial class UcBtnB : UserControl
    {
        /// <summary>
        /// Resource names for each state; an empty name means that state has no image of its own.
        /// </summary>
        private string Nor_Pic = "", Over_Pic = "", Disable_Pic = "";
        public UcBtnB()
        {
            InitializeComponent();
        }

        public event EventHandler uMouseClick;
        public string uToolTipText
        { 
            get { return Tool_Tip.GetToolTip(this.Main_Pic); }
            set { Tool_Tip.SetToolTip(this.Main_Pic, value); } 
        }
        public string uText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
        public string uPicOrg
        {
            get { return Nor_Pic; }
            // Only the normal image is shown at once; the hover and disabled names are read later,
            // when their events fire.
            set { Nor_Pic = value; this.Main_Pic.BackgroundImage = getImg(Nor_Pic); }
        }
        public string uPicOver
        {
            get { return Over_Pic; }
            set { Over_Pic = value; }
        }
        public string uPicDisable
        {
            get { return Disable_Pic; }
            set { Disable_Pic = value; }
        }
        private void UcBtn_Load(object sender, EventArgs e)
        {
            // Applies the image for the current state, so a control that loads disabled shows its
            // disabled image.
            UcBtn_EnabledChanged(this, EventArgs.Empty);
        }

        private void UcBtn_Resize(object sender, EventArgs e)
        {
            Main_Pic.Width = this.Width;
            Main_Pic.Height = this.Height;
        }

        private void Main_Pic_Click(object sender, EventArgs e)
        {
            if (uMouseClick != null) uMouseClick(sender, e);
            // uMouseClick gets the picture box as sender, while Click gets a left-button
            // MouseEventArgs built from the cursor's screen position.
            this.OnClick(new MouseEventArgs(MouseButtons.Left, 1, Control.MousePosition.X, Control.MousePosition.Y, 0));
        }

        private void Main_Pic_MouseEnter(object sender, EventArgs e)
        {
            if (this.Enabled == false || Over_Pic == "") return;
            Main_Pic.BackgroundImage = getImg(Over_Pic);
        }

        private void Main_Pic_MouseLeave(object sender, EventArgs e)
        {
            if (this.Enabled == false) return;
            Main_Pic.BackgroundImage = getImg(Nor_Pic);
        }

        private void UcBtn_EnabledChanged(object sender, EventArgs e)
        {
            if (this.Enabled == true)
            {
                Main_Pic.BackgroundImage = getImg(Nor_Pic);
            }
            else if (Disable_Pic != "")
            {
                Main_Pic.BackgroundImage = getImg(Disable_Pic);
            }
        }
        private Image getImg(string img)
        {
            try
            {
                // An unknown name gives null from GetObject, and a null name throws and is caught
                // here, so the picture is cleared in both cases.
                return (Image)zenmeVan.Properties.Resources.ResourceManager.GetObject(img, zenmeVan.Properties.Resources.Culture);
            }
            catch
            {
                return null;
            }
        }

        private void Main_Pic_MouseHover(object sender, EventArgs e)
        {

        }
    }
}
