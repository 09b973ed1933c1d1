/*
 * Base for bindable view models: derived setters call OnPropertyChanged to raise
 * INotifyPropertyChanged.
 */
using System.ComponentModel;

namespace JalvaRen.Middleware.Common.Imp.Base
{
    /// <summary>
    /// 视图模型基类：属性改变时通知绑定的界面
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知属性propertyName已改变
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so a subscriber removed on another thread between the check and
            // the call can't cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
