using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 商品调入
    /// </summary>
    public class IctTransferInDetailRequest
    {
        /// <summary>
        /// 流水
        /// </summary>
        public virtual decimal flow_id { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public virtual string item_no { get; set; }
        /// <summary>
        /// 商品属性
        /// </summary>
        public virtual string item_subno { get; set; }
        /// <summary>
        /// 业务单位
        /// </summary>
        public virtual string unit_no { get; set; }
        /// <summary>
        /// 业务系数
        /// </summary>
        public virtual decimal unit_factor { get; set; }
        /// <summary>
        /// 原成本价
        /// </summary>
        public virtual decimal original_price { get; set; }
        /// <summary>
        /// 原数量
        /// </summary>
        public virtual decimal original_qty { get; set; }
        /// <summary>
        /// 实际单价
        /// </summary>
        public virtual decimal actual_price { get; set; }
        /// <summary>
        /// 实际数量
        /// </summary>
        public virtual decimal actual_qty { get; set; }
        /// <summary>
        /// 实际金额
        /// </summary>
        public virtual decimal sub_amt { get; set; }

    }

    /// <summary>
    /// Upload envelope for one transfer-in sheet: a single master plus its detail lines. The detail
    /// rows repeat sheet_no, so each row can be matched to the master that shares its number.
    /// </summary>
    public class IctTransferInRequest
    {
        /// <summary>
        /// 商品调入单主表模型信息
        /// </summary>
        public IctTransferInMasterRequest master { get; set; }

        /// <summary>
        /// 商品调入单明细表数组模型信息
        /// </summary>
        public List<IctTransferInDetailRequest> detail { get; set; }

        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }

    /// <summary>
    /// Master record of a transfer-in sheet. total_amt is a decimal while the dates stay strings.
    /// approve_flag and up_flag use Y and N, as their own comments state.
    /// </summary>
    public class IctTransferInMasterRequest
    {
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 移库单号
        /// </summary>
        public virtual string voucher_no { get; set; }
        /// <summary>
        /// 本部ID
        /// </summary>
        public virtual string branch_no { get; set; }
        /// <summary>
        /// Second branch number next to branch_no. It has no summary of its own, and the shown code
        /// does not say what it holds.
        /// </summary>
        public virtual string d_branch_no { get; set; }
        /// <summary>
        /// 上位代码
        /// </summary>
        public virtual string oper_id { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public virtual string oper_date { get; set; }
        /// <summary>
        /// 调入员
        /// </summary>
        public virtual string order_man { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public virtual decimal total_amt { get; set; }
        /// <summary>
        /// 批复人
        /// </summary>
        public virtual string approve_oper { get; set; }
        /// <summary>
        /// 批复日期
        /// </summary>
        public virtual string approve_date { get; set; }
        /// <summary>
        /// 审核标志Y:已审核; N:未审核
        /// </summary>
        public virtual string approve_flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string memo { get; set; }
        /// <summary>
        /// 上载标志Y:已上载;N:未上载
        /// </summary>
        public virtual string up_flag { get; set; }
        /// <summary>
        /// 仓库编号
        /// </summary>
        public virtual string wh_no { get; set; }
    }


}
