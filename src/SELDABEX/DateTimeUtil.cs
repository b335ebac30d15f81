using System;

namespace SELDABEX
{
    /// <summary>
    /// Unix 时间戳工具
    /// </summary>
    public static class DateTimeUtil
    {
        static readonly DateTime Unix起点 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 时间转 Unix 时间戳（秒）
        /// </summary>
        public static int GetTimeStampInt32(DateTime time)
        {
            return (int)(time.ToUniversalTime() - Unix起点).TotalSeconds;
        }

        /// <summary>
        /// Unix 时间戳（秒）转本地时间
        /// </summary>
        public static DateTime TimeStampToDateTimea(string timeStamp)
        {
            return Unix起点.AddSeconds(long.Parse(timeStamp)).ToLocalTime();
        }
    }
}
