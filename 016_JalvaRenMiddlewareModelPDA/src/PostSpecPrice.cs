using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Special price row for one item at one branch; special_type picks which fields apply, such as
    /// sale_qnty and sold_qnty for limited quantity offers.
    /// </summary>
    public class PostSpecPrice
    {
        /// <summary>
        /// 营业点标识
        /// </summary>
        public virtual string branch_no { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public virtual string item_no { get; set; }
        /// <summary>
        /// 辅编号
        /// </summary>
        public virtual string item_subno { get; set; }
        /// <summary>
        /// 特价类型
        /// 1  限时特价 
        /// 2  限量特价
        /// 3  买赠
        /// 4  每满n元送m元 n 氺 m
        /// </summary>
        public virtual decimal special_type { get; set; }
        /// <summary>
        /// 营直价
        /// </summary>
        public virtual decimal spe_price { get; set; }
        /// <summary>
        /// 折数 X代表满X/10折。
        /// </summary
        public virtual decimal discount { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary
        public virtual DateTime start_date { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime end_date { get; set; }
        /// <summary>
        /// 限量数
        /// </summary>
        public virtual decimal sale_qnty { get; set; }
        /// <summary>
        /// 已卖数
        /// </summary>
        public virtual decimal sold_qnty { get; set; }
        /// <summary>
        /// 生成的序列号
        /// </summary>
        public virtual int sn { get; set; }
        /// <summary>
        /// 计量单位
        /// </summary>
        public virtual string unit_no { get; set; }

    }
}
