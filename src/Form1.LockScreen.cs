using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using SELDABEX;
using zenmeVan.seldabex;

namespace zenmeVan
{
	public partial class Form1 : Form
	{
		//上次发送统计的时间
		private long jrsj;
		//锁屏时隐藏的窗体
		private List<Form> c_隐藏的窗体 = new List<Form>();

		/// <summary>
		/// 锁屏刷新：等锁屏窗口解锁（隐藏）后恢复主窗口和锁屏时隐藏的窗体
		/// </summary>
		private void c_锁屏刷新()
		{
			while (this.c_锁屏窗口.Visible)
			{
				this.SleepMilliseconds(500);
			}
			this.Invoke(new VoidAction(delegate
			{
				this.Enabled = true;
				this.Show();
				this.WindowState = FormWindowState.Normal;
				foreach (Form form in this.c_隐藏的窗体)
				{
					if (!form.IsDisposed)
					{
						form.Show();
					}
				}
				this.c_隐藏的窗体.Clear();
				this.Activate();
			}));
		}

		/// <summary>
		/// 锁屏时隐藏其它打开的窗体
		/// </summary>
		private void c_打开的窗体()
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form != this && form != this.c_锁屏窗口 && form.Visible)
				{
					this.c_隐藏的窗体.Add(form);
				}
			}
			foreach (Form form in this.c_隐藏的窗体)
			{
				form.Hide();
			}
		}

		/// <summary>
		/// 没有登录（未注册）
		/// </summary>
		private bool IsMonitoringActive()
		{
			return string.IsNullOrEmpty(SelectionShared.BitHelper.Session);
		}

		/// <summary>
		/// 注册状态：已登录为 OK（S(21060)），否则为未注册
		/// </summary>
		private string GetRegistrationCode()
		{
			return this.IsMonitoringActive() ? "未注册" : (string)this.GetLocalizedString(21060);
		}

		private void UpdateRegState(UcRegState1 control, string userName, string userPrompt) => control.ReSet(userName, userPrompt);
		private long CurrentTimeStamp(bool milliseconds) => milliseconds ? (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds : DateTimeUtil.GetTimeStampInt32(DateTime.Now);
		private void SetStatisticsUserId(StatisticsModel m, string id) => m.UserId = id;
		private void SetDescription(StatisticsModel m, string description) => m.Description = description;
		private void SetStatisticsCount(StatisticsModel m, int count) => m.Count = count;
		private void SetStatisticsType(StatisticsModel m, StatisticsType type) => m.Type = type;
		private int ParseInt(object value) => Convert.ToInt32(value);
		private string ConcatStrings(object a, object b) => string.Concat(a, b);
		private int GetDictionaryCount(ICollection collection) => collection.Count;
		private bool StringEquals(object a, object b) => (string)a == (string)b;
		private void SleepMilliseconds(int milliseconds) => Thread.Sleep(milliseconds);
		private void SetVisible(Control control, bool visible) => control.Visible = visible;
		private void SetDock(Control control, DockStyle dock) => control.Dock = dock;
		private void SetPanelState(Form form, bool panel) => form.TopLevel = !panel;
		private void AddPanel(Control control) => this.Controls.Add(control);
		private void RemovePanel(Control control) => this.Controls.Remove(control);
		private void BringPanelToFront(Control control) => control.BringToFront();
		private void SetFormState(Form form, bool locked) => form.WindowState = locked ? FormWindowState.Maximized : FormWindowState.Normal;
		private void SetShowInTaskbar(bool show) => this.ShowInTaskbar = show;
		private void SetTopMost(Form form, bool topMost) => form.TopMost = topMost;
		private void ShowLockWindow(Form form) => form.Show();
		private void StartThread(Thread thread) => thread.Start();
		private void SetIsBackground(Thread thread, bool background) => thread.IsBackground = background;
	}
}
