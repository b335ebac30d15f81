using System.Collections.Generic;
using System.Drawing;

namespace zenmeVan
{
    /// <summary>
    /// 计划任务(按行以JSON保存在 文件任务 节点)
    /// </summary>
    public class c_计划任务
    {
        //服务器地址(ip或ip:端口)
        public string c_ip端口 = "";
        //主机账号
        public string c_用户名 = "";
        //主机密码
        public string c_密码 = "";
        //负责人
        public string c_负责人 = "";
        //备注
        public string c_备注 = "";
        //上传或下载
        public string c_上传下载 = "";
        //本地地址
        public string c_本地路径 = "";
        //远程地址
        public string c_远程路径 = "";
        //文件已存在时的处理 1覆盖 2跳过 3续传
        public string c_传输处理 = "";
        //屏蔽后缀
        public string c_屏蔽文件 = "";
        //每隔几天(0为每天)
        public string c_天 = "";
        //星期(0/1/.../6)
        public string c_周 = "";
        //1按天 2按周
        public string c_天周 = "";
        //执行的小时(0/1/.../23)
        public string c_执行小时 = "";
        //执行的分钟
        public string c_执行分钟 = "";
        //起始日期
        public string c_起始时间 = "";
        //是否启动
        public bool c_是否启动;
        //最后一次执行时间
        public string c_最后一次执行时间 = "";
        //最后一次结果 1执行中 2成功 3失败 4连接失败
        public string c_最后一次是否成功 = "";
        //执行记录 时间-结果
        public Dictionary<string, string> c_执行记录 = new Dictionary<string, string>();
    }

    /// <summary>
    /// 计划任务列表的一行
    /// </summary>
    public class c_计划任务b
    {
        public Image Icon { get; set; }
        public string c_备注 { get; set; } = "";
        public bool c_是否启动 { get; set; }
        public string c_ip端口 { get; set; } = "";
        public string c_用户名 { get; set; } = "";
        public string c_最后一次执行时间 { get; set; } = "";
        public string c_最后一次是否成功 { get; set; } = "";
        //操作列
        public string successfulbool { get; set; } = "停用 启用 删除 编辑";

        /// <summary>
        /// 表头内容
        /// </summary>
        public string[] HederTexts = new string[] { Planning_tasks.task_index.GetResourceString(13806), Planning_tasks.task_index.GetResourceString(13882), Planning_tasks.task_index.GetResourceString(13856), Planning_tasks.task_index.GetResourceString(26202), Planning_tasks.task_index.GetResourceString(26192), Planning_tasks.task_index.GetResourceString(26412), Planning_tasks.task_index.GetResourceString(26446), Planning_tasks.task_index.GetResourceString(10776) };
        /// <summary>
        /// 列宽
        /// </summary>
        public int[] widths = new int[] { 40, 200, 50, 100, 100, 120, 80, 120 };
    }
}
