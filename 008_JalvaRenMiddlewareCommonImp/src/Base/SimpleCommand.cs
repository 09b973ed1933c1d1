/*
 * Wraps a delegate as an ICommand. Execute passes its parameter to the delegate, or does nothing
 * if the delegate is null, and CanExecute just returns the IsEnadbled flag, which starts as true.
 */
using System;
using System.Windows.Input;

namespace JalvaRen.Middleware.Common.Imp.Base
{
    public class SimpleCommand : ICommand
    {
        private Action<object> _actObj = null;
        public SimpleCommand(Action<object> actObj)
        {
            this.IsEnadbled = true;
            this._actObj = actObj;
        }

        public bool IsEnadbled { get; set; }

        public bool CanExecute(object parameter)
        {
            return IsEnadbled;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            if (_actObj != null)
                _actObj(parameter);
        }
    }
}
