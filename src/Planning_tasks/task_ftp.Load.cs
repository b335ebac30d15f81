using System;

namespace zenmeVan.Planning_tasks
{
    public partial class task_ftp : FWinc
    {
        private void OnLinkSettingsClick(object sender, EventArgs e)
        {
            if (AreStringsEqual(GetTextBoxText(PortBox), "") && AreStringsEqual(GetTextBoxText(UserBox), "") && AreStringsEqual(PasswordBox.text, ""))
            {
                ShowMessage(GetSettingValue(23180));
                return;
            }

            ftp_Link_settings ini = new ftp_Link_settings();
            ini._Server = PortBox.text;
            ini._HostUser = UserBox.text;
            ini._HostPassword = (string)GetTextBoxText(PasswordBox);
            ShowFormDialog(ini);

            if (ini.LocaPath == (string)GetSettingValue(8246))
            {
                if (AreStringsEqual(GetTextBoxText(LocalPathBox2), "")) ShowMessage(GetSettingValue(23198));
            }
            else SetTextBoxText(LocalPathBox2, ini.LocaPath);

            if (ini.ftpPath == "")//没有历史记录
            {
                if (AreStringsEqual(GetTextBoxText(LocalPathBox), "")) LocalPathBox.text = (string)GetSettingValue(90);
            }
            else SetTextBoxText(LocalPathBox, ini.ftpPath);
        }

        private void OnPlanFormLoad(object sender, EventArgs e)
        {
            if (GetMeasuredValue() > 1d)
            {
                AddButton.A_Fonta = new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                SetControlFont(OptionsGroup, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                RangeGroup.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                SetControlFont(FrequencyGroup, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ModeGroup, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(DetailGroup, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(FtpPathBox, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular));
                DailyRadio2.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                BrowseButton.A_Fonta = new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                EditButton.A_Fonta = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                SetTextButtonFont(PickButton, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular));
                SetControlFont(DetailPanel, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                DaysPanel.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular);
                SetTextButtonFont(RemoveButton, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));

                SetControlFont(DayStatusLabel, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ModeStatusLabel, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetTextButtonFont(DaysActionButton, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetTextButtonFont(TimeActionButton, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetTextButtonFont(SaveButton, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetTextButtonFont(CancelButton, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetTextButtonFont(MoveDownButton, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                MoveUpButton.A_Fonta = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                SetTextButtonFont(ApplyButton, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1632), (float)(12d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));

                SetControlFont(TimeOfDayLabel, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(StartDatePicker, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(DateLabel, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(EndRadio, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(OnceRadio, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(IntervalDays, new System.Drawing.Font((string)GetSettingValue(1632), (float)(10d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));

                SetControlFont(ScopeOption23, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption22, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption21, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption20, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption19, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption18, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption17, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption16, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                ScopeOption15.Font = new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                ScopeOption14.Font = new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular);
                SetControlFont(ScopeOption13, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption12, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                ScopeOption11.Font = new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                ScopeOption10.Font = new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular);
                SetControlFont(ScopeOption09, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption08, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption07, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption06, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                ScopeOption05.Font = new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular);
                SetControlFont(ScopeOption04, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption03, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption02, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ScopeOption01, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));

                SetControlFont(EnableCheck, new System.Drawing.Font(ResourceStrings.StringLookup.GetString(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(ComboLabel, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / GetMeasuredValue()), System.Drawing.FontStyle.Regular));
                SetControlFont(UnitCombo, new System.Drawing.Font((string)GetSettingValue(1644), (float)(9d / FtpConfigSync.FtpSettingsManager.GetScreenScale()), System.Drawing.FontStyle.Regular));
            }

            if (AreStringsDifferent(Schedule.c_ip端口, "")) c_写入窗体数据();
            ApplyScheduleMode(c_天周);

            ClearComboBoxItems(GetComboBoxItems(UnitCombo));
            AddComboBoxItem(GetComboBoxItems(UnitCombo), c_当前分钟.ToString());
            for (int i = 0; i < 60; i++)
            {
                AddComboBoxItem(GetComboBoxItems(UnitCombo), i.ToString());
            }
            SetListSelectedIndex(UnitCombo, 0);
        }
    }
}
