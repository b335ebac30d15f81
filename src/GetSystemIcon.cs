/*
 * Resolves a System.Drawing.Icon for a file or directory entry described by DirFileInfo, using
 * shell icon calls first and registry lookups as a fallback. GetIcon is the entry point: it
 * derives a cache key from the entry's extension, name, full name and attributes, and returns a
 * cached icon from the shared FtpSettingsManager.FileIcons dictionary when one exists. On a miss
 * it calls GetFileIcon for files and links or GetDirectoryIcon otherwise, then stores the result
 * under that key. The native helpers fall back to GetIconByFileType, which finds an icon source
 * through the registry and extracts it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Linq;
using FtpConfigSync;

namespace zenmeVan
{
	// 用于提取系统文件类型的图标
	public abstract partial class GetSystemIcon
	{
		/// <summary>
		/// Fills ShellFileInfo for the given path; a zero return means no icon handle was produced.
		/// </summary>
		[DllImport("shell32.dll")]
		private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, out ShellFileInfo psfi, uint cbSizeFileInfo, ShellIconFlags uFlags);

		// SHGetFileInfo 的 uFlags
		[Flags]
		private enum ShellIconFlags : uint
		{
			SmallIcon = 0x1,
			/// <summary>
			/// With this flag the shell picks the icon from the path's name and the passed
			/// attributes, without needing the file to exist on disk.
			/// </summary>
			UseFileAttributes = 0x10,
			Icon = 0x100
		}

		/// <summary>
		/// Field order must match the native structure; the fixed buffer sizes make Marshal.SizeOf
		/// give the byte count passed as cbSizeFileInfo.
		/// </summary>
		private struct ShellFileInfo
		{
			public IntPtr IconHandle;
			public int IconIndex;
			public uint Attributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string DisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string TypeName;

			/// <summary>
			/// The argument is ignored; it only gives a constructor that starts every field empty.
			/// </summary>
			public ShellFileInfo(bool initialize)
			{
				IconHandle = IntPtr.Zero;
				IconIndex = 0;
				Attributes = 0u;
				DisplayName = "";
				TypeName = "";
			}
		};

		/// <summary>
		/// 获取系统默认图标
		/// 自动判断文件类型，返回对应大小的文件类型图标
		/// </summary>
		/// <param name="largeIcon">获取图标的大小</param>
		/// <returns></returns>
		public static Icon GetIcon(DirFileInfo di, bool largeIcon = false)
		{
			// The key starts as the extension and is then reshaped, so entries with equal keys
			// share one cached icon.
			string lpPath = di.Extension;

			Icon icon = null;

			bool IsHasPoint = lpPath.Contains('.');

			if (IsHasPoint == true)
			{
				// For files whose extension contains either looked-up string, the full name
				// becomes the key, so each such file gets its own cache entry.
				if (di.IsFile == true && (lpPath.Contains(ResourceStrings.StringLookup.GetString(12534)) || lpPath.Contains(ResourceStrings.StringLookup.GetString(12544))))
				{
					lpPath = di.Name;
				}
			}
			else if (di.Extension == "" && !di.Name.Contains(ResourceStrings.StringLookup.GetString(8360)) && !di.FullName.Contains(ResourceStrings.StringLookup.GetString(12554)))
			{
				// An extensionless entry is keyed by a fixed prefix plus its attributes, so
				// entries with the same attributes share an icon.
				lpPath = ResourceStrings.StringLookup.GetString(12564) + di.Attributes.ToString();
			}
			else
			{
				lpPath = di.Name;
			}

			// 判断文件是否在目录中
			bool IsGetDirectoryIcon = !lpPath.Contains('.') && !di.FullName.Contains(':');
			// A key with no dot, for an entry whose full name has no colon, collapses to one of
			// two fixed keys chosen by IsFile.
			if (IsGetDirectoryIcon == true)
			{
				lpPath = di.IsFile ? ResourceStrings.StringLookup.GetString(9206) : ResourceStrings.StringLookup.GetString(12580);
			}

			// 先从字典读取，加快读取的速度
			if (FtpSettingsManager.FileIcons.ContainsKey(lpPath))
			{
				// A cache hit skips every native and registry call.
				return FtpSettingsManager.FileIcons[lpPath];
			}

			// Links take the file path, so the shell resolves them by their own name.
			if (di.IsFile || di.ItemType == DirFileInfo.DiskItemType.Link)
			{
				icon = GetFileIcon(di, largeIcon);
			}
			else
			{
				icon = GetDirectoryIcon(di, largeIcon);
			}

			// The directory key always gets the embedded Folder bitmap, replacing what the shell
			// returned.
			if (lpPath == ResourceStrings.StringLookup.GetString(12580))
			{
				icon = Icon.FromHandle(Resource1.Folder.GetHicon());
			}

			// Add throws for an existing key; the ContainsKey check above prevents that on this
			// path.
			FtpSettingsManager.FileIcons.Add(lpPath, icon);
			return icon;
		}

		/// <summary>
		/// 根据指定的文件路径获取系统图标
		/// 可以获取特定文件，如.exe文件的图标
		/// </summary>
		/// <param name="di">文件</param>
		/// <param name="isLarge">是否大图标</param>
		/// <returns></returns>
		public static System.Drawing.Icon GetFileIconA(DirFileInfo di, bool isLarge = true)
		{
			// 参数处理
			Icon icon = null;
			// Each one-element array receives a single handle for icon index 0 of the file.
			int[] CSIconHandle = new int[1];
			int[] CLIconHandle = new int[1];
			// 获取图标句柄
			NativeMethods.Win32Api.ExtractIconEx(di.FullName, 0, CSIconHandle, CLIconHandle, 1);
			// isLarge selects the first array, otherwise the second.
			IntPtr largeIconPtr = new IntPtr((isLarge) ? CSIconHandle[0] : CLIconHandle[0]);

			// 从图标句柄转图标对象
			if (largeIconPtr.ToString() != ResourceStrings.StringLookup.GetString(0))
				icon = Icon.FromHandle(largeIconPtr);

			// 判断图标是否为空，否则使用文件类型对应的图标
			if (icon == null)
				icon = GetIconByFileType(di.Extension, isLarge);

			// Either the icon taken from the file itself or the one for its extension.
			return icon;
		}

		/// <summary>
		/// 通过实例化结构ShellFileInfo
		/// 然后将其传递给函数SHGetFileInfo的方式
		///（后者会用图标和其它信息来填充该结构的实例）
		/// </summary>
		/// <param name="di">文件</param>
		/// <param name="largeIcon">是否大图标</param>
		/// <returns></returns>
		public static Icon GetFileIcon(DirFileInfo di, bool largeIcon)
		{
			// 定义图标对象
			Icon icon = null;

			string lpfileName = di.FullName;

			// 定义结构体
			ShellFileInfo shfi = new ShellFileInfo(true);

			try
			{
				int FI_Sz = Marshal.SizeOf(shfi);

				// 获取文件信息 
				/*
					文件或目录的常数
					SHGFI_ATTRIBUTES、SHGFI_ATTR_SPECIFIED、SHGFI_DISPLAYNAME、SHGFI_EXETYPE、
					SHGFI_ICON、SHGFI_ICONLOCATION、SHGFI_LARGEICON、SHGFI_LINKOVERLAY、
					SHGFI_OPENICON、SHGFI_PIDL、SHGFI_SELECTED、SHGFI_SHELLICONSIZE、
					SHGFI_SMALLICON、SHGFI_SYSICONINDEX、SHGFI_TYPENAME、SHGFI_USEFILEATTRIBUTES
					图标获取常数
					SHGFI_ICON、SHGFI_ADDOVERLAYS、SHGFI_OVERLAYINDEX、SHGFI_LINKOVERLAY
					打开图标、超大图标、小图标  
				*/
				ShellIconFlags flags = (largeIcon == true)
					? ShellIconFlags.Icon | ShellIconFlags.UseFileAttributes
					: ShellIconFlags.Icon | ShellIconFlags.SmallIcon | ShellIconFlags.UseFileAttributes;

				// Because UseFileAttributes is set, the result depends on the name and the given
				// attributes, not on a local file.
				IntPtr info = SHGetFileInfo(lpfileName, 256u, out shfi, (uint)FI_Sz, flags);

				Icon fileIcon = null;

				try
				{
					if (!info.Equals(IntPtr.Zero))
						fileIcon = System.Drawing.Icon.FromHandle(shfi.IconHandle);
				}
				catch
				{
				}

				// A zero return or a failed handle conversion leaves fileIcon null, so the
				// extension lookup is tried.
				if (fileIcon == null)
				{
					// 通过扩展名获取图标集
					fileIcon = GetIconByFileType(di.Extension, largeIcon);
				}

				icon = fileIcon;
			}
			catch
			{
				// 检索失败
				icon = null;
			}
			// Any exception in the outer block yields null.
			return icon;
		}

		/// <summary>
		/// 获取目录的图标
		/// 大小图标  获取失败时按空类型获取
		/// </summary>
		/// <param name="di">目录</param>
		/// <param name="largeIcon">是否大图标</param>
		/// <returns></returns>
		public static System.Drawing.Icon GetDirectoryIcon(DirFileInfo di, bool largeIcon)
		{
			Icon icon = null;

			try
			{
				// 定义结构体
				ShellFileInfo shfi = new ShellFileInfo();
				// 构造文件信息类型的大小
				int fi = Marshal.SizeOf(shfi);
				// 定义文件信息类型。SmallIcon表示要求获取文件小图标的句柄。
				ShellIconFlags flags = (largeIcon == false) ? ShellIconFlags.Icon | ShellIconFlags.SmallIcon : ShellIconFlags.Icon;

				// The shell gets an empty path unless the full name contains the looked-up string.
				string lpextFName = "";

				if (di.FullName.Contains(ResourceStrings.StringLookup.GetString(1970)))
				{
					lpextFName = di.FullName;
				}

				// 获取图标
				IntPtr retVal = SHGetFileInfo(lpextFName, 0, out shfi, (uint)fi, flags);

				// No UseFileAttributes flag here, so the shell resolves the path as given.
				bool hasIcon = !retVal.Equals(IntPtr.Zero);
				if (hasIcon)
				{
					icon = Icon.FromHandle(shfi.IconHandle);
				}

				if (icon == null)
				{
					icon = GetIconByFileType("", largeIcon);
				}
			}
			catch (Exception) { }

			return icon;
		}

		/// <summary>
		/// 通过文件类型获得文件类型对应的图标
		/// 获取系统图标
		/// </summary>
		/// <param name="fileType">文件类型（扩展名）</param>
		/// <param name="isLarge">是否大图标</param>
		/// <returns>文件类型图标</returns>
		public static Icon GetIconByFileType(string fileType, bool isLarge)
		{
			RegistryKey fileTypeKey;
			string fileExt, dllName;

			// A null or empty type returns null before any registry access.
			if (string.IsNullOrEmpty(fileType))
			{
				return null;
			}

			// Base path that is prefixed to the fallback DLL names below.
			string systemPath = Environment.SystemDirectory + ResourceStrings.StringLookup.GetString(96);
			dllName = null;

			// 查找对应扩展名的类型 
			if (fileType[0] == '.')
			{
				// 打开对应类型的HKEY_CLASS_ROOT子键  .exe   .rar   .dll  .....
				fileTypeKey = Registry.ClassesRoot.OpenSubKey(fileType, false);
				// Two-step lookup: the extension key's default value names a class, and a subkey
				// under that class holds the icon source as its default value.
				if (fileTypeKey != null)
				{
					// 获取子键数据
					fileExt = fileTypeKey.GetValue("") as string;
					fileTypeKey.Close();

					fileTypeKey = Registry.ClassesRoot.OpenSubKey(fileExt + ResourceStrings.StringLookup.GetString(12600), false);
					if (fileTypeKey != null)
					{
						dllName = fileTypeKey.GetValue("") as string;
						fileTypeKey.Close();
					}
				}

				// Used when either registry key is missing.
				if (dllName == null)
				{
					dllName = systemPath + ResourceStrings.StringLookup.GetString(12628);
				}
			}
			else
			{
				// A type without a leading dot skips the registry entirely.
				dllName = systemPath + ResourceStrings.StringLookup.GetString(12658);
			}

			//若DLL文件包含多个图标，分割，获得图标索引   
			string[] strings = dllName.Split(new char[] { ',' });
			// The source must split into exactly a path and an index, e.g. "lib.dll,3" gives
			// lib.dll and 3; any other shape uses the fixed pair.
			if (strings.Length != 2)
			{
				strings = new string[] { systemPath + ResourceStrings.StringLookup.GetString(12688), ResourceStrings.StringLookup.GetString(10716) };
			}

			Icon icon = null;
			try
			{
				// 获取图标句柄
				int[] CSIconHandle = new int[1];			// 大图标句柄
				int[] CLIconHandle = new int[1];			// 小图标句柄
				// int.Parse throws on a non-numeric index; the catch then returns null.
				NativeMethods.Win32Api.ExtractIconEx(strings[0], int.Parse(strings[1]), CSIconHandle, CLIconHandle, 1);
				// 根据类型返回
				int lha = (isLarge) ? CSIconHandle[0] : CLIconHandle[0];
				IntPtr handle = new IntPtr(lha);
				// 将指定内存指针转换为托管类型返回
				icon = Icon.FromHandle(handle);
			}
			catch
			{
			}

			// Null when extraction threw.
			return icon;
		}
	}
}
