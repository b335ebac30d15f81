/*
 * Binds the Win32 hotkey registration functions in user32.dll and defines the modifier flags
 * passed to them.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.HotKeys
{
	internal partial class HotKeyManager
	{
		/// <summary>
		/// SetLastError lets callers read the failure cause through Marshal.GetLastWin32Error after
		/// a false return.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "RegisterHotKey", SetLastError = true)]
		public static extern bool RegisterHotKey([In] IntPtr hWnd, [In] int id, [In] HotKeyManager.HotKeyModifiers modifiers, [In] Keys key);

		[DllImport("user32.dll", EntryPoint = "UnregisterHotKey", SetLastError = true)]
		public static extern bool UnregisterHotKey([In] IntPtr hWnd, [In] int id);

		public HotKeyManager()
		{
		}

		/// <summary>
		/// 热键修饰键（RegisterHotKey 的 fsModifiers）
		/// </summary>
		[Flags]
		public enum HotKeyModifiers
		{
			None = 0,
			/// <summary>
			/// Flags combine by bitwise OR, so Control | Shift gives 6.
			/// </summary>
			Alt = 1,
			Control = 2,
			Shift = 4,
			Windows = 8
		}
	}
}
