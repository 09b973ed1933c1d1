namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 会员类型（自助购会员设置下拉框）
    /// </summary>
    public class VipGetUiModel
    {
        /// <summary>
        /// 会员类型编号
        /// </summary>
        public string TypeNo { get; set; }

        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string TypeName { get; set; }
    }
}
