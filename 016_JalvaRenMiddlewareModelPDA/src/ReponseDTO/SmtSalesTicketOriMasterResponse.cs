using System;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.ReponseDTO
{
    /// <summary>
    /// Members are virtual so a subclass can override them. The amount fields are strings, while
    /// the two date fields are DateTime and read as DateTime.MinValue when not set.
    /// </summary>
    public   class SmtSalesTicketOriMasterResponse
    {
        ///<summary>
        /// 销售单号
        ///</summary>		
        public virtual string sheet_no { get; set; }
        ///<summary>
        /// 分店账号
        ///</summary>		
        public virtual string branch_no { get; set; }
        ///<summary>
        /// 销售小票号
        ///</summary>		
        public virtual string voucher_no { get; set; }
        ///<summary>
        /// 客户编码
        ///</summary>		
        public virtual string cust_no { get; set; }
        ///<summary>
        /// 折扣
        ///</summary>		
        public virtual string discount { get; set; }
        ///<summary>
        /// 账面总金额
        ///</summary>		
        public virtual string real_amt { get; set; }
        ///<summary>
        /// 实收总金额
        ///</summary>		
        public virtual string total_amt { get; set; }
        ///<summary>
        /// 已付总金额
        ///</summary>		
        public virtual string paid_amt { get; set; }
        ///<summary>
        /// 制单人
        ///</summary>		
        public virtual string oper_id { get; set; }
        ///<summary>
        /// 制单时间
        ///</summary>		
        public virtual DateTime oper_date { get; set; }
        ///<summary>
        /// 审核人
        ///</summary>		
        public virtual string approve_oper { get; set; }
        ///<summary>
        /// 审核日期
        ///</summary>		
        public virtual DateTime approve_date { get; set; }
        ///<summary>
        /// 审核标志(0:否,1:是)
        ///</summary>		
        public virtual string approve_flag { get; set; }
        ///<summary>
        /// 传输标志(0:否,1:是)
        ///</summary>		
        public virtual string up_flag { get; set; }
        ///<summary>
        /// 备注
        ///</summary>		
        public virtual string memo { get; set; }

        /// <summary>
        /// 销售员
        /// </summary>
        public virtual string sale_man { get; set; } = "";
    }
}
