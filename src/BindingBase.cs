using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace zenmeVan
{
    /// <summary>
    /// 绑定基类：属性改变时通知界面（DataGridView / BindingList）
    /// </summary>
    public class BindingBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 设置字段值，值有变化时发出 PropertyChanged
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // 绑定的列表和表格只在界面线程上改（UcProgress.AddItem / RemoveItem 经 Invoke）：传输线程上的改动也交给界面线程去通知
            try
            {
                Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                if (main != null && main.InvokeRequired)
                {
                    main.BeginInvoke(new MethodInvoker(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName))));
                    return;
                }
            }
            catch (InvalidOperationException)
            {
                //窗体正在关闭：就在本线程通知
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
