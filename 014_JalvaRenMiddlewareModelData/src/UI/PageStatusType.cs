namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// None is -1, so default(PageStatusType) is Previous, not None.
    /// </summary>
    public enum PageStatusType
    {
        /// <summary>
        /// 未指定
        /// </summary>
        None = -1,

        /// <summary>
        /// 上一歩
        /// </summary>
        Previous = 0,

        /// <summary>
        /// 下一歩
        /// </summary>
        Next = 1,

        /// <summary>
        /// 完成
        /// </summary>
        Finish = 2,

        /// <summary>
        /// 取消
        /// </summary>
        Cancel = 3,

        /// <summary>
        /// 继续
        /// </summary>
        Continue = 4
    }
}
