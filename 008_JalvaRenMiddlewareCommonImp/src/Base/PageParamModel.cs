namespace JalvaRen.Middleware.Common.Imp.Base
{
    /// <summary>
    /// 分页控件翻页命令的参数：请求的页号、每页条数、总页数和发出请求的控件
    /// </summary>
    public class PageParamModel
    {
        /// <summary>
        /// 总页数
        /// </summary>
        public int AllPageNum { get; set; }

        /// <summary>
        /// 请求的页号(从1开始)
        /// </summary>
        public int CurPageNum { get; set; }

        /// <summary>
        /// 每页条数
        /// </summary>
        public int PageNum { get; set; }

        /// <summary>
        /// 发出请求的分页控件
        /// </summary>
        public object target { get; set; }
    }
}
