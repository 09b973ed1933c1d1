using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 企业验客组是否在线
    /// </summary>
    public class CustGroupStatus
    {
        /// <summary>
        /// 企业验客组列表
        /// </summary>
        public List<custgroupinfo> CustGroupList { get; set; }
        /// <summary>
        /// 在线状态
        /// </summary>
        public bool IsOnline { get; set; }
    }
}
