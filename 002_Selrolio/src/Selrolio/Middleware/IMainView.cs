using System.Windows.Forms;

namespace Selrolio.Middleware
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public interface IMainView
    {
        Form Self { get; }
        void Show();
        void Show(IWin32Window owner);
        DialogResult ShowDialog();
        DialogResult ShowDialog(IWin32Window owner);
        void Hide();
        void Close();
    }
}
