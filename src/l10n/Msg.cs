namespace l10n
{
    /// <summary>
    /// 提示信息文字
    /// </summary>
    public static class Msg
    {
        public static string sMsg = "提示";
        public static string sMsg_cover_target_path = "确定要替换扩展名 ";
    }
}
