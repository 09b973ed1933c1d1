/*
 * Stores and queries transfer requests through one TransferRequest data-layer instance held in a
 * field. Upload replaces a sheet by clearing and reinserting its master row and, when any detail
 * rows are sent, its detail rows. It then runs Process on the sheet number and returns that
 * result. The two list endpoints query by approve_date and branch_no. Each method turns exceptions
 * into a failure envelope through ResultException.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.MerchantAssistant;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.IO;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.PDA.Remote {
    public class TransferRequestRemote :  AccessTokenBaseBLL {
        /// <summary>
        /// One instance is created with each TransferRequestRemote and shared by all three methods.
        /// </summary>
        private TransferRequest dal = new TransferRequest();
        public Stream Upload(TransferRequestRequest req)
        {

            var resp = new ReturnModel<String>
            {
                Data=""
            };
            try
            {
                
                if(EncryptHelper.ValidateSig<TransferRequestRequest>(req) != req.sig)
                {
                    resp.Message = "签名错误";
                    resp.Success = false;
                    return Result(resp);
                }
                // Rows for this sheet_no in the named table are deleted before the insert, so
                // uploading the same sheet again replaces its master row rather than adding
                // another.
                dal.Delete(req.master.sheet_no, "co_t_transferrequest_master_add");
                dal.InsertTransferMaster(req.master);
                // When detail is null or empty, the existing detail rows are left as they are and
                // Process still runs on the master alone.
                if(req.detail!=null && req.detail.Count > 0)
                {
                    dal.Delete(req.master.sheet_no, "co_t_transferrequest_detail_add");
                    foreach(var item in req.detail)
                    {
                        try
                        {
                            // A failing insert is logged with its stack trace and rethrown. This
                            // stops the remaining rows and skips Process, and the outer catch
                            // builds the reply.
                            dal.InsertTransferDetail(item);
                        }
                        catch(Exception ex)
                        {
                            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:AccessTokenBaseBLL:", "InsertTransferDetail" + ex.StackTrace + ex.Message);
                            throw ex;
                        }

                    }
                }
                // resp is replaced by Process's envelope, so its Success and Message decide the
                // reply. The return after the try block is reached only on this path.
                resp=dal.Process(req.master.sheet_no);
            }
            catch (Exception ex)
            {
                this.ResultException<string>(ref resp, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(resp);
            }
            return Result(resp);
        }

        public Stream GetDetailList(TransferRequestDetailRequest req)
        {
            var resp = new ReturnModel<List<JalvaRen.Middleware.Model.PDA.TransferRequestDetail>> { Data = new List<JalvaRen.Middleware.Model.PDA.TransferRequestDetail>() };
            try
            {
                // The data layer's envelope is returned as built, and the preset empty list is
                // seen only if this call throws.
                resp = dal.GetDetailList(req.approve_date,req.branch_no);
                return Result(resp);
            }
            catch (Exception ex)
            {
                this.ResultException<List<JalvaRen.Middleware.Model.PDA.TransferRequestDetail>>(ref resp, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(resp);
            }
        }

        public Stream GetMasterList(TransferRequestMasterRequest req)
        {
            var resp = new ReturnModel<List<JalvaRen.Middleware.Model.PDA.TransferRequestMaster>> { Data = new List<JalvaRen.Middleware.Model.PDA.TransferRequestMaster>() };
            try
            {
                resp = dal.GetMasterList(req.approve_date, req.branch_no);
                return Result(resp);
            }
            catch (Exception ex)
            {
                this.ResultException<List<JalvaRen.Middleware.Model.PDA.TransferRequestMaster>>(ref resp, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(resp);
            }
        }
    }
}
