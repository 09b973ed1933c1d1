using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.Data.CloudSupply
{
    /// <summary>
    /// Upload envelope. Type names which master/detail pair carries data; the other pairs are
    /// expected to stay null.
    /// </summary>
    public class DataUploadOrder
    {
        /// <summary>
        /// ORDER IN RETURN
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 订货单头
        /// </summary>
        public supplyordermaster OrderMaster { get; set; }
        /// <summary>
        /// 订货单清单
        /// </summary>
        public List<supplyorderdetail> OrderDetail { get; set; }
        /// <summary>
        /// 订送单头
        /// </summary>
        public supplyinmaster InMaster { get; set; }
        /// <summary>
        /// 订送清单
        /// </summary>
        public List<supplyindetail> InDetail { get; set; }
        /// <summary>
        /// 订退单头
        /// </summary>
        public supplyreturnmaster ReturnMaster { get; set; }
        /// <summary>
        /// 订退清单
        /// </summary>
        public List<supplyreturndetail> ReturnDetail { get; set; }
    }
}
