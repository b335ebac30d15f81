using System;
using EJevG4YXNQUhH6uS3S;
namespace TextProcessing{
    class StringCleaner{
        public static string Normalize(object value,object pattern,object prefix)
        {
                var str = ((string)value)
                    .Replace((string)pattern, "")
                    .Replace(StringTable.UptRAN5DOM(96), StringTable.UptRAN5DOM(90));
                bool flag3 = str == "";
                if (!flag3)
                {
                    bool flag4 = str.Substring(0, 1) != StringTable.UptRAN5DOM(90);
                    if (flag4)
                    {
                        str = StringTable.UptRAN5DOM(90) + str;
                    }
                }
                bool flag2 = (string)prefix == "" || (string)prefix == StringTable.UptRAN5DOM(90);
                if (flag2)
                {
                    return str;
                }
                return (string)prefix + str;
        }
    }
}
