/*
 * A hidden form used mainly as a holder for static colour helpers, which blend a colour onto
 * white, pack and unpack colours as integers with red in the low byte, and convert between hex
 * strings and Color values. The helpers share no state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace zenmeVan
{
	public class Form2 : Form
	{
		public Form2()
		{
			this.InitializeComponent();
			this.Visible = false;
		}

		private void Form2_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Blends each channel over white: with A=128 and R=0, 128/255*0 + (127/255)*255 = 127. The
		/// result is opaque.
		/// </summary>
		public static Color BlendColor(Color argb)
		{
			Color color = Color.White;
			byte a = argb.A;
			int red = Convert.ToInt32((double)a / 255.0 * (double)argb.R + (1.0 - (double)a / 255.0) * (double)color.R);
			int green = Convert.ToInt32((double)a / 255.0 * (double)argb.G + (1.0 - (double)a / 255.0) * (double)color.G);
			int blue = Convert.ToInt32((double)a / 255.0 * (double)argb.B + (1.0 - (double)a / 255.0) * (double)color.B);
			return Color.FromArgb(red, green, blue);
		}

		/// <summary>
		/// Reads red from bits 0–7, green from bits 8–15 and blue from bits 16–23, and ignores
		/// higher bits. ParseRGB packs them back the same way.
		/// </summary>
		public static Color RGB(int color)
		{
			int red = 255 & color;
			int green = 65280 & color;
			green >>= 8;
			int blue = 16711680 & color;
			blue >>= 16;
			return Color.FromArgb(red, green, blue);
		}

		public static uint ParseRGB(Color color)
		{
			return (uint)color.B << 16 | (uint)((ushort)((int)color.G << 8 | (int)color.R));
		}

		/// <summary>
		/// Skips the first character and reads four hex pairs as alpha, red, green and blue, so the
		/// string needs nine characters. Shorter or unparsable text falls back to black.
		/// </summary>
		public static Color colorHx16toRGB(string strHxColor)
		{
			Color color;
			try
			{
				if (strHxColor.Length == 0)
				{
					color = Color.FromArgb(0, 0, 0);
				}
				else
				{
					color = Color.FromArgb(int.Parse(strHxColor.Substring(1, 2), NumberStyles.AllowHexSpecifier), int.Parse(strHxColor.Substring(3, 2), NumberStyles.AllowHexSpecifier), int.Parse(strHxColor.Substring(5, 2), NumberStyles.AllowHexSpecifier), int.Parse(strHxColor.Substring(7, 2), NumberStyles.AllowHexSpecifier));
				}
			}
			catch
			{
				color = Color.FromArgb(0, 0, 0);
			}
			return color;
		}

		public static string colorRGBtoHx16(int R, int G, int B)
		{
			return ColorTranslator.ToHtml(Color.FromArgb(R, G, B));
		}

		private void panel3_Paint(object sender, PaintEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.RosyBrown;
			this.ClientSize = new Size(184, 112);
			this.ForeColor = SystemColors.ControlText;
			this.Name = "Form2";
			this.Text = "Form2";
			this.Load += this.Form2_Load;
			this.ResumeLayout(false);
		}

		private IContainer components = null;
	}
}
