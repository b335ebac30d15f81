using zenmeVan.solvonix;
using System;
using System.Linq;
using System.Windows.Forms;
namespace zenmeVan.Planning_tasks
{
    public partial class task_ftp : FWinc
    {
        public void c_写入窗体数据()
        {
            FtpPathBox.text = Schedule.c_备注;
            PortBox.text = Schedule.c_ip端口;
            UserBox.text = Schedule.c_用户名;
            PasswordBox.text = Schedule.c_密码;
            LocalPathBox2.text = Schedule.c_本地路径;
            LocalPathBox.text = Schedule.c_远程路径;

            c_星期日 = Convert.ToInt32( Schedule.c_天周 );

            if ( c_星期日 == 1 )
            {
                if ( Schedule.c_天 == ( string ) GetSettingValue( 0 ) )
                {
                    EndRadio.Checked = true;
                }
                else
                {
                    OnceRadio.Checked = true;
                    IntervalDays.Value = Convert.ToDecimal( Schedule.c_天 );
                }
            }
            else if ( Schedule.c_周 != "" )
            {
                string [] _天 = Schedule.c_周.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (Control item in DaysPanel.Controls)
                {
                   if(item is CheckBox)
                  ((CheckBox)item). Checked=false;
                }

                for ( int i = 0; i < _天.Length; i++ )
                {
                    switch ( Convert.ToInt32( _天[i] ) )
                    {
                        case 0:
                            EveryMinuteBox.Checked = true;
                            break;
                        case 1:
                            HourOption04.Checked = true;
                            break;
                        case 2:
                            EveryHourBox.Checked = true;
                            break;
                        case 3:
                            HourOption06.Checked = true;
                            break;
                        case 4:
                            HourOption07.Checked = true;
                            break;
                        case 5:
                            HourOption05.Checked = true;
                            break;
                        default:
                            EveryDayBox.Checked = true;
                            break;
                    }
                }
            }

            StartDatePicker.Value = Convert.ToDateTime( Schedule.c_起始时间 );

            c_当前分钟 = Convert.ToInt32( Schedule.c_执行分钟 );

            string [] _小时 = Schedule.c_执行小时.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

            foreach ( Control item in HoursPanel.Controls)
            {
             if (item is CheckBox)
                ((CheckBox)item).Checked = _小时.Contains(item.Text);
            }

            if ( Schedule.c_上传下载 == ( string ) GetSettingValue( 13924 ) )
            {
                DailyRadio.Checked = true;
            }
            else
            {
                DailyRadio2.Checked = true;
            }

            if ( Schedule.c_传输处理 == ( string ) GetSettingValue( 17074 ) )
            {
                HourlyRadio.Checked = true;
            }
            else if ( Schedule.c_传输处理 == ( string ) GetSettingValue( 10716 ) )
            {
                MinuteRadio.Checked = true;
            }
            else if ( Schedule.c_传输处理 == ResourceStrings.StringLookup.GetString( 20548 ) )
            {
                MonthRadio.Checked = true;
            }

            IntervalTextBox.Text = Schedule.c_屏蔽文件;

            if ( Schedule.c_是否启动 )
            {
                SundayRadio.Checked = true;
            }
            else
            {
                CustomRadio.Checked = true;
            }
        }

        private void OnFormLoad( object sender, EventArgs e )
        {

        }
    }
}
