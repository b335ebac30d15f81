using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using zenmeVan.solvonix;
using System.Net.Sockets;
using System.Net.Mail;
using System.Security.Cryptography;

namespace zenmeVan.Planning_tasks
{
	/// <summary>
	/// Description of task_ftp.
	/// </summary>
	public partial class task_ftp:FWinc
	{
		public 
		// 定义一个字符串变量key用于记录数据库编号
		string key = "";
		
		// c_memo用于记录备注信息
		public  string c_memo = "";
		
		// c_Server用于记录服务器地址
		public  string c_Server = "";
		
		// c_HostUser用于记录主机账号
		public  string c_HostUser = "";
		
		// c_HostPassword用于记录主机密码
		public  string c_HostPassword = "";
		
		// c_LocaPath用于记录本地地址
		public  string c_LocaPath = "";
		
		// c_ftpPath用于记录远程地址
		public  string c_ftpPath = "";
		
		// c_天周用于记录按天(1)还是按周(2)
		public  int c_天周 = 2;
		
		// c_日期用于记录选择的日期
		public  string c_日期 = "";
		
		// c_时间用于记录选择的时间
		public  string c_时间 = "";
		
		// c_方向用于记录方向
		public  string c_方向 = "";
		
		// c_是否追加用于记录是否追加
		public  string c_是否追加 = "";
		
		// c_屏蔽后缀用于记录屏蔽后缀
		public  string c_屏蔽后缀 = "";
		
		// c_运行状态用于记录运行状态
		public  string c_运行状态 = "";
		
		// c_当前分钟用于记录当前分钟
		public  int c_当前分钟 = 0;
		
		// Schedule是一个计划任务的实例
		
		public c_计划任务 Schedule;
		
		// Responsible用于记录负责人
		public  string Responsible = "";
		
