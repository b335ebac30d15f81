/*
 * Holds one file, directory or link entry as display-ready values that callers fill in. The size
 * is kept as a byte count in longSize and turned into text by GetSizeString, which both Size and
 * GetListSize use. Static helpers build a label and a total size for a list of entries. Text
 * fragments and format strings are read from ResourceStrings.StringLookup by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

public class DirFileInfo
{
	public bool IsExtend;
	public string Err;
	public string Name { get; set; }

	public string CreateTime { get; set; }

	public string LastAccessTime { get; set; }

	public string ModifyTime { get; set; }

	public FileAttributes Attributes { get; set; }

	/// <summary>
	/// Formats longSize on the small scale. If that gives an empty string for a file or link, a
	/// looked-up string is used instead, so a directory can show empty text.
	/// </summary>
	public string Size
	{
		get
		{
			string text = DirFileInfo.GetSizeString(this.longSize, false);
			if (this.IsFile && text == "")
			{
				text = ResourceStrings.StringLookup.GetString(0);
			}
			return text;
		}
	}

	/// <summary>
	/// Values at or below each threshold keep the plain format from lookup 6. With ShowMG off,
	/// values above 10240 are divided by 1024 with truncation, so 20480 gives 20. With it on,
	/// values above 10 GiB are divided by 1073741824 and values above 10 MiB by 1048576, so
	/// 52428800 gives 50.
	/// </summary>
	public static string GetSizeString(long t, bool ShowMG = false)
	{
		string text = t.ToString(ResourceStrings.StringLookup.GetString(6));
		if (ShowMG)
		{
			if (t > 10737418240L)
			{
				long num = t / 1073741824L;
				text = num.ToString(ResourceStrings.StringLookup.GetString(24));
			}
			else
			{
				if (t > 10485760L)
				{
					long num2 = t / 1048576L;
					text = num2.ToString(ResourceStrings.StringLookup.GetString(46));
				}
			}
		}
		else
		{
			if (t > 10240L)
			{
				long num3 = t / 1024L;
				text = num3.ToString(ResourceStrings.StringLookup.GetString(68));
			}
		}
		return text;
	}

	public long longSize
	{
		get;
		set;
	}

	public string Power { get; set; }

	public string FullName { get; set; }

	public string Extension { get; set; }

	public string DriverTotalSpace { get; set; }

	public Icon Icon { get; set; }

	public DirFileInfo.DiskItemType ItemType { get; set; }

	/// <summary>
	/// Reads and writes the same value as ItemType.
	/// </summary>
	public DirFileInfo.DiskItemType Type { get { return this.ItemType; } set { this.ItemType = value; } }

	public bool IsDirectory { get { return this.ItemType == DirFileInfo.DiskItemType.Directory; } }

	public long Length { get { return this.longSize; } }

	public string IconUrl { get; set; }

	public bool Selected { get; set; }

	public string ParentPath { get; set; }

	public override string ToString()
	{
		return this.Name;
	}

	public object Tag { get; set; }

	/// <summary>
	/// True when FullName starts with any of three looked-up prefixes. A null FullName gives false,
	/// so IsLoc counts it as local.
	/// </summary>
	public bool IsWeb
	{
		get
		{
			return this.FullName != null && (this.FullName.StartsWith(ResourceStrings.StringLookup.GetString(90)) || this.FullName.StartsWith(ResourceStrings.StringLookup.GetString(96)) || this.FullName.StartsWith(ResourceStrings.StringLookup.GetString(102)));
		}
	}

	public bool IsLoc
	{
		get
		{
			return !this.IsWeb;
		}
	}

	public bool IsDisc
	{
		get
		{
			return this.FullName.EndsWith(ResourceStrings.StringLookup.GetString(114));
		}
	}

	public bool IsFile
	{
		get
		{
			return this.ItemType == DirFileInfo.DiskItemType.File || this.ItemType == DirFileInfo.DiskItemType.Link;
		}
	}

	/// <summary>
	/// The Icon is shared first. If cloning it throws, as with a null Icon, the exception is
	/// swallowed and the shared reference stays. LastAccessTime, Tag, Selected, IconUrl, Err and
	/// IsExtend are not copied.
	/// </summary>
	public DirFileInfo Clone(bool CopyIcon = false)
	{
		DirFileInfo dirFileInfo = new DirFileInfo();
		dirFileInfo.FullName = this.FullName;
		dirFileInfo.Icon = this.Icon;
		try
		{
			if (CopyIcon)
			{
				dirFileInfo.Icon = (this.Icon.Clone() as Icon);
			}
			else
			{
				dirFileInfo.Icon = this.Icon;
			}
		}
		catch (Exception)
		{
		}
		dirFileInfo.longSize = this.longSize;
		dirFileInfo.CreateTime = this.CreateTime;
		dirFileInfo.ModifyTime = this.ModifyTime;
		dirFileInfo.Name = this.Name;
		dirFileInfo.Power = this.Power;
		dirFileInfo.ParentPath = this.ParentPath;
		dirFileInfo.ItemType = this.ItemType;
		dirFileInfo.Attributes = this.Attributes;
		dirFileInfo.Extension = this.Extension;
		return dirFileInfo;
	}

	/// <summary>
	/// Source must hold at least one item, because Source[0] is read first. Disc entries are
	/// counted as directories and then subtracted, and links fall in neither count. For example, 3
	/// directories (1 of them a disc) and 2 files give num=2, num3=1 and num2=2, so the file part
	/// is appended without its leading fragment.
	/// </summary>
	public static string GetListSimpleName(List<DirFileInfo> Source)
	{
		string text = Source[0].Name;
		if (Source.Count > 1)
		{
			int num = Source.FindAll((DirFileInfo s) => s.ItemType == DirFileInfo.DiskItemType.Directory).Count;
			int num2 = Source.FindAll((DirFileInfo s) => s.ItemType == DirFileInfo.DiskItemType.File).Count;
			int num3 = Source.FindAll((DirFileInfo s) => s.IsDisc).Count;
			num -= num3;
			if (num3 > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					ResourceStrings.StringLookup.GetString(122),
					num3.ToString(),
					ResourceStrings.StringLookup.GetString(128)
				});
			}
			if (num > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					ResourceStrings.StringLookup.GetString(138),
					num.ToString(),
					ResourceStrings.StringLookup.GetString(144)
				});
			}
			if (num > 0 && num2 > 0)
			{
				text = text + num2.ToString() + ResourceStrings.StringLookup.GetString(156);
			}
			if (num == 0 && num2 > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					ResourceStrings.StringLookup.GetString(138),
					num2.ToString(),
					ResourceStrings.StringLookup.GetString(156)
				});
			}
		}
		return text;
	}

	/// <summary>
	/// Builds the same label as GetListSimpleName, but starts from the first FullName and has no
	/// disc count.
	/// </summary>
	public static string GetListName(List<DirFileInfo> Source)
	{
		string text = Source[0].FullName;
		if (Source.Count > 1)
		{
			int num = Source.FindAll((DirFileInfo s) => s.ItemType == DirFileInfo.DiskItemType.Directory).Count;
			int num2 = Source.FindAll((DirFileInfo s) => s.ItemType == DirFileInfo.DiskItemType.File).Count;
			if (num > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					ResourceStrings.StringLookup.GetString(138),
					num.ToString(),
					ResourceStrings.StringLookup.GetString(144)
				});
			}
			if (num > 0 && num2 > 0)
			{
				text = text + num2.ToString() + ResourceStrings.StringLookup.GetString(156);
			}
			if (num == 0 && num2 > 0)
			{
				text = string.Concat(new string[]
				{
					text,
					ResourceStrings.StringLookup.GetString(138),
					num2.ToString(),
					ResourceStrings.StringLookup.GetString(156)
				});
			}
		}
		return text;
	}

	/// <summary>
	/// Sums every longSize and formats the total on the small scale, while GetListLength returns
	/// the raw sum.
	/// </summary>
	public static string GetListSize(List<DirFileInfo> lst)
	{
		long total = 0L;
		lst.ForEach(delegate (DirFileInfo s)
		{
			total += s.longSize;
		});
		return DirFileInfo.GetSizeString(total, false);
	}

	public static long GetListLength(List<DirFileInfo> lst)
	{
		long Total = 0L;
		lst.ForEach(delegate (DirFileInfo s)
		{
			Total += s.longSize;
		});
		return Total;
	}

	public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

	public class DirFileInfoComparer : IEqualityComparer<DirFileInfo>
	{
		public bool Equals(DirFileInfo x, DirFileInfo y)
		{
			return x.Name == y.Name && x.FullName == y.FullName;
		}

		/// <summary>
		/// Every entry hashes to 0, so hashed collections tell entries apart only through Equals.
		/// </summary>
		public int GetHashCode(DirFileInfo obj)
		{
			return 0;
		}
	}

	/// <summary>
	/// Normal shares the value 0 with File, so a new DirFileInfo reports File and IsFile until
	/// ItemType is set.
	/// </summary>
	public enum DiskItemType
	{
		File,
		Directory,
		Link,
		Normal = File
	}
}
