/*
 * Replaces a sales ticket's stored master and detail rows with the uploaded ones, then calls
 * InsertTicket for the sheet. The work runs while holding the lock object that LockHelper.GetLock
 * returns for the master sheet number. Before writing, it asks the up-flag data-access object
 * whether the sheet has a recall result. If one exists, it returns that result and writes nothing.
 * Otherwise it deletes and inserts the master, deletes and inserts the details, and returns
 * InsertTicket's model as the final result.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.TicketDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using System;


namespace JalvaRen.Middleware.Business.MerchantAssistant.Remote.insert
{
    public class MaPrInsertTicketCore : AccessTokenBaseBLL
    {
        private static MaPrInsertTicketCore instanse;
        /// <summary>
        /// The instance is created on the first read and reused by all later reads.
        /// </summary>
        public static MaPrInsertTicketCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertTicketCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 上传销售账单
        /// </summary>
        /// <param name="req">参数</param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertTicketResp> Upload(MaPrInsertTicketReq req)
        {
            ReturnModel<MaPrInsertTicketResp> result = new ReturnModel<MaPrInsertTicketResp>() { Data = new MaPrInsertTicketResp() };
            // req.Master must be non-null here, because this call runs outside the try block.
            // Uploads that obtain the same lock object for a sheet number run one at a time.
            System.Threading.Monitor.Enter(LockHelper.GetLock(req.Master.SheetNo));
            try
            {
                ReturnModel<string> recall = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_sales_ticket_master");
                // A non-null recall result means the sheet is answered from the up-flag data and
                // the delete and insert steps below are skipped. The finally block still releases
                // the lock.
                if (recall != null)
                {
                    // Enum.Parse turns the recall's StatusNo text into a ReturnEnum value. A value
                    // that names no member throws, and the catch below handles it.
                    return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), recall.StatusNo)).CommonResult2(new MaPrInsertTicketResp() { SheetNo = recall.Data }).CommonResult3(recall.Message).CommonResult4("MaPrInsertStocktakingCore", "Upload").CommonResult5(recall.Message).CommonResult6(0);
                }
                //1.删除原来的主单数据
                AbsTicketDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_sales_ticket_master");

                //2.插入新的主单数据
                AbsTicketDI.Create(req.MELROVANCustId).InsertSalesTicketMaster(req.Master);

                if (req.Detail != null && req.Detail.Count > 0)
                {
                    // All old detail rows are deleted in one pass before any insert. If several
                    // details share a SheetNo, deleting inside the insert loop would remove rows
                    // inserted for the earlier items.
                    foreach (MaTSalesTicketDetail item in req.Detail)
                    {
                        //1.删除原来的从单数据
                        AbsTicketDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_sales_ticket_detail");
                    }

                    // Each detail item is inserted after every delete has completed.
                    foreach (MaTSalesTicketDetail item in req.Detail)
                    {
                        //2.插入新的从单数据
                        AbsTicketDI.Create(req.MELROVANCustId).InsertSalesTicketDetail(item);
                    }
                }

                //3.回写【账单、订单】表的“账单已生成”状态
                result = AbsTicketDI.Create(req.MELROVANCustId).InsertTicket(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                // On an exception, result keeps the empty MaPrInsertTicketResp, and
                // ResultException fills it in by ref.
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                // The lock is released on every path, including the early recall return and the
                // exception path, using the same sheet number that acquired it.
                System.Threading.Monitor.Exit(LockHelper.GetLock(req.Master.SheetNo));
            }
            return result;
        }

    }
}
