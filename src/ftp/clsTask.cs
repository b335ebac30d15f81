/*
 * Holds one FTP push task's settings, counters and timestamps, and turns tasks into text and back.
 * The instance ToString writes every public property as "Name:value" entries joined by tab, CR and
 * LF. LoadString, called from the constructor, reads such entries back through ConvertValue.
 * Static Load splits the text from AppGlobals.DB.GetFtpTask() on divStr into one task per segment,
 * and the static ToString overloads join tasks with the same marker. FileTbToString and
 * FileStringToTb do the same for a file-list DataTable, and HederTexts and widths give matching
 * column headings and widths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Management;
using SELDABEX;
using System.Data;
namespace zenmeVan.ftp
{
    /// <summary>
    /// ftp推送工具
    /// </summary>
    public class clsTask : BindingBase
    {
        /// <summary>
        /// Properties with a backing field set it through SetProperty, while auto-properties such
        /// as LoseCount and Host assign directly.
        /// </summary>
        string _ID;
        /// <summary>
        /// 数据库ID
        /// </summary>
        public string ID { get { return _ID; } set { SetProperty(ref _ID, value, nameof(ID)); } }
        string _Name;
        /// <summary>
        /// 任务名字
        /// </summary>
        public string Name { get { return _Name; } set { SetProperty(ref _Name, value, nameof(Name)); } }
        string _forward;
        /// <summary>
        /// 前缀地址
        /// </summary>
        public string Forward { get { return _forward; } set { SetProperty(ref _forward, value, nameof(Forward)); } }
        /// <summary>
        /// 失败次数
        /// </summary>
        public long LoseCount { get; set; }
        /// <summary>
        /// 成功次数
        /// </summary>
        public long SuccessCount { get; set; }
        /// <summary>
        /// 远程ftp地址
        /// </summary>
        public string Host { get; set; }
        /// <summary>
        /// 远程ftp用户名
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// 远程ftp密码
        /// </summary>
        public string Pwd { get; set; }
        string _state;
        /// <summary>
        /// 任务状态
        /// </summary>
        public string State { get { return _state; } set { SetProperty(ref _state, value, nameof(State)); } }
        /// <summary>
        /// 启动时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 下次运行时间
        /// </summary>
        string _nextRunTime;
        /// <summary>
        /// 下次运行时间
        /// </summary>
        public string NextRunTime { get { return _nextRunTime; } set { SetProperty(ref _nextRunTime, value, nameof(NextRunTime)); } }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime creatTime { get; set; }
        /// <summary>
        /// 最后一次编辑时间
        /// </summary>
        public DateTime modifyTime { get; set; }
        /// <summary>
        /// 最后一次背景时间
        /// </summary>
        public DateTime endTime { get; set; }
        /// <summary>
        /// 执行日期
        /// </summary>
        public string runDate;
        /// <summary>
        /// 任务执行时间
        /// /1 每分钟  0 每小时
        /// </summary>
        public string runTime;
        /// <summary>
        /// 篇列优先级数字越大越优先
        /// </summary>
        public int order;
        /// <summary>
        /// 备注
        /// </summary>
        string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get { return _memo; } set { SetProperty(ref _memo, value, nameof(Memo)); } }
        /// <summary>
        /// 文件列表
        /// </summary>
        string _fileList;
        /// <summary>
        /// 文件列表
        /// </summary>
        public string FileList { get { return _fileList; } set { _fileList = value; } }
        /// <summary>
        /// 属性变更事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// ftp执行人名
        /// </summary>
        public string dutyMan = "";
        /// <summary>
        /// 下载文件时的过滤规则
        /// </summary>
        public string fileter = "";
        /// <summary>
        /// 是否启动日志
        /// </summary>
        public bool enableLog = true;
        /// <summary>
        /// 是否正在执行
        /// </summary>
        public bool IsRun = false;
        /// <summary>
        /// 悬挂,不运行
        /// </summary>
        public bool suspend = false;
        /// <summary>
        /// 建立任务
        /// </summary>
        /// <param name="s"></param>
        public clsTask(string s)
        {
            // Defaults are set before LoadString runs, so any value found in the text overrides
            // them.
            creatTime = DateTime.Now;
            dutyMan = "";
            StartTime = DateTime.Now;
            endTime = DateTime.Parse("1/1/1970");
            // An empty or whitespace-only string leaves the task with only these defaults.
            if (s.Trim() != "")
                LoadString(s);
        }
        /// <summary>
        /// 字符化
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string rs = "";
            // GetProperties returns properties only, so public fields such as runDate, runTime,
            // order, dutyMan and suspend are not written. The read-only HederTexts and widths are
            // written as their type names.
            var pifArray = typeof(clsTask).GetProperties();
            for (int i = 0; i < pifArray.Length; i++)
            {
                var pi = pifArray[i];
                // A null property value becomes "Name:" with nothing after the colon.
                string v = pi.GetValue(this)?.ToString();
                rs = rs + pi.Name + ":" + v;
                // The separator goes between entries only, so two properties give
                // "ID:5\t\r\nName:a" with nothing after the last one.
                if (i != pifArray.Length - 1)
                {
                    rs = rs + "\t\r\n";
                }
            }
            return rs;
        }
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="txt"></param>
        public void LoadString(string txt)
        {
            var pifArray = typeof(clsTask).GetProperties();
            // Tab, CR and LF are treated as separate split characters, and empty pieces are
            // dropped, so each remaining piece is one "Name:value" entry.
            string[] vls = txt.Split("\t\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < pifArray.Length; i++)
            {
                var pi = pifArray[i];
                // Read-only properties such as HederTexts and widths are skipped, so their
                // serialized text is ignored.
                if (!pi.CanWrite) continue;
                string prefix = pi.Name + ":";
                string v = "";
                bool found = false;
                for (int j = 0; j < vls.Length; j++)
                {
                    string kv = vls[j].Trim();
                    // The first entry whose text starts with the property name and colon wins, and
                    // later duplicates are ignored.
                    if (kv.StartsWith(prefix))
                    {
                        // The value is trimmed, so leading and trailing spaces in a stored value
                        // are lost.
                        v = kv.Substring(prefix.Length).Trim();
                        found = true;
                        break;
                    }
                }
                // A property with no entry keeps its current value, such as the constructor
                // default.
                if (!found) continue;
                // If the text cannot be converted, the exception leaves LoadString and the
                // constructor, for example an empty value for a long or DateTime property.
                object dataVal = ConvertValue(pi, v);
                //赋值
                pi.SetValue(this, dataVal);
            }
        }
        /// <summary>
        /// 按属性类型转换值
        /// </summary>
        /// <param name="pi"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        private object ConvertValue(PropertyInfo pi, string v)
        {
            // Without property information the raw string is returned unconverted.
            if (pi == null) return v;
            System.Type propType;
            // 处理泛型类型(如 Nullable<T>),取其第一个类型参数
            if (pi.PropertyType.IsGenericType && !pi.PropertyType.IsGenericTypeDefinition)
                propType = pi.PropertyType.GetGenericArguments()[0];
            else
                propType = pi.PropertyType;
            // Convert.ChangeType parses the text into the target type, for example "3" into 3L for
            // LoseCount.
            return Convert.ChangeType(v, propType);
        }
        #region 静态函数
        /// <summary>
        /// 载入任务
        /// </summary>
        /// <returns></returns>
        public static List<clsTask> Load()
        {
            List<clsTask> tasks = new List<clsTask>();
            // Every occurrence of the listed sequences is removed before splitting, including any
            // '?' inside stored values.
            string s = AppGlobals.DB.GetFtpTask().Replace("ï»¿", "").Replace("?", "");
            // Splits on the same divStr marker that the static ToString overloads place between
            // tasks.
            string[] ss = Regex.Split(s, divStr, RegexOptions.IgnorePatternWhitespace);
            foreach (string str in ss)
            {
                // Segments of ten characters or fewer, such as empty or whitespace leftovers
                // around a marker, produce no task.
                if (str.Length > 10)
                {
                    clsTask task = new clsTask(str);
                    tasks.Add(task);
                }
            }
            return tasks;
        }
        static string divStr = "{积}";
        /// <summary>
        /// No marker is added before the first task, so three tasks A, B and C become A, divStr, B,
        /// divStr, C.
        /// </summary>
        public static string ToString(List<clsTask> tasks)
        {
            string s = "";
            foreach(var t in tasks)
            {
                if (s != "") s = s + divStr;
                s = s + t.ToString();
            }
            return s;
        }
        /// <summary>
        /// Same joining as the List overload, for a BindingList.
        /// </summary>
        public static string ToString(System.ComponentModel.BindingList<clsTask> tasks)
        {
            string s = "";
            foreach (var t in tasks)
            {
                if (s != "") s = s + divStr;
                s = s + t.ToString();
            }
            return s;
        }
        public static string FileTbToString(System.Data.DataTable _TbFileList)
        {
            string s = "";
            // Column 0 is skipped, and FileStringToTb regenerates it as a running number on load.
            foreach(System.Data.DataRow dr in _TbFileList.Rows)
            {
                if (s != "") s = s + fliestr;
                for (int l = 1; l < _TbFileList.Columns.Count; ++l)
                {
                    // Columns from 1 onward are joined with PATHSTR, and rows with fliestr. For
                    // example, a row [7, a, b, c] becomes "a", PATHSTR, "b", PATHSTR, "c".
                    if (l > 1)
                        s = s + PATHSTR;
                    s = s + dr[l].ToString();
                }
            }
            return s;
        }

        static string PATHSTR = "{路牌}";
        static string fliestr = "{环牌}";
        /// <summary>
        /// 文件列表转换为数据表
        /// </summary>
        /// <param name="_Ftb"></param>
        /// <param name="txt"></param>
        public static void FileStringToTb(DataTable _Ftb, string txt)
        {
            // A null text adds nothing. Existing rows are never cleared, so loaded rows are
            // appended.
            if (txt == null) return;
            // Empty row strings between two fliestr markers are dropped.
            string[] filelist = txt.Split(new string[] { fliestr }, StringSplitOptions.RemoveEmptyEntries);
            // Column 0 is renumbered from 1 in load order, whatever ids the rows had when saved.
            int id = 1;
            foreach (string fs in filelist)
            {
                string[] fss = fs.Split(new string[] { PATHSTR }, StringSplitOptions.None);
                DataRow dr = _Ftb.NewRow();
                dr[0] = (id++).ToString();
                // If a row string has fewer than three parts, the exception is swallowed, the
                // remaining columns keep their defaults, and the row is still added.
                try
                {
                    dr[1] = fss[0];
                    dr[2] = fss[1];
                    dr[3] = fss[2];
                }
                catch {
                
                
                }
                _Ftb.Rows.Add(dr);
            }
        }
        #endregion
        /// <summary>
        /// 简易防冲突
        /// </summary>
        public string toolTip;
        /// <summary>
        /// 表头内容
        /// </summary>
        public string[] HederTexts
        {
            get
            {
                string[] s;
                // These 17 headings pair by index with the 17 entries in widths, and a new array
                // is built on each read.
                s = "Id,状态,任务名,远程FTP,User,Pwd,备注,前缀,下次运行时间,开始时间,最后一次背景时间,创建时间,最后一次编辑时间,执行日期,任务执行时间,执行强弱,篇列优先级数字越大越优先".Split(new char[] { ',' });
                return s;
            }
        }
        /// <summary>
        /// 记录间距
        /// </summary>
        public int[] widths
        {
            get
            {
                // Each read parses the list again into a new int array, where index i is the width
                // for heading i.
                string[] vs = "30,50,100,100,100,200,200,200,200,200,200,100,100,100,100,100,100".Split(new char[] { ',' });
                int[] ws = new int[vs.Length];
                for(int i=0;i<vs.Length;i++)
                {
                    ws[i] = int.Parse(vs[i].Trim());
                }
                return ws;
            }
        }
    }
}
