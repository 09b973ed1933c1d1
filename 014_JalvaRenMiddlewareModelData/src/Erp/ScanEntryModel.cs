namespace JalvaRen.Middleware.Model.Data.Erp
{
   /// <summary>
   /// Login details from a scan; CustId is an int, so an unset value reads as 0 rather than
   /// missing.
   /// </summary>
   public class ScanEntryModel
    {
        /// <summary>
        /// 微搜索对象类型(如：Patient)
        /// </summary>
        public string ObjType { get; set; }
        /// <summary>
        /// 客户编号
        /// </summary>
        public int CustId { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 会员登录名
        /// </summary>
        public string AccountName { get; set; }
        /// <summary>
        /// 微搜索密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 微信头像地址
        /// </summary>
        public string WxPhoto { get; set; }
        /// <summary>
        /// Unlike the other fields this has no description; only its name ties it to WxPhoto.
        /// </summary>
        public string OpenId { get; set; }
    }
}
