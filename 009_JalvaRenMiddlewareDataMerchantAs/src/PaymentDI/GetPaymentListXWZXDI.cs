/*
 * Gives the payable-list queries a per-customer database helper; Create chooses it for product
 * code "15".
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.REST.Util;
using System;

namespace JalvaRen.Middleware.Data.MerchantAssistant.PaymentDI
{
    public class GetPaymentListXWZXDI : AbsGetPaymentListDI
    {
        public String CustId { get; set; }
        public GetPaymentListXWZXDI(String CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // Builds a fresh helper on every call from CustId's connection string.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
