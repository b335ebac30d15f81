// 代替：网络助手 NetHelper（更新检查、注册网址，无法取得）。不联网：没有更新的版本。
namespace SELDABEX
{
    public static class NetHelper
    {
        /// <summary>注册网址</summary>
        public static string url_Reg = "https://shop.example";

        /// <summary>网上的最新版本号：不联网，返回空（IsNewVersion 视为没有新版本）</summary>
        public static string GetWebAppVersion(string AppName, ref string updateInfo)
        {
            updateInfo = "";
            return "";
        }
    }
}
