using System.Drawing;

namespace zenmeVan
{
	// 资源文件缺失：图标用空白占位图
	internal class Resource1
	{
		internal static Bitmap Folder { get { return new Bitmap(16, 16); } }
	}
}
