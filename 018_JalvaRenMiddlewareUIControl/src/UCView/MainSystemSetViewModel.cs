using JalvaRen.Middleware.Common.Imp.Base;
using System.Windows.Input;
using JalvaRen.Middleware.Common.Imp.Model;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// 系统初始化设置视图模型
    /// </summary>
    public class MainSystemSetViewModel : BaseViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MainSystemSetViewModel()
        {
            // OnClick is empty, so the command runs without any effect.
            ClickCommand = new SimpleCommand(OnClick);
        }

        /// <summary>
        /// 点击
        /// </summary>
        public ICommand ClickCommand { get; set; }

        /// <summary>
        /// 处理点击
        /// </summary>
        /// <param name="paramer"></param>
        private void OnClick(object paramer)
        {
         
        }
    }
}
