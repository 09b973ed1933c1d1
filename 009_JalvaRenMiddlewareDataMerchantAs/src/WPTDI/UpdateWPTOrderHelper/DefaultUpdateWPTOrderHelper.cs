/*
 * Updates an order's status through stored procedures on the database behind CurrentDBHelper. For
 * status "13" it calls UpdateMainOrderinfo directly with the request's extInfo. For any other
 * status it queues the status-update step, and status "9" also queues the finish-order step. The
 * queued steps are passed as one list to ProcessTransHelper.ProcessTrans1 on the same connection
 * string. CheckWPTOrderExist and ExecuteInMainDB call ma_kmmicro_Pr_get_ordermaster and
 * ma_kmmicro_Pr_set_orderstatus.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using System;
using System.Data;
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using Newtonsoft.Json;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Common.Imp.Base;

namespace JalvaRen.Middleware.Data.MerchantAssistant.WPTDI.UpdateWPTOrderHelper
{
    public class DefaultUpdateWPTOrderHelper : AbsUpdateWPTOrderHelper
    {
        public override void UpdateWPTOrderStatus()
        {
            List<TransResp> transResps = new List<TransResp>();
            // Status "13" bypasses the list. In that case transResps stays empty, and
            // ProcessTrans1 still runs with zero steps.
            if (ReqObj.Status == "13")
            {
                UpdateMainOrderinfo(ReqObj.extInfo, CurrentDBHelper.ConnStr);
            }
            else
            {
                Tuple<string, DbPars[]> updateOrderStatusTrans = UpdateMainOrderStatusTrans();
                transResps.Add(new TransResp()
                {
                    SqlStore = updateOrderStatusTrans.Item1,
                    Pamrs = updateOrderStatusTrans.Item2,
                });
            }

            // For status "9" the list holds two steps, in this order: the status update, then the
            // finish-order step.
            if (ReqObj.Status == "9")
            {
                Tuple<string, DbPars[]> updateGoodStatusTrans = FinishOrderTrans();
                transResps.Add(new TransResp()
                {
                    SqlStore = updateGoodStatusTrans.Item1,
                    Pamrs = updateGoodStatusTrans.Item2,
                });
            }
            ProcessTransHelper.Create(this.CurrentDBHelper.ConnStr).ProcessTrans1(transResps);
        }


        protected override void ExecuteInMainDB(DbPars[] reqPars)
        {
            CurrentDBHelper.ProcessRM(ProcessRMType.SqlStore, "ma_kmmicro_Pr_set_orderstatus", reqPars);
        }

        public override bool CheckWPTOrderExist(UpdateWPTOrderStatusReq req)
        {
            DbPars[] dbPars = new DbPars[] {
                new DbPars{SqlDbType=SqlDbType.VarChar,Size=8000,ParameterName="@SheetNo",Value=req.SheetNo}
            };
            var result = CurrentDBHelper.GetModel<GetMainOrderMasterResp>(ProcessRMType.SqlStore, "ma_kmmicro_Pr_get_ordermaster", dbPars);
            // Existence rests only on a non-null model. An unknown SheetNo that yields null
            // returns false.
            if (result != null)
            {
                return true;
            }
            else
                return false;
        }

    }
}
