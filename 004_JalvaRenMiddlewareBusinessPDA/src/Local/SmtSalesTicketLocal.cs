/*
 * Guards two batch-upload endpoints behind the same token gate. Each validates its request's
 * access_token, and only when the status is one of two accepted codes is the request forwarded to
 * the inherited upload method of the same name. Otherwise the validation result is serialized and
 * returned.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SmtSalesTicketLocal: SmtSalesTicketRemote
    {
        #region 功能设计
        /// <summary>
        /// 早餐票批量上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream WholeSales_Upload(SmtSalesTicketRequest req)
        {
            var rtn = ValidateAccessToken(req.access_token);

            // Statuses are matched as strings. Only "-100" or "-15" reach the base upload, and
            // anything else returns the validation result without uploading.
            if (rtn.StatusNo != (-100).ToString() && rtn.StatusNo != (-15).ToString())
            {
                return Result(rtn);
            }
            else
            {
                return base.WholeSales_Upload(req);
            }
        }
        /// <summary>
        /// 早餐票批量上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream WholeSalesOrder_Upload(SmtSalesWholeSalesOrderTicketRequest req)
        {
            var rtn = ValidateAccessToken(req.access_token);

            // The same gate as WholeSales_Upload, applied to the wholesale-order request type.
            // Keep both checks identical if the accepted codes change.
            if (rtn.StatusNo != (-100).ToString() && rtn.StatusNo != (-15).ToString())
            {
                return Result(rtn);
            }
            else
            {
                return base.WholeSalesOrder_Upload(req);
            }
        }
        #endregion
    }
}
