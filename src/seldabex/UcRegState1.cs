/*
 * A Windows Forms control that shows a user name and a prompt on two rounded labels, plus a hidden
 * button that opens a web page. On load it turns the panel's back colour into an opaque colour for
 * both labels and stretches them to the control's width. Each panel repaint stretches them again.
 * A mouse press on the panel or on either label is raised through the control's own MouseDown
 * event, and ReSet fills in the label text.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace zenmeVan.seldabex
{
    public class UcRegState1 : UserControl
    {
        /// <summary>
        /// Holds the delegate chain for the MouseDown event declared below, which is separate from
        /// the base control's MouseDown.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MouseEventHandler MouseDownEvent;
        private Panel panel1;
        private RoundLabel label2;
        private RoundLabel label3;
        private Button WePrompt;
        /// <summary>
        /// Subscribing and unsubscribing use a compare-and-swap loop: if another thread changed the
        /// field between the read and the swap, the loop retries with the new chain, so no handler
        /// is lost.
        /// </summary>
        public event MouseEventHandler MouseDown
        {
            add
            {
                MouseEventHandler mouseEventHandler = MouseDownEvent;
                MouseEventHandler mouseEventHandler2;
                do
                {
                    mouseEventHandler2 = mouseEventHandler;
                    MouseEventHandler value2 = (MouseEventHandler)Delegate.Combine(mouseEventHandler2, value);
                    mouseEventHandler = Interlocked.CompareExchange(ref MouseDownEvent, value2, mouseEventHandler2);
                }
                while (mouseEventHandler != mouseEventHandler2);
            }
            remove
            {
                MouseEventHandler mouseEventHandler = MouseDownEvent;
                MouseEventHandler mouseEventHandler2;
                do
                {
                    mouseEventHandler2 = mouseEventHandler;
                    MouseEventHandler value2 = (MouseEventHandler)Delegate.Remove(mouseEventHandler2, value);
                    mouseEventHandler = Interlocked.CompareExchange(ref MouseDownEvent, value2, mouseEventHandler2);
                }
                while (mouseEventHandler != mouseEventHandler2);
            }
        }

        private System.ComponentModel.IContainer components = null;

        public UcRegState1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The button is only hidden here, when the prompt lacks the activation phrase; nothing
        /// here makes it visible. A null userPrompt throws at Contains.
        /// </summary>
        public void ReSet(string userName, string userPrompt)
        {
            label2.Text = "用户名：" + userName;
            bool flag = userPrompt.Contains("激活成功，有效期为");
            if (!flag)
            {
                WePrompt.Visible = false;
            }
            label3.Text = "用户名：" + userPrompt;
        }

        /// <summary>
        /// ToHtml yields "#RRGGBB" for an unnamed FromArgb colour, and parsing it back gives a
        /// colour with alpha 255, which is then blended.
        /// </summary>
        private void iis7UserReg1_Load(object sender, EventArgs e)
        {
            Color color = panel1.BackColor;
            string color16 = colorRGBtoHx16(color.R, color.G, color.B);
            color16 = color16.Replace("0x", "#");
            color = colorHx16toRGB(color16);
            color = BlendColor(color);
            label2.BackColor = color;
            label2.Width = this.Width;
            label3.BackColor = color;
            label3.Width = this.Width;
            label2.Font = new Font("微软雅黑", this.Font.Size, FontStyle.Bold);
            label3.Font = new Font("微软雅黑", this.Font.Size, FontStyle.Regular);
        }

        /// <summary>
        /// Composites the colour over white per channel: a*c + (1-a)*255, where a = A/255. For
        /// example, A=128 and R=108 give 0.502*108 + 0.498*255 ≈ 181.2, which becomes 181. The
        /// result is always opaque.
        /// </summary>
        public static Color BlendColor(Color argb)
        {
            Color tColor = Color.White;
            byte A = argb.A;
            int R = Convert.ToInt32(((Convert.ToDouble(A) / Convert.ToDouble(255)) * Convert.ToDouble(argb.R)) + ((1 - (Convert.ToDouble(A) / Convert.ToDouble(255))) * Convert.ToDouble(tColor.R)));
            int G = Convert.ToInt32(((Convert.ToDouble(A) / Convert.ToDouble(255)) * Convert.ToDouble(argb.G)) + ((1 - (Convert.ToDouble(A) / Convert.ToDouble(255))) * Convert.ToDouble(tColor.G)));
            int B = Convert.ToInt32(((Convert.ToDouble(A) / Convert.ToDouble(255)) * Convert.ToDouble(argb.B)) + ((1 - (Convert.ToDouble(A) / Convert.ToDouble(255))) * Convert.ToDouble(tColor.B)));

            Color mixColor = Color.FromArgb(R, G, B);
            return mixColor;
        }

        public static string colorRGBtoHx16(int R, int G, int B)
        {
            string color16 = "";
            color16 = ColorTranslator.ToHtml(Color.FromArgb(R, G, B));
            return color16;
        }

        /// <summary>
        /// Expects "#RRGGBB" and reads characters 1–6 as hex pairs, so "#6CD861" gives (108, 216,
        /// 97). An empty string, null, a short string or bad hex all end in black.
        /// </summary>
        public static Color colorHx16toRGB(string strHxColor)
        {
            int R, G, B;
            Color cColor = Color.Black;
            try
            {
                if (strHxColor.Length == 0)
                {
                    cColor = Color.FromArgb(0, 0, 0);
                }
                else
                {
                    R = int.Parse(strHxColor.Substring(1, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                    G = int.Parse(strHxColor.Substring(3, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                    B = int.Parse(strHxColor.Substring(5, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                    cColor = Color.FromArgb(R, G, B);
                }
            }
            catch
            {
                cColor = Color.FromArgb(0, 0, 0);
            }
            return cColor;
        }

        /// <summary>
        /// Keeps both labels as wide as the control after any resize.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            label2.Width = this.Width;
            label3.Width = this.Width;
        }

        /// <summary>
        /// Forwards the press with the inner control as sender, not this control. The two label
        /// handlers below do the same.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownEvent?.Invoke(sender, e);
        }

        private void label3_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownEvent?.Invoke(sender, e);
        }

        private void label2_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDownEvent?.Invoke(sender, e);
        }

        private void WePrompt_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://shop.example");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The labels are created with the components container, so Dispose releases them with it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label2 = new RoundLabel(this.components);
            this.label3 = new RoundLabel(this.components);
            this.WePrompt = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(216)))), ((int)(((byte)(97)))));
            this.label2.Location = new System.Drawing.Point(0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(478, 20);
            this.label2.TabIndex = 1;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Radian = 20;
            this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label2_MouseDown);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.BorderColor = System.Drawing.Color.Empty;
            this.label2.Text = "用户名：";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(216)))), ((int)(((byte)(97)))));
            this.label3.Location = new System.Drawing.Point(0, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(478, 20);
            this.label3.TabIndex = 2;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Radian = 20;
            this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label3_MouseDown);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.BorderColor = System.Drawing.Color.Empty;
            this.label3.Text = "用户名：";
            // 
            // WePrompt
            // 
            this.WePrompt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.WePrompt.BackColor = System.Drawing.Color.WhiteSmoke;
            this.WePrompt.FlatAppearance.BorderSize = 0;
            this.WePrompt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.WePrompt.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WePrompt.Location = new System.Drawing.Point(402, 26);
            this.WePrompt.Name = "WePrompt";
            this.WePrompt.Size = new System.Drawing.Size(68, 19);
            this.WePrompt.TabIndex = 3;
            this.WePrompt.Text = "官方网址";
            this.WePrompt.UseVisualStyleBackColor = false;
            this.WePrompt.Visible = false;
            this.WePrompt.Click += new System.EventHandler(this.WePrompt_Click);
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(487, 55);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.panel1.Controls.Add(this.WePrompt);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // iis7UserReg1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Name = "iis7UserReg1";
            this.Size = new System.Drawing.Size(487, 55);
            this.Load += new System.EventHandler(this.iis7UserReg1_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
