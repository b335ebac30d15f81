/*
 * Moves one scheduled FTP task between its Schedule object and the form controls, in both
 * directions. c_写入窗体数据 fills text boxes, radio buttons and the day and hour checkboxes from
 * Schedule's fields, reading Schedule directly, so Schedule must be assigned first. OnSaveClick
 * reverses that mapping, re-keys the task in the shared ScheduledTasks dictionary under a lock,
 * then saves settings and closes the form. Week days and hours are stored as "/"-separated lists
 * on both sides, so the two methods must stay in step.
 */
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
            c_textBox3.text = Schedule.c_备注;
            txtServer.text = Schedule.c_ip端口;
            UserBox.text = Schedule.c_用户名;
            PasswordBox.text = Schedule.c_密码;
            c_textBox1.text = Schedule.c_本地路径;
            c_textBox2.text = Schedule.c_远程路径;

            // A value of 1 selects day mode; any other value falls through to the week list, which
            // is applied only when it is non-empty.
            c_天周 = Convert.ToInt32( Schedule.c_天周 );

            if ( c_天周 == 1 )
            {
                // When c_天 equals the GetSettingValue(0) string, radioButton8 is chosen. Otherwise
                // c_天 is read as a number of days, e.g. "3" sets IntervalDays to 3, and a
                // non-numeric value makes Convert.ToDecimal throw.
                if ( Schedule.c_天 == ( string ) GetSettingValue( 0 ) )
                {
                    radioButton8.Checked = true;
                }
                else
                {
                    radioButton9.Checked = true;
                    IntervalDays.Value = Convert.ToDecimal( Schedule.c_天 );
                }
            }
            else if ( Schedule.c_周 != "" )
            {
                // A saved value such as "0/2/5/" yields ["0","2","5"]; RemoveEmptyEntries drops
                // the empty piece after the trailing slash that OnSaveClick writes.
                string [] _天 = Schedule.c_周.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                // Every day checkbox is cleared first, so only the saved days end up checked.
                foreach (Control item in DaysPanel.Controls)
                {
                   if(item is CheckBox)
                  ((CheckBox)item). Checked=false;
                }

                for ( int i = 0; i < _天.Length; i++ )
                {
                    // Indexes 0 to 5 map to checkBox32 through checkBox37, and any other number,
                    // including 6, selects checkBox38. A non-numeric entry throws.
                    switch ( Convert.ToInt32( _天[i] ) )
                    {
                        case 0:
                            checkBox32.Checked = true;
                            break;
                        case 1:
                            checkBox33.Checked = true;
                            break;
                        case 2:
                            checkBox34.Checked = true;
                            break;
                        case 3:
                            checkBox35.Checked = true;
                            break;
                        case 4:
                            checkBox36.Checked = true;
                            break;
                        case 5:
                            checkBox37.Checked = true;
                            break;
                        default:
                            checkBox38.Checked = true;
                            break;
                    }
                }
            }

            StartDatePicker.Value = Convert.ToDateTime( Schedule.c_起始时间 );

            c_当前分钟 = Convert.ToInt32( Schedule.c_执行分钟 );

            string [] _小时 = Schedule.c_执行小时.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

            // A box is checked only when its Text exactly matches a saved entry, e.g. "8/14/"
            // checks the boxes labelled "8" and "14".
            foreach ( Control item in HoursPanel.Controls)
            {
             if (item is CheckBox)
                ((CheckBox)item).Checked = _小时.Contains(item.Text);
            }

            // Any stored value other than the GetSettingValue(13924) string selects radioButton2.
            if ( Schedule.c_上传下载 == ( string ) GetSettingValue( 13924 ) )
            {
                radioButton1.Checked = true;
            }
            else
            {
                radioButton2.Checked = true;
            }

            // If the value matches none of the three strings, none of these radio buttons is set
            // here.
            if ( Schedule.c_传输处理 == ( string ) GetSettingValue( 17074 ) )
            {
                radioButton5.Checked = true;
            }
            else if ( Schedule.c_传输处理 == ( string ) GetSettingValue( 10716 ) )
            {
                radioButton6.Checked = true;
            }
            else if ( Schedule.c_传输处理 == ResourceStrings.StringLookup.GetString( 20548 ) )
            {
                radioButton7.Checked = true;
            }

            textBox1.Text = Schedule.c_屏蔽文件;

            if ( Schedule.c_是否启动 )
            {
                radioButton3.Checked = true;
            }
            else
            {
                radioButton4.Checked = true;
            }
        }

        /// <summary>
        /// 保存：把窗体数据写回任务(c_写入窗体数据的反向)，存盘后关闭
        /// </summary>
        private void OnSaveClick( object sender, EventArgs e )
        {
            // The old key is built before the fields are overwritten, so the entry stored under
            // the previous server, user and owner can be removed below.
            string 旧key = Schedule.c_ip端口 + Schedule.c_用户名 + Schedule.c_负责人;

            Schedule.c_备注 = c_textBox3.text;
            Schedule.c_ip端口 = txtServer.text;
            Schedule.c_用户名 = UserBox.text;
            Schedule.c_密码 = PasswordBox.text;
            Schedule.c_本地路径 = c_textBox1.text;
            Schedule.c_远程路径 = c_textBox2.text;
            // An empty Responsible keeps the current c_负责人.
            if ( Responsible != "" )
            {
                Schedule.c_负责人 = Responsible;
            }

            Schedule.c_天周 = c_天周.ToString();
            Schedule.c_天 = radioButton8.Checked ? ( string ) GetSettingValue( 0 ) : IntervalDays.Value.ToString();

            // Position i is saved as i, so checkBox38 is written as 6, which the load switch maps
            // back through its default case.
            CheckBox [] _星期 = { checkBox32, checkBox33, checkBox34, checkBox35, checkBox36, checkBox37, checkBox38 };
            Schedule.c_周 = "";
            for ( int i = 0; i < _星期.Length; i++ )
            {
                if ( _星期[i].Checked )
                    Schedule.c_周 += i + "/";
            }

            Schedule.c_起始时间 = StartDatePicker.Value.ToString( "yyyy-MM-dd" );
            Schedule.c_执行分钟 = comboBox1.Text;

            Schedule.c_执行小时 = "";
            foreach ( Control item in HoursPanel.Controls )
            {
                if ( item is CheckBox && ( ( CheckBox ) item ).Checked )
                    Schedule.c_执行小时 += item.Text + "/";
            }

            Schedule.c_上传下载 = ( string ) GetSettingValue( radioButton1.Checked ? 13924 : 13912 );
            // If none of the three is checked, an empty string is stored, and the load step then
            // sets none of them.
            Schedule.c_传输处理 = radioButton5.Checked ? ( string ) GetSettingValue( 17074 ) : radioButton6.Checked ? ( string ) GetSettingValue( 10716 ) : radioButton7.Checked ? ResourceStrings.StringLookup.GetString( 20548 ) : "";
            Schedule.c_屏蔽文件 = textBox1.Text;
            Schedule.c_是否启动 = radioButton3.Checked;

            // Removing the old key and then storing under the new one keeps a task that changed
            // server, user or owner from being left in the dictionary twice.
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
