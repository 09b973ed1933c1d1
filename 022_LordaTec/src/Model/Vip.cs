namespace LordaTec.Model
{
    /// <summary>
    /// 会员
    /// </summary>
    public class Vip
    {
        public string Id { get; set; }
        /// <summary>
        /// 储值余额
        /// </summary>
        public double Balance { get; set; }
        /// <summary>
        /// 会员类别
        /// </summary>
        public VipCls VipClsMode { get; set; }
    }

    /// <summary>
    /// 会员类别
    /// </summary>
    public class VipCls
    {
        public string Id { get; set; }
        /// <summary>
        /// 优惠方式（1：按会员折扣）
        /// </summary>
        public string PreferentialType { get; set; }
    }
}
