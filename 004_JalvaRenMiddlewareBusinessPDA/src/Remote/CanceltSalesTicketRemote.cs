/*
 * Uploads a cancelled sales ticket and runs its processing. The master row and the detail rows for
 * the sheet_no are first deleted and then reinserted from the request, so repeating an upload
 * replaces the earlier rows. Process then works on the stored sheet, and its model becomes the
 * reply.
 */
using System;
using System.IO;
using System.Reflection;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 取消销售单处理类
    /// </summary>
    public class CanceltSalesTicketRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 上传
        /// </summary>
        /// <returns></returns>
        public Stream Upload(CanceltSalesTicketRequest req)
        {
           
            var result = new ReturnModel<string>(){ Data = ""};
            try
            {
                if (req.sig != EncryptHelper.ValidateSig(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }

                new CanceltSalesTicketMaster().Delete(req.master.sheet_no, "cancel_t_sales_ticket_master");
                new CanceltSalesTicketMaster().Insert(req.master);
                // Detail rows are deleted and reinserted only when the request carries details.
                // With a null or empty list, detail rows already stored under this sheet_no are
                // left in place.
                if (req.detail != null && req.detail.Count > 0)
                {
                    new CanceltSalesTicketDetail().Delete(req.master.sheet_no, "cancel_t_sales_ticket_detail");
                    foreach (var item in req.detail)
                    {
                        new CanceltSalesTicketDetail().Insert(item);
                    }
                }

                // Runs after all the inserts so that Process works on the complete stored sheet;
                // an exception in any earlier step skips it.
                result = new CanceltSalesTicketMaster().Process(req.master.sheet_no);
    
            }
            catch (Exception e)
            {
                ResultException(ref result, e,GetType().ToString(),MethodBase.GetCurrentMethod().Name);
                return Result(result);
            }

            return Result(result);
        }
    }
}