		private System.ComponentModel.IContainer components;
		private Panel panel1;
		private _c_textBox c_textBox1;
		private _c_textBox c_textBox2;
		private _c_textbutton c_textbutton1;
		private _c_textBox txtHostPassword;
		private Label label1;
		private _c_textBox txtHostUser;
		private Label label2;
		private _c_textBox txtServer;
		private Label label3;
		private Label label4;
		private _c_textBox c_textBox3;
		private Panel panel2;
		private Label lblTab1;
		private Label lblTab2;
		private Panel panel3;
		private CheckBox checkBox1;
		private CheckBox checkBox2;
		private CheckBox checkBox3;
		private CheckBox checkBox4;
		private CheckBox checkBox5;
		private CheckBox checkBox6;
		private CheckBox checkBox7;
		private CheckBox checkBox8;
		private CheckBox checkBox9;
		private CheckBox checkBox10;
		private CheckBox checkBox11;
		private CheckBox checkBox12;
		private _c_textbutton c_textbutton2;
		private CheckBox checkBox13;
		private CheckBox checkBox14;
		private CheckBox checkBox15;
		private CheckBox checkBox16;
		private CheckBox checkBox17;
		private CheckBox checkBox18;
		private CheckBox checkBox19;
		private CheckBox checkBox20;
		private CheckBox checkBox21;
		private CheckBox checkBox22;
		private CheckBox checkBox23;
		private CheckBox checkBox24;
		private CheckBox checkBox25;
		private CheckBox checkBox26;
		private CheckBox checkBox27;
		private CheckBox checkBox28;
		private CheckBox checkBox29;
		private CheckBox checkBox30;
		private CheckBox checkBox31;
		private _c_textbutton c_textbutton3;
		private Panel panelTab2;
		private CheckBox checkBox32;
		private CheckBox checkBox33;
		private CheckBox checkBox34;
		private CheckBox checkBox35;
		private CheckBox checkBox36;
		private CheckBox checkBox37;
		private CheckBox checkBox38;
		private Panel panelCheckList;
		private _c_textbutton c_textbutton4;
		private _c_textbutton c_textbutton5;
		private CheckBox checkBox39;
		private CheckBox checkBox40;
		private CheckBox checkBox41;
		private CheckBox checkBox42;
		private CheckBox checkBox43;
		private CheckBox checkBox44;
		private CheckBox checkBox45;
		private CheckBox checkBox46;
		private CheckBox checkBox47;
		private CheckBox checkBox48;
		private CheckBox checkBox49;
		private CheckBox checkBox50;
		private CheckBox checkBox51;
		private CheckBox checkBox52;
		private CheckBox checkBox53;
		private CheckBox checkBox54;
		private CheckBox checkBox55;
		private CheckBox checkBox56;
		private CheckBox checkBox57;
		private CheckBox checkBox58;
		private CheckBox checkBox59;
		private CheckBox checkBox60;
		private CheckBox checkBox61;
		private Label label5;
		private Panel panel4;
		private RadioButton radioButton1;
		private RadioButton radioButton2;
		private Panel panel5;
		private RadioButton radioButton3;
		private RadioButton radioButton4;
		private Label label6;
		private Label label7;
		private TextBox textBox1;
		private Label label8;
		private RadioButton radioButton5;
		private Panel panel6;
		private RadioButton radioButton6;
		private RadioButton radioButton7;
		private Label label9;
		private _c_textbutton c_textbutton6;
		private _c_textbutton c_textbutton7;
		private MyGroupBox myGroupBox1;
		private Panel panelTab1;
		private NumericUpDown numericUpDown1;
		private RadioButton radioButton8;
		private RadioButton radioButton9;
		private DateTimePicker dateTimePicker1;
		private Label label10;
		private Label label11;
		private MyGroupBox myGroupBox2;
		private MyGroupBox myGroupBox3;
		private CheckBox checkBox62;
		private MyGroupBox myGroupBox4;
		private MyGroupBox myGroupBox5;
		private ComboBox comboBox1;
		private Label label12;
		private Panel panel7;
		private Panel panel8;
		private Panel panel9;
		private Panel panel10;
		private Panel panel11;
		private _c_textbutton c_textbutton8;
		private _c_textbutton c_textbutton9;
		private _c_textbutton c_textbutton10;
		private _c_textbutton c_textbutton11;
		private _c_textbutton c_textbutton12;
		private Panel panel12;
		private Label label13;
		private Label label14;
		
		
		private void bt清空前置(object a, System.EventArgs b)
		{
			while(true)
			{
				break;
			}
		}				
		
		private void comboBox1_KeyPress(object a, System.Windows.Forms.KeyPressEventArgs b)
		{
			while(true)
			{
				b.Handled = true;
				return;
			}
		}
		
		private void numericUpDown1_KeyPress(object a, System.Windows.Forms.KeyPressEventArgs b)
		{
			while(true)
			{
				b.Handled = true;
				break;
			}
		}
		
		private void LC函数108(object a, System.Windows.Forms.PaintEventArgs b)
		{
			while(true)
			{
				
				break;
			}
		}
		
		private void ApplyScheduleMode(int a)
		{
			while(true)
			{
				this.c_天周 = a;
				this.lblTab1.BackColor = Color.FromArgb(44, 173, 78);
				this.lblTab2.BackColor = Color.FromArgb(44, 173, 78);
				this.panelTab1.Visible = false;
				this.panelTab2.Visible = false;
				if(a == 1)
				{
					this.lblTab1.BackColor = Color.FromArgb(0, 85, 0);
					this.panelTab1.Visible = true;
				}
				if(a == 2)
				{
					this.lblTab2.BackColor = Color.FromArgb(0, 85, 0);
					this.panelTab2.Visible = true;
				}
				break;
			}
		}
		
		private void lblTab1_Click(object a, System.EventArgs b)
		{
			while(true)
			{
				ApplyScheduleMode(1);
				break;
			}
		}
		
		private void lblTab2_Click(object a, System.EventArgs b)
		{
			while(true)
			{
				ApplyScheduleMode(2);
				break;
			}
		}
		
		private void panel25_Paint(object a, System.Windows.Forms.PaintEventArgs b)
		{
			while(true)
			{
				
				break;
			}
		}
		
