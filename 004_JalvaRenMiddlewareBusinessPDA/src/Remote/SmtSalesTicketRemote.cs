/*
 * Accepts uploaded wholesale sales tickets and wholesale orders, each made of a master record with
 * optional detail lines tied to the master's sheet_no. After the signature check, each upload
 * first deletes the stored master for that sheet_no and inserts the new one. It then replaces
 * detail lines when any are sent. A processing step, given only the sheet_no, runs after all
 * inserts, and its envelope becomes the response.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.IO;
using System.Reflection;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class SmtSalesTicketRemote : AccessTokenBaseBLL
    {
        public Stream WholeSales_Upload(SmtSalesTicketRequest req)
        {
            ReturnModel<string> data = new ReturnModel<string>() { Data = "" };
            try
            {
                if (EncryptHelper.ValidateSig<SmtSalesTicketRequest>(req) != req.sig)
                {
                    data.Message = "签名错误";
                    data.Success = false;
                    return Result(data);
                }

                // Delete is called with the sheet_no and the master table name before the insert.
                // A repeated upload of one sheet therefore replaces its master record rather than
                // adding a second.
                SuperDAl delDal = new SmtSalesTicketMaster();
                delDal.Delete(req.master.sheet_no, "sm_t_sales_ticket_master");
                new SmtSalesTicketMaster().WholeSales_MasterInsert(req.master);

                // With a null or empty detail list, nothing is deleted, so detail rows already
                // stored for this sheet_no stay in place.
                if (req.detail != null && req.detail.Count > 0)
                {
                    SuperDAl delDetailDal = new SmtSalesTicketDetail();
                    delDetailDal.Delete(req.master.sheet_no, "sm_t_sales_ticket_detail");
                    foreach (var item in req.detail)
                    {
                        new SmtSalesTicketDetail().WholeSales_DetailInsert(item);
                    }
                }

                // The product code from the system settings picks the processing routine: "18"
                // runs ProcessForDWT, and any other code runs Process.
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code=="18")
                {
                    data = new SmtSalesTicketMaster().ProcessForDWT(req.master.sheet_no);
                }
                else
                {
                    data = new SmtSalesTicketMaster().Process(req.master.sheet_no);
                }
            }
            catch (Exception ex)
            {
                // Steps that completed before the failure, such as deletes or inserts, are not
                // undone by this method.
                ResultException(ref data, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(data);
            }
            // On success, data holds the processing step's envelope rather than the empty one
            // created above.
            return Result(data);
        }

        /// <summary>
        /// 批发采购订单上传处理
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream WholeSalesOrder_Upload(SmtSalesWholeSalesOrderTicketRequest req)
        {
            ReturnModel<string> data = new ReturnModel<string>() { Data = "" };
            try
            {
                if (EncryptHelper.ValidateSig<SmtSalesWholeSalesOrderTicketRequest>(req) != req.sig)
                {
                    data.Message = "签名错误";
                    data.Success = false;
                    return Result(data);
                }

                // Uses the same delete-then-insert order as WholeSales_Upload, with the
                // order-specific insert methods.
                SuperDAl delDal = new SmtSalesTicketMaster();
                delDal.Delete(req.master.sheet_no, "sm_t_sales_ticket_master");
                new SmtSalesTicketMaster().WholeSalesOrder_MasterInstert(req.master);

                if (req.detail != null && req.detail.Count > 0)
                {
                    SuperDAl delDetailDal = new SmtSalesTicketDetail();
                    delDetailDal.Delete(req.master.sheet_no, "sm_t_sales_ticket_detail");
                    foreach (var item in req.detail)
                    {
                        new SmtSalesTicketDetail().WholeSalesOrder_DetailInstert(item);
                    }
                }

                // There is no product-code branch here; every order goes through
                // Process_WholeSalesOrder.
                data = new SmtSalesTicketMaster().Process_WholeSalesOrder(req.master.sheet_no);
            }
            catch (Exception ex)
            {
                ResultException(ref data, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(data);
            }
            return Result(data);
        }
    }
}
