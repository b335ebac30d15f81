/*
 * Declares shared enums and interfaces for an FTP transfer program with a Windows Forms interface,
 * plus a static class of Win32 P/Invoke signatures. The interfaces are contracts only. IProgress
 * describes a transfer list kept as DataGridView rows that can be added, refreshed, removed and
 * queried by enumUpDownDel kind and state text, and it can start downloads through a FluentFTP
 * FtpClient. IExplorer and IinfoShow let other code refresh a path or post messages.
 */
using FluentFTP;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace SELDABEX
{
	public enum StatisticsType
	{
		OpenApply,
		Login,
		Logout,
		CloseApply,
		Error,
		RemoteOpen,
		OverflowDay
	}
}
namespace NativeMethods
{
	/// <summary>
	/// Each member binds to a Windows DLL export by name, so its signature must match the native
	/// function, and calls work only on Windows.
	/// </summary>
	internal static class Win32Api
	{
		/// <summary>
		/// ExtractIconEx returns icon handles in the two int arrays, and those handles are released
		/// with DestroyIcon.
		/// </summary>
		[DllImport("shell32.dll")]
		public static extern uint ExtractIconEx(string p0, int p1, int[] p2, int[] p3, uint p4);

		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();

		[DllImport("user32.dll")]
		public static extern bool DestroyIcon(IntPtr p0);

		[DllImport("user32.dll")]
		public static extern bool SendMessage(IntPtr p0, int p1, int p2, int p3);

		/// <summary>
		/// The StringBuilder receives the folder path and needs a capacity of at least 260
		/// characters; a return of zero means success.
		/// </summary>
		[DllImport("shfolder.dll", CharSet = CharSet.Auto)]
		public static extern int SHGetFolderPath(IntPtr p0, int p1, IntPtr p2, int p3, StringBuilder p4);

		[DllImport("user32.dll")]
		public static extern int SetCursorPos(int p0, int p1);
	}
}
namespace zenmeVan
{
	public interface IExplorer
	{
		void RefreshCurPath(string wantPath);
	}
}
namespace zenmeVan
{
	public interface IProgress
	{
		/// <summary>
		/// Size is a long here but a string in AddItem1, and the optional arguments fill a new
		/// row's status, speed and tool tip text.
		/// </summary>
		clsPregressdgvItem AddItem(enumUpDownDel udd, string ItText, long Size, string St = "暂停", string Speed = "0kB/s", string Prgress = null, string Memo = null, string ToolTipText = "");

		void UpdateItemInfo(DataGridViewRow s, string St = "", string speed = "", string Progress = "", string remarks = "");

		void RemoveItem1(DataGridViewRow R, bool SF = true);

		DataGridViewRow AddItem1(enumUpDownDel udd, string ItText, string Size, string St = "暂停", string Speed = "0kB/s", string Prgress = null, string Memo = null, string ToolTipText = "");

		void Visible(bool Visible = true);

		List<clsPregressdgvItem> get_所有数据(enumUpDownDel a, string State = "等待");

		clsPregressdgvItem get_一条数据(enumUpDownDel a, string State = "等待");

		bool get_有无数据(enumUpDownDel a);

		string get_获取所有数据();

		void RefreshItem(clsPregressdgvItem R, long Size = -1L, string State = null, string Speed = null, string Prgress = null, string Memo = null, string ToolTipText = null);

		enumProgressState GetLstItemSt(clsPregressdgvItem R);

		void RemoveItem(clsPregressdgvItem R, bool SF = true);

		void Tb_Clear();

		bool CheckStateExit(clsPregressdgvItem R, bool Zs = true);

		void ReBandTable();

		void DoDown(List<DirFileInfo> source, string Dest, string RootPath, FtpClient _ftp, UcExplorer ucL = null);

		void StartTaskManager(string dest, UcExplorer UcE);
	}
}
namespace zenmeVan
{
	public interface IinfoShow
	{
		void AddInfo(string head, string txt, InfoType infoType = InfoType.message, bool AddTime = false);
	}
}
namespace zenmeVan
{
	public enum InfoType
	{
		message,
		Error,
		Warning,
		Command,
		Response
	}
}
namespace zenmeVan
{
	public enum enumProgressState
	{
		doing,
		stoping,
		moved
	}
}
namespace zenmeVan
{
	public enum enumUpDownDel
	{
		Up,
		Down,
		Del,
		Copy,
		启动
	}
}
namespace zenmeVan.ftp
{
	public enum FileRepeatDealMode
	{
		Query,
		Cover,
		Rename,
		KeepNew,
		Jump,
		Continue
	}
}
namespace zenmeVan.ftp
{
	public enum TransferMode
	{
		Pasv,
		Port
	}
}
namespace zenmeVan.ftp
{
	public enum TransferType
	{
		Auto,
		Txt,
		Binary
	}
}
