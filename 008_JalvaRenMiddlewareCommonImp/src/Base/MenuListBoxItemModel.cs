/*
 * Menu entry data for a bound list: plain display properties plus a lazily built page. Only
 * Content has logic; the other setters raise no change notification, so changes made after binding
 * don't reach the view.
 */
using System;
using System.Windows;
using System.Windows.Media;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;

namespace JalvaRen.Middleware.Common.Imp.Base
{
    /// <summary>
    /// 左侧菜单的一项：文字、图标与颜色，选中时显示的页面由ContentAssembly创建(有WaitCircle时传给页面的构造函数)，创建后复用
    /// </summary>
    public class MenuListBoxItemModel : BaseViewModel
    {
        public string NormalText { get; set; }

        public string PressedText { get; set; }

        public Brush NormalIconBrush { get; set; }

        public Brush PressedIconBrush { get; set; }

        public Brush NormalBackground { get; set; }

        public Brush PressedBackground { get; set; }

        public Brush NormalForground { get; set; }

        public Brush PressedForground { get; set; }

        /// <summary>
        /// 页面类型
        /// </summary>
        public Type ContentAssembly { get; set; }

        /// <summary>
        /// 页面的等待圈
        /// </summary>
        public IWaitCircle WaitCircle { get; set; }

        private FrameworkElement _content;

        /// <summary>
        /// 页面：第一次读取时创建
        /// </summary>
        public FrameworkElement Content
        {
            get
            {
                if (_content == null && ContentAssembly != null)
                {
                    // With a WaitCircle the page type needs a constructor accepting an
                    // IWaitCircle, otherwise a parameterless one; Activator throws
                    // MissingMethodException if it is absent, and a type that isn't a
                    // FrameworkElement fails the cast.
                    if (WaitCircle != null)
                    {
                        _content = (FrameworkElement)Activator.CreateInstance(ContentAssembly, WaitCircle);
                    }
                    else
                    {
                        _content = (FrameworkElement)Activator.CreateInstance(ContentAssembly);
                    }
                }
                // Later changes to ContentAssembly or WaitCircle don't replace a page already
                // created; null while ContentAssembly is unset.
                return _content;
            }
        }
    }
}
