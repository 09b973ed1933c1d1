using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Model.Data.Promotion;


namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// Header of a stocktaking sheet. Every field, dates and flags included, travels as a string,
    /// so the receiving side has to parse and validate the values itself.
    /// </summary>
    public class IctStocktakingMasterRequest
    {
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 初盘单
        /// </summary>
        public virtual string check_no { get; set; }
        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string branch_no { get; set; }
        /// <summary>
        /// 部门编号
        /// </summary>
        public virtual string dept_no { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string oper_id { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual string oper_date { get; set; }
        /// <summary>
        /// 审核操作员
        /// </summary>
        public virtual string approve_oper { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public virtual string approve_date { get; set; }
        /// <summary>
        /// 审核标志
        /// </summary>
        public virtual string approve_flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string memo { get; set; }
        /// <summary>
        /// 上传标记
        /// </summary>
        public virtual string up_flag { get; set; }
        /// <summary>
        /// 是否复盘
        /// </summary>
        public virtual string IsRecheck { get; set; }
        /// <summary>
        /// 仓库编号
        /// </summary>
        public virtual string wh_no { get; set; }
        /// <summary>
        /// Count value as a decimal.
        /// </summary>
        public virtual decimal ic_count { get; set; }
        /// <summary>
        /// The only bool in these types; it serializes as true or false.
        /// </summary>
        public virtual bool is_counts { get; set; }
    }
}
