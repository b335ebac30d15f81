using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using FtpConfigSync;
using SELDABEX;
using zenmeVan.seldabex;

namespace zenmeVan
{
	public partial class Form1 : Form
	{
		private PictureBox LogoPictureBox;
		private UcRegState1 RegStateControl;
		private Button ActionButton;
		public static List<string[]> ListenerRecords = new List<string[]>();

		private void ReportUsageStatistics(object state)
		{
			for (;;)
			{
				try
				{
					if (this.jrsj + 86400L < this.CurrentTimeStamp(false))
					{
						StatisticsModel m = new StatisticsModel();
						this.SetStatisticsUserId(m, SelectionShared.BitHelper.Session);
						m.UserName = (string)SelectionShared.BitHelper.UserName;
						m.UserLevel = SelectionShared.BitHelper.UserLevel;
						m.ApplictionId = this.ParseInt(SelectionShared.BitHelper.AppId);
						this.SetDescription(m, this.ConcatStrings(this.GetLocalizedString(16346), AppGlobals.VerSion));
						this.SetStatisticsCount(m, this.GetDictionaryCount(FtpSettingsManager.FtpHostEntries));
						this.SetStatisticsType(m, StatisticsType.OverflowDay);
						m.AgentCode = FtpSettingsManager.AgentCode;
						Send_Statistics.fssj(m);
						this.jrsj = this.CurrentTimeStamp(false);
					}
				}
				catch
				{
				}
				this.SleepMilliseconds(100000);
			}
		}

		private void RefreshRegistrationState()
		{
			if (SelectionShared.BitHelper.IsExpired)
			{
				DialogHelper.ShowOk((string)this.GetLocalizedString(20958), (string)this.GetLocalizedString(20970), null);
			}
			bool b = this.IsMonitoringActive() || SelectionShared.BitHelper.IsExpired;
			if (b)
			{
				this.SetVisible(this.RegStateControl, true);
			}
			else
			{
				this.RegStateControl.Visible = false;
			}
			this.LogoPictureBox.Refresh();
			bool codeMatches = this.StringEquals(this.GetRegistrationCode(), this.GetLocalizedString(21060));
			if (codeMatches)
			{
				this.SetVisible(this.ActionButton, true);
			}
			else
			{
				this.SetVisible(this.ActionButton, false);
			}
			this.UpdateRegState(this.RegStateControl, SelectionShared.BitHelper.GetDisplayName(), this.GetRegistrationCode());
		}

		private void ShowDockedForm()
		{
			this.SetShowInTaskbar(true);
			this.SetDock(this.c_锁屏窗口, DockStyle.Fill);
			this.SetPanelState(this.c_锁屏窗口, true);
			this.SetVisible(this.c_锁屏窗口, true);
			this.AddPanel(this.c_锁屏窗口);
			this.BringPanelToFront(this.c_锁屏窗口);
			c_打开的窗体();
			this.SetFormState(this, true);
		}

		private void StartLockScreen()
		{
			this.Enabled = false;
			this.c_锁屏窗口.Visible = false;
			this.RemovePanel(this.c_锁屏窗口);
			Thread thread = new Thread(new ThreadStart(this.c_锁屏刷新));
			this.SetIsBackground(thread, true);
			this.StartThread(thread);
		}

		private void RestoreFormState()
		{
			this.SetFormState(this, false);
		}

		private void ShowDockedPanel()
		{
			FtpSettingsManager.SetIsEnabled(true);
			this.SetDock(this.c_锁屏窗口, DockStyle.Fill);
			this.SetPanelState(this.c_锁屏窗口, true);
			this.SetVisible(this.c_锁屏窗口, true);
			this.AddPanel(this.c_锁屏窗口);
			this.BringPanelToFront(this.c_锁屏窗口);
			this.SetFormState(this, true);
		}

		private void StopLockScreen()
		{
			this.SetFormState(this, false);
			this.SetVisible(this.c_锁屏窗口, false);
			this.c_锁屏窗口.yc();
			Thread thread = new Thread(new ThreadStart(this.c_锁屏刷新));
			this.SetIsBackground(thread, true);
			this.StartThread(thread);
		}
	}
}
