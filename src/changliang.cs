using System.Windows.Forms;

namespace zenmeVan
{
    /// <summary>
    /// changliang 的摘要说明
    /// </summary>
    public class changliang
    {
        /// <summary>
        /// 扩展文件夹类型
        /// </summary>
        public const string ftp = "ftp";
    }
}
