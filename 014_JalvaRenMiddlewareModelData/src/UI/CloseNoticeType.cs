namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// No explicit values, so Close is 0 and MinShow is 1; adding a member in front shifts them.
    /// </summary>
    public enum CloseNoticeType
    {
        /// <summary>
        /// 关闭窗口
        /// </summary>
        Close,
        /// <summary>
        /// 最小化窗口
        /// </summary>
        MinShow,
    }
}
