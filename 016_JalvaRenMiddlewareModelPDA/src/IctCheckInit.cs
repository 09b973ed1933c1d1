namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Count task setup; check_cls selects the query, 0 for all items and 1 for single items.
    /// </summary>
    public class IctCheckInit
    {
        /// <summary>
        /// 日盘点任务号
        /// </summary>
        public virtual string sheet_no { get; set; }

        /// <summary>
        /// 盘点范围
        /// </summary>
        public virtual string oper_range { get; set; }

        /// <summary>
        /// 分柜标识
        /// </summary>
        public virtual string dept_no { get; set; }
        /// <summary>
        /// 盘点方式
        /// 0 全商品盘点  
        ///  1 盘点单商品（SQL根据这个盘点方式选择不同的SQL查询条件）
        /// </summary>
        public virtual string check_cls { get; set; }
        /// <summary>
        /// Branch where the count takes place.
        /// </summary>
        public virtual string check_branch { get; set; }

        /// <summary>
        /// 审核标志
        /// Y：盘点任务已经创建
        /// N：盘点任务未创建
        /// </summary>
        public virtual string use_flag { get; set; }
    }
}
