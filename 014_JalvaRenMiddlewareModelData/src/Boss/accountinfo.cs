using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 授权账户
    /// </summary>
    public class accountinfo
    {
        /// <summary>         
        /// 序列         
        /// </summary>         
        public int AccountId { get; set; }

        /// <summary>         
        /// 手机         
        /// </summary>         
        public string Mobile { get; set; }

        /// <summary>         
        /// 姓名         
        /// </summary>         
        public string Name { get; set; }

        /// <summary>         
        /// 职位         
        /// </summary>         
        public string Position { get; set; }

        /// <summary>         
        /// 首次使用时间         
        /// </summary>         
        public DateTime? FirstUseTime { get; set; }

        /// <summary>         
        /// 最后使用时间         
        /// </summary>         
        public DateTime? LastUseTime { get; set; }

        /// <summary>         
        /// 账户有效期         
        /// </summary>         
        public DateTime? ValidTerm { get; set; }

        /// <summary>         
        /// 授权类型         
        /// </summary>         
        public string GrantType { get; set; }   

        /// <summary>         
        /// 客户编号         
        /// </summary> 
        public int CustId { get; set; }

        /// <summary>
        /// 是否管理员
        /// </summary>
        public int IsAdmin { get; set; }
    }
    /// <summary>
    /// Static readonly fields, not const, so they cannot be used as switch case labels.
    /// </summary>
    public class AccountAdminType
    {
        /// <summary>
        /// IsAdmin管理员
        /// </summary>
        public static readonly int IsAdmin = 1;
        /// <summary>
        /// NotAdmin非管理员
        /// </summary>
        public static readonly int NotAdmin = 0;
    }

}
