using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Selrolio.Middleware.UI.Controls
{
    /// <summary>
    /// 在窗体的系统菜单中加入菜单项并处理其点击。系统菜单不可用（非 Windows）时不加入
    /// </summary>
    public class SystemMenuNativeWindow : NativeWindow
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int MF_BYPOSITION = 0x0400;
        private const int MF_SEPARATOR = 0x0800;
        private const int MF_STRING = 0x0000;

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool InsertMenu(IntPtr hMenu, int uPosition, int uFlags, int uIDNewItem, string lpNewItem);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool AppendMenu(IntPtr hMenu, int uFlags, int uIDNewItem, string lpNewItem);

        private readonly Form _form;
        private readonly Dictionary<int, Action<object, EventArgs>> _handlers = new Dictionary<int, Action<object, EventArgs>>();

        public SystemMenuNativeWindow(Form form)
        {
            _form = form;
            if (form.IsHandleCreated)
            {
                AssignHandle(form.Handle);
            }
            form.HandleCreated += (s, e) => AssignHandle(form.Handle);
            form.HandleDestroyed += (s, e) => ReleaseHandle();
        }

        /// <summary>
        /// 在 position 处插入分隔线
        /// </summary>
        public void InertSeparator(int position)
        {
            Try(menu => InsertMenu(menu, position, MF_BYPOSITION | MF_SEPARATOR, 0, null));
        }

        /// <summary>
        /// 在系统菜单末尾加入菜单项
        /// </summary>
        public void AppendMenu(int id, string text, Action<object, EventArgs> onClick)
        {
            _handlers[id] = onClick;
            Try(menu => AppendMenu(menu, MF_STRING, id, text));
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SYSCOMMAND)
            {
                var id = m.WParam.ToInt32() & 0xFFFF;
                Action<object, EventArgs> handler;
                if (_handlers.TryGetValue(id, out handler))
                {
                    handler?.Invoke(_form, EventArgs.Empty);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        private void Try(Func<IntPtr, bool> action)
        {
            try
            {
                var menu = GetSystemMenu(_form.Handle, false);
                if (menu != IntPtr.Zero)
                {
                    action(menu);
                }
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
        }
    }
}
