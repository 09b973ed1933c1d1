namespace Selrolio.Middleware.UI.Controls
{
    /// <summary>
    /// TaskbarNotifier 的显示状态
    /// </summary>
    public enum TaskbarStates
    {
        Hidden = 0,
        Appearing = 1,
        Visible = 2,
        Disappearing = 3,
    }
}