		private void InvertDays_Click(object a, System.EventArgs b)
		{
			while(true)
			{
				System.Collections.IEnumerator enumerator = default(System.Collections.IEnumerator);
				IDisposable disposable = default(IDisposable);
				
				enumerator = null;
				try
				{
					for (enumerator = this.panelTab2.Controls.GetEnumerator(); enumerator.MoveNext(); )
					{
						var ctrl = (Control)enumerator.Current;
						while(true)
						{
							if((ctrl is CheckBox))
							{
								((CheckBox)ctrl).Checked = !((CheckBox)ctrl).Checked;
							}
							break;
						}
						
					}
				}
				finally
				{
					// Dispose of the enumerator if it's IDisposable
					
					disposable = enumerator as IDisposable;
					while(true)
					{
						if(disposable != null)
						{
							disposable.Dispose();
						}
						break;
					}
					
				}
				break;
			}
		}
		
		private void SelectAllDays_Click(object a, System.EventArgs b)
		{
			while(true)
			{
				System.Collections.IEnumerator enumerator = default(System.Collections.IEnumerator);
				IDisposable disposable = default(IDisposable);
				
				enumerator = null;
				try
				{
					for (enumerator = this.panelTab2.Controls.GetEnumerator(); enumerator.MoveNext(); )
					{
						var ctrl = (Control)enumerator.Current;
						while(true)
						{
							if((ctrl is CheckBox))
							{
								((CheckBox)ctrl).Checked = true;
							}
							break;
						}
						
					}
				}
				finally
				{
					// Dispose of the enumerator if it's IDisposable
					
					disposable = enumerator as IDisposable;
					while(true)
					{
						if(disposable != null)
						{
							disposable.Dispose();
						}
						break;
					}
					
				}
				break;
			}
		}
		
		private void InvertHours_Click(object a, System.EventArgs b)
		{
			while(true)
			{
				System.Collections.IEnumerator enumerator = default(System.Collections.IEnumerator);
				IDisposable disposable = default(IDisposable);
				
				enumerator = null;
				try
				{
					for (enumerator = this.panelCheckList.Controls.GetEnumerator(); enumerator.MoveNext(); )
					{
						var ctrl = (Control)enumerator.Current;
						while(true)
						{
							if((ctrl is CheckBox))
							{
								((CheckBox)ctrl).Checked = !((CheckBox)ctrl).Checked;
							}
							break;
						}
						
					}
				}
				finally
				{
					// Dispose of the enumerator if it's IDisposable
					
					disposable = enumerator as IDisposable;
					while(true)
					{
						if(disposable != null)
						{
							disposable.Dispose();
						}
						break;
					}
					
				}
				break;
			}
		}
		
		private void SelectAllHours_Click(object a, System.EventArgs b)
		{
			while(true)
			{
				System.Collections.IEnumerator enumerator = default(System.Collections.IEnumerator);
				IDisposable disposable = default(IDisposable);
				
				enumerator = null;
				try
				{
					for (enumerator = this.panelCheckList.Controls.GetEnumerator(); enumerator.MoveNext(); )
					{
						var ctrl = (Control)enumerator.Current;
						while(true)
						{
							if((ctrl is CheckBox))
							{
								((CheckBox)ctrl).Checked = true;
							}
							break;
						}
						
					}
				}
				finally
				{
					// Dispose of the enumerator if it's IDisposable
					
					disposable = enumerator as IDisposable;
					while(true)
					{
						if(disposable != null)
						{
							disposable.Dispose();
						}
						break;
					}
					
				}
				break;
			}
		}
		
		private void PickServer_Click(object a, System.EventArgs b)
		{
			while(true)
			{
				ftp_choice ftp_1_x = null;
				ftp_1_x = new ftp_choice();
				ftp_1_x.ShowDialog();
				this.txtServer.text = ftp_1_x._Server;
				this.txtHostUser.text = ftp_1_x._HostUser;
				this.txtHostPassword.text = ftp_1_x._HostPassword;
				this.Responsible = ftp_1_x._fzr;
				ftp_1_x=null;
				break;
			}
		}
	}
}
