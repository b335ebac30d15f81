/*
 * Holds FTP connection, transfer and speed settings as public fields with defaults, and stores
 * them as text made of name=value lines joined by CRLF. Save writes the ToString text either to a
 * named file or, when the name is empty, to the application database. Load reads the text back
 * from the same two sources and passes it to LoadString, which overwrites only the fields whose
 * names it recognizes. File_RepName and Ohter_LogSigle are neither written nor read, so they keep
 * their defaults across a save and load.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace zenmeVan.ftp
{
    /// <summary>
    /// 配置管理类
    /// </summary>
    public class FtpSettings
    {
        /// <summary>
        /// LoadString uses this as a char array, so CR and LF each split on their own;
        /// RemoveEmptyEntries then drops the empty piece between them, which lets both CRLF and
        /// bare LF text parse.
        /// </summary>
        static string split1 = "\r\n";
        /// <summary>
        /// A value that itself contains "=" splits into more than two pieces, so that line is
        /// skipped.
        /// </summary>
        static string split2 = "=";

        public int connect_RetryNum = 10;//重试次数
        public string connect_Encode = "GB2312";//编码
        public int connect_RetrySeconds = 10;//间隔时间
        public TransferType Transfer_Type = TransferType.Auto;//传输类型
        public TransferMode Transfer_Mode = TransferMode.Pasv;//传输模式

        public int Speed_ConcurrentNum = 100;//并发数量
        public int Speed_ConcurrentUp = 20;//上传并发
        public int Speed_ConcurrentDown = 20;//下载并发
        public int Speed_Down = 8092;//下载控制
        public int Speed_Up = 8092;//上传控制

        public FileRepeatDealMode File_RepName = FileRepeatDealMode.Query;

        public bool Ohter_LogSigle = true;//是否以日志形式显示并发
        public FtpSettings(string Host, string User)
        {
            Load(Host, User);
        }
        /// <summary>
        /// These assignments repeat the field initializers, so both constructors start from the
        /// same values.
        /// </summary>
        public FtpSettings()
        {
            connect_RetryNum = 10;//重试次数
            connect_Encode = "GB2312";//编码
            connect_RetrySeconds = 10;//间隔时间
            Transfer_Type = TransferType.Auto;//传输类型
            Transfer_Mode = TransferMode.Pasv;//传输模式

            Speed_ConcurrentNum = 100;//并发数量
            Speed_ConcurrentUp = 20;//上传并发
            Speed_ConcurrentDown = 20;//下载并发
            Speed_Down = 8092;//下载控制
            Speed_Up = 8092;//上传控制

            File_RepName = FileRepeatDealMode.Query;

            Ohter_LogSigle = true;//是否以日志形式显示并发
        }
        /// <summary>
        /// 从文件或数据库载入配置
        /// </summary>
        public void Load(string Fname = "")
        {
            // Only the empty string selects the database; a null name goes to File.ReadAllText,
            // which throws.
            if (Fname != "")
            {
                string Ainfo = System.IO.File.ReadAllText(Fname);
                LoadString(Ainfo);
            }
            else
            {

                LoadString(SELDABEX.AppGlobals.DB.GetFtpSetting());
            }
        }
        /// <summary>
        /// 保存配置信息
        /// </summary>
        public void Save(string Fname = "")
        {
            if (Fname != "")
            {
                System.IO.File.WriteAllText(Fname, ToString());
                return;
            }

            if (SELDABEX.AppGlobals.DB.SaveFtpSetting(ToString()))
                return;

        }


        public Encoding connectEncoding
        {
            get
            {
                // The encoding is looked up on every read, so changing connect_Encode takes effect
                // at once; a name the runtime does not know makes GetEncoding throw.
                return System.Text.Encoding.GetEncoding(connect_Encode);
            }
        }
        /// <summary>
        /// There is no override keyword, so this hides object.ToString: a call through an object
        /// reference gets the default text, while Save gets this one. The output starts
        /// "connect_RetryNum=10\r\nconnect_RetrySeconds=10\r\n…", and the last line has no trailing
        /// separator.
        /// </summary>
        public string ToString()
        {
            string data = "";
            data += "connect_RetryNum=" + connect_RetryNum.ToString() + split1;
            data += "connect_RetrySeconds=" + connect_RetrySeconds.ToString() + split1;
            data += "connect_Encode=" + connect_Encode + split1;

            data += "Transfer_Mode=" + Transfer_Mode.ToString() + split1;
            data += "Transfer_Type=" + Transfer_Type.ToString() + split1;

            data += "Speed_ConcurrentNum=" + Speed_ConcurrentNum.ToString() + split1;
            data += "Speed_ConcurrentDown=" + Speed_ConcurrentDown.ToString() + split1;
            data += "Speed_ConcurrentUp=" + Speed_ConcurrentUp.ToString() + split1;
            data += "Speed_Down=" + Speed_Down.ToString() + split1;
            data += "Speed_Up=" + Speed_Up.ToString();

            return data;
        }
        /// <summary>
        /// 载入配置字符串文件
        /// </summary>
        public void LoadString(string txt)
        {
            // Blank or whitespace-only text leaves every field unchanged; null text throws here.
            if (txt.Trim() != "")
            {
                string[] split = txt.Split(split1.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);//分割数据
                var all = new Dictionary<string, string>();
                foreach (var c in split)
                {
                    // "Speed_Up=8092" gives ["Speed_Up","8092"]; "Speed_Up=" gives only
                    // ["Speed_Up"] and is skipped.
                    string[] item = c.Split(split2.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (item.Length != 2) continue;
                    // Add throws on a repeated name, outside any try. Because fields are only
                    // assigned in the second loop, a duplicate aborts the load before any field
                    // changes.
                    all.Add(item[0], item[1]);
                }
                foreach (var entry in all)
                {
                    string name = entry.Key; string value = entry.Value;
                    // The try wraps each entry on its own, so a bad value such as "Speed_Up=abc"
                    // keeps that field's old value while the other entries still apply.
                    try
                    {
                        // Names that are not listed, including File_RepName, fall through the
                        // switch unchanged.
                        switch (name)
                        {
                            case "connect_Encode":
                                connect_Encode = value;
                                break;
                            case "connect_RetrySeconds":
                                connect_RetrySeconds = int.Parse(value);
                                break;
                            case "connect_RetryNum":
                                connect_RetryNum = int.Parse(value);
                                break;
                            case "Speed_ConcurrentNum":
                                Speed_ConcurrentNum = int.Parse(value);
                                break;
                            case "Speed_ConcurrentUp":
                                Speed_ConcurrentUp = int.Parse(value);
                                break;
                            case "Speed_ConcurrentDown":
                                Speed_ConcurrentDown = int.Parse(value);
                                break;
                            case "Speed_Up":
                                Speed_Up = int.Parse(value);
                                break;
                            case "Speed_Down":
                                Speed_Down = int.Parse(value);
                                break;
                            case "Transfer_Mode":
                                // Enum.Parse is case-sensitive, matching the names ToString
                                // writes, and it also accepts numeric strings.
                                Transfer_Mode = (TransferMode)Enum.Parse(typeof(TransferMode), value);
                                break;
                            case "Transfer_Type":
                                Transfer_Type = (TransferType)Enum.Parse(typeof(TransferType), value);
                                break;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// The body is empty, so an instance built with Host and User keeps its field initializer
        /// values.
        /// </summary>
        public void Load(string Host, string User)
        {

        }


    }
}
