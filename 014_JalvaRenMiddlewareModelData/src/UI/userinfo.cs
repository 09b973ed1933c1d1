using System;

namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 云供应链绑定的用户(管理员、采购员或供应商)
    /// </summary>
    public class userinfo
    {
        /// <summary>
        /// 用户编码(采购员为操作员号，供应商为供应商编码)
        /// </summary>
        public string UserNo { get; set; }

        public string NickName { get; set; }

        public string HeadImgUrl { get; set; }

        /// <summary>
        /// 绑定有效期
        /// </summary>
        public DateTime EndTime { get; set; }
    }
}
