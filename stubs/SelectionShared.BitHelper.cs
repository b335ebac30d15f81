// 代替：授权/登录库 SelectionShared.BitHelper（无法取得）。这里无人登录、没有授权：
// 会话和用户名为空，额度检查 vIdXIWYpIW 每次都拒绝（返回 false）。只有程序调用的成员。
namespace SelectionShared
{
    public static class BitHelper
    {
        /// <summary>登录会话（未登录为空）</summary>
        public static string Session { get { return ""; } }
        /// <summary>登录的用户名（未登录为空）</summary>
        public static object UserName { get { return ""; } }
        /// <summary>用户等级（未登录为 0）</summary>
        public static int UserLevel { get { return 0; } }
        /// <summary>程序编号</summary>
        public static object AppId { get { return 0; } }
        /// <summary>授权是否已过期（没有授权，也就没有过期的授权）</summary>
        public static bool IsExpired { get { return false; } }

        /// <summary>显示用的用户名（未登录为空）</summary>
        public static string GetDisplayName()
        {
            return "";
        }

        /// <summary>额度检查：数量 count 是否在授权允许之内。没有授权：总是拒绝</summary>
        public static bool vIdXIWYpIW(int count, bool b, int kind)
        {
            return false;
        }
    }
}
