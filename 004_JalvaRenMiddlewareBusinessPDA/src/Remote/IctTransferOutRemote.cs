/*
 * Stores and processes an uploaded transfer-out sheet, using the same sequence as transfer-in but
 * with the out tables. A matching signature leads to deleting, then re-inserting the master row
 * for req.master.sheet_no. When details are present, all detail rows for that sheet are deleted
 * and each item is inserted. Process(sheet_no) runs last, on the freshly written rows, and
 * supplies the response. Exceptions, including a null master, become an error model through
 * ResultException.
 */
using System;
using System.Reflection;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Component.Common.Imp;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class IctTransferOutRemote : AccessTokenBaseBLL
    {
        public Stream Upload(JalvaRen.Middleware.Model.PDA.RequestDTO.IctTransferOutRequest req)
        {
            // The empty-string Data is what a signature failure returns.
            ReturnModel<string> rtnVal = new ReturnModel<string>()
            { 
                Data=""
            };

            try
            {
                //  验证签名
                string sig = JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req);
                if (sig != req.sig)
                {
                    rtnVal.Message = "签名错误";
                    rtnVal.Success = false;
                    return Result(rtnVal);
                }

                //先删除之前的数据
                new JalvaRen.Middleware.Data.PDA.IctTransferOutMaster().Delete(req.master.sheet_no, "ic_t_transfer_out_master");
                // Deleting first lets a repeated upload of the same sheet_no overwrite the earlier
                // master row.
                new JalvaRen.Middleware.Data.PDA.IctTransferOutMaster().Insert(req.master);

                // An empty or missing detail list skips both the delete and the inserts, so
                // earlier details for the sheet are kept.
                if (req.detail != null && req.detail.Count > 0)
                {
                    new JalvaRen.Middleware.Data.PDA.IctTransferOutDetail().Delete(req.master.sheet_no, "ic_t_transfer_out_detail");
                    foreach (var item in req.detail)
                    {
                        // Each detail row is inserted in list order, one call per item.
                        new JalvaRen.Middleware.Data.PDA.IctTransferOutDetail().Insert(item);
                    }
                }

                // This step is placed after all inserts so that processing works on the complete
                // uploaded sheet.
                rtnVal = new JalvaRen.Middleware.Data.PDA.IctTransferOutMaster().Process(req.master.sheet_no);
            }
            catch (Exception ex)
            {   //异常
                // rtnVal is passed by reference so that ResultException can write the failure into
                // it.
                ResultException(ref rtnVal, ex, this.GetType().ToString(),
                    MethodBase.GetCurrentMethod().Name);
                return Result(rtnVal);
            }

            return Result(rtnVal);
        }
    }
}
