/*
 * Shows a green banner that switches between a clickable registration link and a user name with a
 * prompt line. Setting the user name or the prompt recomputes which labels are visible from
 * whether the stored name is empty. A one-minute timer repeats that check, and clicking the link
 * opens the address in NetHelper.url_Reg with Process.Start.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace SELDABEX
{
    public class UcRegState : UserControl
    {
		private PictureBox pictureBox1;
        private Label label2;
        private Timer timer;
        private Label promptLabel;
        private Label regLabel;
        /// <summary>
        /// Starts empty, so the control first shows only the registration link. Null would count as
        /// non-empty in the checks below.
        /// </summary>
        private string user = "";
		
		
        public UcRegState()
        {
			InitializeComponent();
			Load += UcRegState_Load;
			
        }
        
        public string UserName { set { user = value; this.UpdateUser(); } }
        public string UserPrompt { set { promptLabel.Text = value; this.UpdateUser(); } }
        
        /// <summary>
        /// Sets the name before the prompt. Each setter refreshes visibility, so the second refresh
        /// reflects both values.
        /// </summary>
        public void ReSet(string userName, string userPrompt)
        {
        	this.UserName = userName;
        	this.UserPrompt = userPrompt;
        }
        
        void UpdateUser()
        {
        	label2.Text = user;
        	bool flag = user != "";
        	if (flag)
        	{
        		regLabel.Visible = false;
        		label2.Visible = true;
        		promptLabel.Visible = true;
        	}
        	else
        	{
        		regLabel.Visible = true;
        		label2.Visible = false;
        		promptLabel.Visible = false;
        	}
        }
        
        void UcRegState_Load(object sender, EventArgs e)
        {
        	this.CheckState();
        }
        
        /// <summary>
        /// Runs every 60000 ms. Unlike UpdateUser, it leaves label2's visibility as it is and
        /// changes only the link and the prompt.
        /// </summary>
        void Timer_Tick(object sender, EventArgs e)
        {
        	bool flag = this.CheckState();
        	if (!flag)
        	{
        		return;
        	}
        	label2.Text = this.user;
        	bool flag2 = this.user != "";
        	if (flag2)
        	{
        		regLabel.Visible = false;
        		promptLabel.Visible = true;
        	}
        	else
        	{
        		regLabel.Visible = true;
        		promptLabel.Visible = false;
        	}
        }
        
		bool CheckState()
        {
        	bool result = true;
        	return result;
        }

        void RegLabel_Click(object sender, EventArgs e)
        {
        	Process.Start(NetHelper.url_Reg);
        }
        
        void RegLabel_MouseEnter(object sender, EventArgs e)
        {
        	this.regLabel.ForeColor = Color.White;
        }

        void RegLabel_MouseLeave(object sender, EventArgs e)
        {
        	// Restores the idle grey that InitializeComponent sets.
        	this.regLabel.ForeColor = Color.FromArgb(224, 224, 224);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region 代码

		private IContainer components = null;
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new zenmeVan.Properties.Resources.BlankResourceManager(typeof(UcRegState));
			this.label2 = new Label();
			this.timer = new Timer(this.components);
			this.promptLabel = new Label();
			this.regLabel = new Label();
			this.pictureBox1 = new PictureBox();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			this.SuspendLayout();
			this.label2.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.label2.BackColor = Color.FromArgb(108, 205, 148);
			this.label2.Font = new Font(ResourceStrings.StringLookup.GetString(1644), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.label2.ForeColor = Color.White;
			this.label2.Location = new Point(22, 8);
			this.label2.Name = ResourceStrings.StringLookup.GetString(5128);
			this.label2.Size = new Size(480, 18);
			this.label2.TabIndex = 42;
			this.label2.Text = ResourceStrings.StringLookup.GetString(5152);
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			this.label2.Visible = false;
			this.timer.Enabled = true;
			this.timer.Interval = 60000;
			this.timer.Tick += new EventHandler(this.Timer_Tick);
			this.promptLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.promptLabel.BackColor = Color.FromArgb(108, 205, 148);
			this.promptLabel.Font = new Font(ResourceStrings.StringLookup.GetString(1644), 10f);
			this.promptLabel.ForeColor = Color.White;
			this.promptLabel.Location = new Point(66, 42);
			this.promptLabel.Name = ResourceStrings.StringLookup.GetString(5162);
			this.promptLabel.Size = new Size(480, 18);
			this.promptLabel.TabIndex = 42;
			this.promptLabel.Text = ResourceStrings.StringLookup.GetString(5198);
			this.promptLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.promptLabel.Visible = false;
			this.regLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.regLabel.BackColor = Color.FromArgb(108, 205, 148);
			this.regLabel.Cursor = Cursors.Hand;
			this.regLabel.Font = new Font(ResourceStrings.StringLookup.GetString(1632), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.regLabel.ForeColor = Color.FromArgb(224, 224, 224);
			this.regLabel.Location = new Point(128, 0);
			this.regLabel.Name = ResourceStrings.StringLookup.GetString(5230);
			this.regLabel.Size = new Size(441, 19);
			this.regLabel.TabIndex = 43;
			this.regLabel.Text = ResourceStrings.StringLookup.GetString(5254);
			this.regLabel.TextAlign = ContentAlignment.TopCenter;
			this.regLabel.Click += new EventHandler(this.RegLabel_Click);
			this.regLabel.MouseEnter += new EventHandler(this.RegLabel_MouseEnter);
			this.regLabel.MouseLeave += new EventHandler(this.RegLabel_MouseLeave);
			this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
			this.pictureBox1.Dock = DockStyle.Fill;
			this.pictureBox1.Image = (Image)componentResourceManager.GetObject(ResourceStrings.StringLookup.GetString(5266));
			this.pictureBox1.Location = new Point(0, 0);
			this.pictureBox1.Margin = new Padding(2);
			this.pictureBox1.Name = ResourceStrings.StringLookup.GetString(5304);
			this.pictureBox1.Size = new Size(525, 60);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 41;
			this.pictureBox1.TabStop = false;
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(44, 173, 78);
			this.Controls.Add(this.regLabel);
			this.Controls.Add(this.promptLabel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pictureBox1);
			this.Name = ResourceStrings.StringLookup.GetString(5330);
			this.Size = new Size(525, 60);
			((ISupportInitialize)this.pictureBox1).EndInit();
			this.ResumeLayout(false);
		}
        #endregion
    }
}
