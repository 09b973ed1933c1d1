/*
 * Holds one process-wide Mutex and closes it after closing a given WPF window.
 */
using System.Threading;
using System.Windows;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    public class MutexCloseHelper
    {
        /// <summary>
        /// 禁止创建此对象
        /// </summary>
        private MutexCloseHelper()
        {

        }

        /// <summary>
        /// MutexCloseHelper唯一单例
        /// </summary>
        public static MutexCloseHelper Current
        {
            get
            {                
                // Double-checked: the second null test inside the lock stops two threads that both
                // passed the first test from creating separate instances.
                if (_instance==null)
                {
                    lock ( _objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new MutexCloseHelper();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 保存Mutex信号量
        /// </summary>
        public Mutex CloseMutex { get; set; }

        /// <summary>
        /// 关闭主窗口信号量
        /// </summary>
        public void Close(Window win)
        {
            //先关闭窗口
            win.Close();
            //再释放
            CloseMutex.Close();
        }

        private static MutexCloseHelper _instance = null;
        private static object _objLock = new object();
    }
}
