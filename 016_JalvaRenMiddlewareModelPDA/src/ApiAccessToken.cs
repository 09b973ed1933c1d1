/*
 * Plain record pairing an access token with the customer, branch, device, user, password and
 * creation time it belongs to; no member validates, converts or derives any value.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    public class ApiAccessToken
    {
        public virtual int Id { get; set; }

        public virtual string AccessToken { get; set; }

        public virtual string CustId { get; set; }

        public virtual string BranchNo { get; set; }

        public virtual string Imei { get; set; }

        public virtual string UserNo { get; set; }

        public virtual string Password { get; set; }

        public virtual DateTime CreateTime { get; set; }

        /// <summary>
        /// 产品类型，1：pos终端，2：pda终端
        /// </summary>
        public int ProductType { set; get; }
    }
}
