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

            c_天周 = Convert.ToInt32( Schedule.c_天周 );

            if ( c_天周 == 1 )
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

        /// <summary>
        /// 保存：把窗体数据写回任务(c_写入窗体数据的反向)，存盘后关闭
        /// </summary>
        private void OnSaveClick( object sender, EventArgs e )
        {
            string 旧key = Schedule.c_ip端口 + Schedule.c_用户名 + Schedule.c_负责人;

            Schedule.c_备注 = FtpPathBox.text;
            Schedule.c_ip端口 = PortBox.text;
            Schedule.c_用户名 = UserBox.text;
            Schedule.c_密码 = PasswordBox.text;
            Schedule.c_本地路径 = LocalPathBox2.text;
            Schedule.c_远程路径 = LocalPathBox.text;
            if ( Responsible != "" )
            {
                Schedule.c_负责人 = Responsible;
            }

            Schedule.c_天周 = c_天周.ToString();
            Schedule.c_天 = EndRadio.Checked ? ( string ) GetSettingValue( 0 ) : IntervalDays.Value.ToString();

            CheckBox [] _星期 = { EveryMinuteBox, HourOption04, EveryHourBox, HourOption06, HourOption07, HourOption05, EveryDayBox };
            Schedule.c_周 = "";
            for ( int i = 0; i < _星期.Length; i++ )
            {
                if ( _星期[i].Checked )
                    Schedule.c_周 += i + "/";
            }

            Schedule.c_起始时间 = StartDatePicker.Value.ToString( "yyyy-MM-dd" );
            Schedule.c_执行分钟 = UnitCombo.Text;

            Schedule.c_执行小时 = "";
            foreach ( Control item in HoursPanel.Controls )
            {
                if ( item is CheckBox && ( ( CheckBox ) item ).Checked )
                    Schedule.c_执行小时 += item.Text + "/";
            }

            Schedule.c_上传下载 = ( string ) GetSettingValue( DailyRadio.Checked ? 13924 : 13912 );
            Schedule.c_传输处理 = HourlyRadio.Checked ? ( string ) GetSettingValue( 17074 ) : MinuteRadio.Checked ? ( string ) GetSettingValue( 10716 ) : MonthRadio.Checked ? ResourceStrings.StringLookup.GetString( 20548 ) : "";
            Schedule.c_屏蔽文件 = IntervalTextBox.Text;
            Schedule.c_是否启动 = SundayRadio.Checked;

            lock ( FtpConfigSync.FtpSettingsManager.ScheduledTasks )
            {
                if ( 旧key != "" )
                    FtpConfigSync.FtpSettingsManager.ScheduledTasks.Remove( 旧key );
                key = Schedule.c_ip端口 + Schedule.c_用户名 + Schedule.c_负责人;
                FtpConfigSync.FtpSettingsManager.ScheduledTasks[key] = Schedule;
            }
            SaveSettings();
            CloseForm( this );
        }

        private void OnCancelClick( object sender, EventArgs e )
        {
            CloseForm( this );
        }

        private void OnFormLoad( object sender, EventArgs e )
        {

        }
    }
}
