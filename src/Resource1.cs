using System.Drawing;

namespace zenmeVan
{
	// 程序不带图标资源：文件夹图标为空白图
	internal class Resource1
	{
		internal static Bitmap Folder { get { return new Bitmap(16, 16); } }
	}
}
