using System;
using System.Windows.Input;

namespace VelriDex.Common.Imp
{
    /// <summary>
    /// 简单的 Command 实现助手
    /// </summary>
    public class SimpleCommand : ICommand
    {
        private Action<object> _actObj;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="actObj">引用外部的Execute方法</param>
        public SimpleCommand(Action<object> actObj)
        {
            // A new command starts enabled, so CanExecute returns true until IsEnadbled is set to
            // false.
            this.IsEnadbled = true;
            _actObj = actObj;
        }

        /// <summary>
        /// 获取或设置是否启用
        /// </summary>
        public bool IsEnadbled
        {
            get { return _isEnadbled; }
            set
            {
                _isEnadbled = value;
                EventHandler handler = CanExecuteChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
        private bool _isEnadbled;

        /// <summary>
        /// 用于判断这个命令是否能够在它当前的状态下执行。
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // Changing IsEnadbled raises CanExecuteChanged, so bound controls query CanExecute again
            // and see the new value.
            return IsEnadbled;
        }

        /// <summary>
        /// 通知这个命令的状态已经改变的。这个事件引发出来后，会导致控件输入按钮的禁止状态，响应命令的控件需要调用CanExecute判断是否能够执行。
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// 命令执行内容，需要执行的逻辑.
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // A null action makes Execute a no-op instead of throwing.
            if (_actObj!=null)
            {
                _actObj( parameter);
            }
        }
    }
}
