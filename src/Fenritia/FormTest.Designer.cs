using System.Drawing;
using System.Windows.Forms;

namespace zenmeVan.Fenritia
{
    partial class FormTest
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows form designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ucExplorer2 = new UcLocal();
            menuItem1 = new Button();
            SuspendLayout();
            // 
            // ucExplorer2
            // 
            ucExplorer2.AutoSize = true;
            ucExplorer2.BackColor = Color.FromArgb(0, 192, 0);
            ucExplorer2.BorderStyle = BorderStyle.FixedSingle;
            ucExplorer2.ConnectedState = false;
            ucExplorer2.ListViewBackColor = SystemColors.Window;
            ucExplorer2.Location = new Point(2, 1);
            ucExplorer2.Margin = new Padding(4);
            ucExplorer2.Name = "ucExplorer2";
            ucExplorer2.Size = new Size(388, 405);
            ucExplorer2.TabIndex = 0;
            ucExplorer2.Title = "本地文件";
            ucExplorer2.TitleToolTip = "";
            ucExplorer2.uShowState = false;
            // 
            // menuItem1
            // 
            menuItem1.Location = new Point(408, 383);
            menuItem1.Name = "menuItem1";
            menuItem1.Size = new Size(75, 23);
            menuItem1.TabIndex = 1;
            menuItem1.Text = "加载";
            menuItem1.UseVisualStyleBackColor = true;
            menuItem1.Click += Menu1_Click;
            // 
            // FormTest
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(menuItem1);
            Controls.Add(ucExplorer2);
            Name = "FormTest";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Form1";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private UcLocal ucExplorer2;
        private System.Windows.Forms.Button menuItem1;
    }
}
