using System;

namespace zenmeVan.Planning_tasks
{
    public partial class task_ftp : FWinc
    {
        private void OnLinkSettingsClick(object sender, EventArgs e)
        {
            if (AreStringsEqual(GetTextBoxText(txtServer), "") && AreStringsEqual(GetTextBoxText(UserBox), "") && AreStringsEqual(PasswordBox.text, ""))
            {
                ShowMessage(GetSettingValue(23180));
                return;
            }

            ftp_Link_settings ini = new ftp_Link_settings();
            ini._Server = txtServer.text;
            ini._HostUser = UserBox.text;
            ini._HostPassword = (string)GetTextBoxText(PasswordBox);
            ShowFormDialog(ini);

            if (ini.LocaPath == (string)GetSettingValue(8246))
            {
                if (AreStringsEqual(GetTextBoxText(c_textBox1), "")) ShowMessage(GetSettingValue(23198));
            }
            else SetTextBoxText(c_textBox1, ini.LocaPath);

            if (ini.ftpPath == "")//没有历史记录
            {
                if (AreStringsEqual(GetTextBoxText(c_textBox2), "")) c_textBox2.text = (string)GetSettingValue(90);
            }
            else SetTextBoxText(c_textBox2, ini.ftpPath);
        }

        private void OnPlanFormLoad(object sender, EventArgs e)
        {
            if (GetMeasuredValue() > 1d)
            {
                c_textbutton9.A_Fonta = new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                SetControlFont(myGroupBox1, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                myGroupBox2.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                SetControlFont(myGroupBox3, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(myGroupBox4, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(myGroupBox5, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(c_textBox3, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular));
                radioButton2.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                BrowseButton.A_Fonta = new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                c_textbutton4.A_Fonta = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                SetTextButtonFont(PickButton, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular));
                SetControlFont(panel2, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                DaysPanel.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular);
                SetTextButtonFont(c_textbutton6, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));

                SetControlFont(lblTab1, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(lblTab2, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetTextButtonFont(c_textbutton3, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetTextButtonFont(c_textbutton5, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetTextButtonFont(SaveButton, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetTextButtonFont(CancelButton, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetTextButtonFont(c_textbutton11, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                c_textbutton10.A_Fonta = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                SetTextButtonFont(c_textbutton12, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1632), (float)(12d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));

                SetControlFont(label11, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(StartDatePicker, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(DateLabel, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(radioButton8, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(radioButton9, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(IntervalDays, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));

                SetControlFont(checkBox61, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox60, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox59, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox58, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox57, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox56, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox55, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox54, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                checkBox53.Font = new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                checkBox52.Font = new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular);
                SetControlFont(checkBox51, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox50, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                checkBox49.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                checkBox48.Font = new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                SetControlFont(checkBox47, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox46, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox45, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox44, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                checkBox43.Font = new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular);
                SetControlFont(checkBox42, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox41, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox40, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(checkBox39, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));

                SetControlFont(checkBox62, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(label12, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(comboBox1, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular));
            }

            if (AreStringsDifferent(Schedule.c_ip端口, "")) c_写入窗体数据();
            ApplyScheduleMode(c_天周);

            ClearComboBoxItems(GetComboBoxItems(comboBox1));
            AddComboBoxItem(GetComboBoxItems(comboBox1), c_当前分钟.ToString());
            for (int i = 0; i < 60; i++)
            {
                AddComboBoxItem(GetComboBoxItems(comboBox1), i.ToString());
            }
            SetListSelectedIndex(comboBox1, 0);
        }
    }
}
