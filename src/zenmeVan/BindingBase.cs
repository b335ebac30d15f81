using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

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
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
