/*
 * A WinForms user control that stacks _c_Formlabel rows in a scrolling panel, each keyed by an id
 * string, and passes their click, close and hover events outward through its own choice, aclose
 * and after events. Add and ReplaceItem build each row with the control's current colors and with
 * its display text cut to Totalint characters. Before raising choice or after, the handlers clear
 * the highlight of other rows whose background image matches a given resource image, which
 * CompareTwoImg checks by serializing both images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using zenmeVan.Properties;
namespace zenmeVan.solvonix
{
	public class _c_Controllist : UserControl
	{
		/// <summary>
		/// Character limit for a row's visible text. It starts at 0, so until it is set, any
		/// non-empty text shows as just "...".
		/// </summary>
		private int _totalint;
		private bool _toolTipbool;
		private Color _textColor;
		/// <summary>
		/// Default click color, copied into each row when the row is created.
		/// </summary>
		private Color _textColorclick = Color.FromArgb(204, 229, 255);
		public int Totalheight = 30;
		private IContainer components = null;
		public Panel panel1;
		private ToolTip toolTip1;
		[Category("rentarel")]
		[Browsable(true)]
		[Description("点击列表时")]
		public event ParocessDelegate choice;
		[Category("rentarel")]
		[Browsable(true)]
		[Description("点击图片关闭时")]
		public event ParocessDelegateb aclose;
		[Category("rentarel")]
		[Description("鼠标经过列表时")]
		[Browsable(true)]
		public event ParocessDelegatec after;
		[Browsable(true)]
		[Description("文字显示数量")]
		[Category("rentarel")]
		public int Totalint
		{
			get
			{
				return this._totalint;
			}
			set
			{
				this._totalint = value;
			}
		}
		[Description("是否显示鼠标经过提示文字")]
		[Category("rentarel")]
		[Browsable(true)]
		public bool toolTipbool
		{
			get
			{
				return this._toolTipbool;
			}
			set
			{
				this._toolTipbool = value;
			}
		}
		[Category("rentarel")]
		[Description("text 文字背景颜色")]
		[Browsable(true)]
		public Color textColor
		{
			get
			{
				return this._textColor;
			}
			set
			{
				this._textColor = value;
			}
		}
		[Browsable(true)]
		[Description("text 点击文字背景颜色")]
		[Category("rentarel")]
		public Color textColorclick
		{
			get
			{
				return this._textColorclick;
			}
			set
			{
				this._textColorclick = value;
			}
		}
		public _c_Controllist()
		{
			this.InitializeComponent();
		}
		private void 窗口加载完毕(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Returns 0 in every case. Ids are not checked here, so adding the same id twice creates
		/// two rows.
		/// </summary>
		public int Add(string text, string id)
		{
			_c_Formlabel _c_Formlabel2 = new _c_Formlabel();
			_c_Formlabel2.Dock = DockStyle.Top;
			// Example: with Totalint 5, "Hello world" shows as "Hello...". The full string is
			// still stored in the row's text field.
			if (text.Length > this.Totalint)
			{
				_c_Formlabel2.label1.Text = text.Substring(0, this.Totalint) + "...";
			}
			else
			{
				_c_Formlabel2.label1.Text = text;
			}
			_c_Formlabel2.id = id;
			_c_Formlabel2.text = text;
			_c_Formlabel2.textColor = textColor;
			_c_Formlabel2.textColorclick = textColorclick;
			// Routing the row's events through this control's handlers lets other rows be reset
			// before the outward event is raised.
			_c_Formlabel2.choice += choicea;
			_c_Formlabel2.aclose += aclosea;
			_c_Formlabel2.after += aftera;
			panel1.Controls.Add(_c_Formlabel2);
			return 0;
		}
		/// <summary>
		/// Does nothing when no row has the id. The new row is appended to panel1.Controls rather
		/// than put back in the old row's place.
		/// </summary>
		public void ReplaceItem(string text, string id)
		{
			bool found = false;
			// Each child is cast to _c_Formlabel, so any other control type in panel1 makes this
			// loop throw.
			foreach (_c_Formlabel _c_Formlabel_local in panel1.Controls)
			{
				if (_c_Formlabel_local.id == id)
				{
					_c_Formlabel_local.Dispose();
					panel1.Controls.Remove(_c_Formlabel_local);
					found = true;
					// The loop must stop right after the removal, because the collection it is
					// enumerating has just changed.
					break;
				}
			}
			if (!found)
			{
				return;
			}
			_c_Formlabel _c_Formlabel2 = new _c_Formlabel();
			_c_Formlabel2.Dock = DockStyle.Top;
			if (text.Length > this.Totalint)
			{
				_c_Formlabel2.label1.Text = text.Substring(0, this.Totalint) + "...";
			}
			else
			{
				_c_Formlabel2.label1.Text = text;
			}
			_c_Formlabel2.id = id;
			_c_Formlabel2.text = text;
			_c_Formlabel2.textColor = textColor;
			_c_Formlabel2.textColorclick = textColorclick;
			_c_Formlabel2.choice += choicea;
			_c_Formlabel2.aclose += aclosea;
			_c_Formlabel2.after += aftera;
			panel1.Controls.Add(_c_Formlabel2);
		}

		public bool c_是否已经打开(string id, string text)
		{
			bool result = false;
			return result;
		}


		/// <summary>
		/// The clicked row keeps its look. Any other row whose background equals the "duihaoyuan"
		/// image gets its text color back, loses that background and has ucBtn1 hidden.
		/// </summary>
		public void choicea(string id, string text)
		{
			Image image = (Image)Resources.ResourceManager.GetObject("duihaoyuan", Resources.Culture);
			foreach (_c_Formlabel _c_Formlabel_local in panel1.Controls)
			{
				if (_c_Formlabel_local.BackgroundImage != null)
				{
					bool isChange = _c_Formlabel_local.id != id && CompareTwoImg(_c_Formlabel_local.BackgroundImage, image);
					if (isChange)
					{
						_c_Formlabel_local.label1.ForeColor = textColor;
						_c_Formlabel_local.BackgroundImage = null;
						_c_Formlabel_local.ucBtn1.Visible = false;
					}
				}
			}
			choice?.Invoke(id, text);
		}
		public void aclosea(string id)
		{
			aclose?.Invoke(id);
		}
		/// <summary>
		/// Works like choicea but matches the "zuoyouup" image. It can also attach the hover text
		/// as a tooltip.
		/// </summary>
		public void aftera(string id, string text, Image ima)
		{
			Image image = (Image)Resources.ResourceManager.GetObject("zuoyouup", Resources.Culture);
			foreach (_c_Formlabel _c_Formlabel_local in panel1.Controls)
			{
				if (_c_Formlabel_local.BackgroundImage != null)
				{
					bool isChange = _c_Formlabel_local.id != id && CompareTwoImg(_c_Formlabel_local.BackgroundImage, image);
					if (isChange)
					{
						_c_Formlabel_local.label1.ForeColor = textColor;
						_c_Formlabel_local.BackgroundImage = null;
						_c_Formlabel_local.ucBtn1.Visible = false;
					}
					else if (_c_Formlabel_local.id == id && toolTipbool)
					{
						// The tooltip is set on both the row and its label, so it shows whichever
						// of the two is under the pointer.
						toolTip1.SetToolTip(_c_Formlabel_local, text);
						toolTip1.SetToolTip(_c_Formlabel_local.label1, text);
					}
				}
			}
			image.Dispose();
			after?.Invoke(id, text, ima);
		}
		/// <summary>
		/// Saves both images as BMP into memory streams. They count as equal only when the buffers
		/// have the same length and match byte for byte.
		/// </summary>
		private bool CompareTwoImg(Image bmp1, Image bmp2)
		{
			MemoryStream memoryStream = new MemoryStream();
			MemoryStream memoryStream2 = new MemoryStream();
			bmp1.Save(memoryStream, ImageFormat.Bmp);
			bmp2.Save(memoryStream2, ImageFormat.Bmp);
			byte[] buffer = memoryStream.GetBuffer();
			byte[] buffer2 = memoryStream2.GetBuffer();
			if (buffer.Length != buffer2.Length)
			{
				return false;
			}
			for (int i = 0; i < buffer.Length; i++)
			{
				if (buffer[i] != buffer2[i])
				{
					return false;
				}
			}
			return true;
		}
		private void panel1_Paint(object sender, PaintEventArgs e)
		{
		}
		/// <summary>
		/// Unlike ReplaceItem, this removes the matching row from the panel without disposing it.
		/// </summary>
		public void Remove(string id)
		{
			foreach (object obj in panel1.Controls)
			{
				_c_Formlabel _c_Formlabel_local = (_c_Formlabel)obj;
				if (_c_Formlabel_local.id == id)
				{
					this.panel1.Controls.Remove(_c_Formlabel_local);
				}
			}
		}
		private void 工具提示窗口将要弹出(object sender, PopupEventArgs e)
		{
		}
		/// <summary>
		/// components owns toolTip1, so disposing it also releases the tooltip.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new Container();
			this.panel1 = new Panel();
			this.toolTip1 = new ToolTip(this.components);
			base.SuspendLayout();
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = Color.Transparent;
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "OnePxLine";
			this.panel1.Size = new Size(240, 432);
			this.panel1.TabIndex = 0;
			this.panel1.Paint += panel1_Paint;
			this.toolTip1.Popup += 工具提示窗口将要弹出;
			base.AutoScaleDimensions = new SizeF(8f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			base.Controls.Add(this.panel1);
			base.Name = "OnePxLine";
			base.Size = new Size(240, 432);
			base.Load += 窗口加载完毕;
			base.ResumeLayout(false);
		}
		/// <summary>
		/// Signatures for the choice, aclose and after events, in that order.
		/// </summary>
		public delegate void ParocessDelegate(string id, string text);
		public delegate void ParocessDelegateb(string id);
		public delegate void ParocessDelegatec(string id, string text, Image ima);
	}
}
