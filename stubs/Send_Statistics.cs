// 代替：使用统计上报库（Send_Statistics.fssj / StatisticsModel，无法取得）。这里不联网，fssj 不发送任何东西。
namespace SELDABEX
{
    public class StatisticsModel
    {
        public string UserId = "";
        public string UserName = "";
        public int UserLevel;
        public int ApplictionId;
        public string Description = "";
        public int Count;
        public StatisticsType Type;
        public string AgentCode = "";
    }

    public static class Send_Statistics
    {
        /// <summary>发送统计（不联网：什么也不做）</summary>
        public static void fssj(StatisticsModel m)
        {
        }
    }
}
