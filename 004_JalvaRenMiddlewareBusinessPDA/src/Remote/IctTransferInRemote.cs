/*
 * Stores and then processes an uploaded transfer-in sheet. After the signature check, the master
 * row for req.master.sheet_no is deleted and re-inserted, so uploading the same sheet again
 * replaces it rather than duplicating it. Detail rows are replaced the same way, but only when the
 * request carries at least one. Process(sheet_no) runs after all writes, and its return model
 * becomes the response. A null master or any data-layer failure is caught and reported through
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
    public class IctTransferInRemote : AccessTokenBaseBLL
    {
        public Stream Upload(JalvaRen.Middleware.Model.PDA.RequestDTO.IctTransferInRequest req)
        {
            // Data is an empty string so that early returns never serialize a null payload.
            ReturnModel<string> rtnVal = new ReturnModel<string>() { Data=""};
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
                new JalvaRen.Middleware.Data.PDA.IctTransferInMaster().Delete(req.master.sheet_no, "ic_t_transfer_in_master");
                // Insert must follow Delete. Reversing them would remove the row just written.
                new JalvaRen.Middleware.Data.PDA.IctTransferInMaster().Insert(req.master);

                // When detail is null or empty, the detail table is not touched, so detail rows
                // from an earlier upload of this sheet remain.
                if (req.detail!=null&&req.detail.Count>0)
                {
                    new JalvaRen.Middleware.Data.PDA.IctTransferInDetail().Delete(req.master.sheet_no, "ic_t_transfer_in_detail");
                    foreach (var item in req.detail)
                    {
                        // Each item is inserted separately, in list order, through a fresh data
                        // object.
                        new JalvaRen.Middleware.Data.PDA.IctTransferInDetail().Insert(item);
                    }
                }

                // Process sees the master and detail rows just written, and its result replaces
                // rtnVal wholesale.
                rtnVal=new JalvaRen.Middleware.Data.PDA.IctTransferInMaster().Process(req.master.sheet_no);
            }
            catch (Exception ex)
            {
                //异常
                ResultException(ref rtnVal, ex, this.GetType().ToString(),
                    MethodBase.GetCurrentMethod().Name);
                return Result(rtnVal);
            }

            return Result(rtnVal);
        }
    }
}
