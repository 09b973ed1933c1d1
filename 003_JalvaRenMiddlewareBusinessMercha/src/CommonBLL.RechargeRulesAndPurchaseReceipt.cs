/*
 * Two merchant-assistant operations on the shared CommonBLL: listing member recharge rules and
 * saving a retail purchase receipt. When HttpRequestZT.IsCyraVia() is true, the rule list comes
 * from a remote call and is reshaped into a seven-column DataTable. Otherwise it is the first
 * table of a VipInfoDI query. The receipt save waits on a lock looked up by sheet number, refuses
 * a repeat within three seconds, checks a recall flag, rewrites the master and detail rows and
 * then pushes the sheet. Both methods turn an exception into a logged failure with status "-9".
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.WebApi;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Threading;
using PurchaseOrderDI = JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
using UpFlagDI = JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using VipInfoDI = JalvaRen.Middleware.Data.MerchantAssistant.VipInfoDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    public partial class CommonBLL
    {
        #region 会员储值规则

        #region 获取会员储值规则
        /// <summary>
        /// 获取会员储值规则
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetVipCzSuit(VipCzSuitReq req)
        {
            var result = new ReturnModel<DataTable>();
            try
            {
                if (HttpRequestZT.IsCyraVia())
                {
                    // Rules are requested for the user and branch. On failure, the remote status
                    // number and message are passed back as they are.
                    var rr = HttpRequestZT.CreateInstance().CyraViaGetRechargeRuleList(req.userId, req.BranchNo);
                    if (rr.Success)
                    {
                        // Columns are added without a type, so every cell is stored as a string.
                        System.Data.DataTable dt = new System.Data.DataTable();
                        dt.Columns.Add("CzNo");
                        dt.Columns.Add("CzAmount");
                        dt.Columns.Add("CzMemo");
                        dt.Columns.Add("ZsAmount");
                        dt.Columns.Add("ZsJiFen");
                        dt.Columns.Add("ZsLiQuan");
                        dt.Columns.Add("ZsItem");

                        foreach (var item in rr.Data)
                        {
                            // Remote amounts are whole numbers divided by 100. money 10000 gives
                            // "100.00" and giveMoney 2000 gives 20.0, so the memo reads
                            // 充值100.00送20.00元. Convert.ToInt32 throws on non-numeric text, which
                            // ends in the catch below.
                            var czAmount = (Convert.ToInt32(item.money) / 100.0).ToString("f2");
                            var zsJine = Convert.ToInt32(item.giveMoney) / 100.0;
                            var czMemo = string.Format("充值{0}送{1}元", czAmount, zsJine.ToString("f2"));
                            // For CardSource "1", no points are given and the whole coupon,
                            // member-day and first-recharge block is skipped, leaving only the
                            // base gift money.
                            var zsJiFen = req.CardSource != "1" ? Convert.ToInt32(item.giveIntegral) : 0;
                            var zsLiQuan = "";
                            if (req.CardSource != "1")
                            {
                                #region 充值送券
                                if (item.giveCouponsVoList != null && item.giveCouponsVoList.Count > 0)
                                {
                                    // The text counts tickets, not coupon kinds, because it sums
                                    // each entry's num. Two entries with num 2 and 3 give 充值送券5张.
                                    zsLiQuan = "充值送券" + item.giveCouponsVoList.Sum(x => { return Convert.ToInt32(x.num); }) + "张";
                                }
                                #endregion

                                #region 会员日
                                // Member-day money is added to the gift and memo only when
                                // positive, but member-day points are added regardless.
                                // memberDayGiveMoney 500 raises a 20.0 gift to 25.0 and appends
                                // ,会员日送5.00元.
                                if (item.memberDay == "1")
                                {
                                    var hyrZsJine = Convert.ToInt32(item.memberDayGiveMoney) / 100.0;
                                    if (hyrZsJine > 0)
                                    {
                                        zsJine += hyrZsJine;
                                        czMemo += string.Format(",会员日送{0}元", hyrZsJine.ToString("f2"));
                                    }
                                    zsJiFen += Convert.ToInt32(item.memberDayGiveScore);
                                    if (item.memberDayGiveCouponsList != null && item.memberDayGiveCouponsList.Count > 0)
                                    {
                                        // A comma is put in only when an earlier coupon phrase
                                        // exists, so the text never starts with a comma.
                                        zsLiQuan = (string.IsNullOrWhiteSpace(zsLiQuan) ? "" : zsLiQuan + ",") + "会员日送券" + item.memberDayGiveCouponsList.Sum(x => { return Convert.ToInt32(x.num); }) + "张";
                                    }
                                }
                                #endregion

                                #region 首充
                                // A firstRecharge of "0" triggers the first-recharge bonus.
                                // sczsJiFen holds money despite its name, and it goes into the
                                // gift amount and memo. No points are added in this block.
                                if (item.firstRecharge == "0")
                                {
                                    var sczsJiFen = Convert.ToInt32(item.firstGiveMoney) / 100.0;
                                    if (sczsJiFen > 0)
                                    {
                                        zsJine += sczsJiFen;
                                        czMemo += string.Format(",首充送{0}元", sczsJiFen.ToString("f2"));
                                    }
                                    if (item.firstGiveCouponsVoList != null && item.firstGiveCouponsVoList.Count > 0)
                                    {
                                        zsLiQuan = (string.IsNullOrWhiteSpace(zsLiQuan) ? "" : zsLiQuan + ",") + "首充送券" + item.firstGiveCouponsVoList.Sum(x => { return Convert.ToInt32(x.num); }) + "张";
                                    }
                                }
                                #endregion
                            }

                            var dr = dt.NewRow();
                            dr["CzNo"] = item.ruleId;
                            dr["CzAmount"] = czAmount;
                            dr["CzMemo"] = czMemo;
                            // Unlike CzAmount, ZsAmount uses the default double format, so a 25.0
                            // gift is stored as "25" and 20.5 as "20.5". ZsItem is always left
                            // empty.
                            dr["ZsAmount"] = zsJine.ToString();
                            dr["ZsJiFen"] = zsJiFen.ToString();
                            dr["ZsLiQuan"] = zsLiQuan;
                            dr["ZsItem"] = "";
                            dt.Rows.Add(dr);
                        }
                        return CommonDealReturnModel.Success(result, dt);
                    }
                    else
                    {
                        return CommonDealReturnModel.Fail<DataTable>(result, rr.StatusNo, rr.Message);
                    }
                }

                // Without the remote switch, the rules are read for the customer and the first
                // table of the result is returned unchanged.
                var output_ds = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).GetVipCzSuit();

                return CommonDealReturnModel.Success(result, output_ds.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                // The log entry carries the method name, and the caller gets status "-9" with the
                // exception message.
                return CommonDealReturnModel.Fail<System.Data.DataTable>(result, (-9).ToString(), ex.Message);
            }
        }
        #endregion 

        #endregion

        #region 零售采购入库
        /// <summary>
        /// 零售采购入库
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertPurchaseOrderResp> InsertPurchaseACBill(InsertPurchaseACBillReq req)
        {
            var result = new ReturnModel<MaPrInsertPurchaseOrderResp>();
            // The lock object is fetched by sheet number, and its ExpireDate carries the
            // repeat-save window from one call to the next.
            var lockObj = LockHelper.GetLock(req.Master.Sheetno);
            Monitor.Enter(lockObj);
            // Return happens before the try, so the finally never runs on this path and the
            // monitor is released here.
            if (lockObj.ExpireDate >= DateTime.Now)
            {
                Monitor.Exit(lockObj);
                return CommonDealReturnModel.Fail<MaPrInsertPurchaseOrderResp>(result, (-9).ToString(), $"3s内不能重复保存");
            }
            // This marks the sheet as being saved. It stays set when the save ends, so a repeat
            // save within the three seconds is refused.
            lockObj.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                // A non-null CheckReCall result means the sheet must not be saved. Its status and
                // message are returned together with the sheet number it carries in Data, and no
                // rows are written.
                var checkMasterRt = UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.Sheetno, "ma_t_check_supsheet_master");
                if (checkMasterRt != null)
                {
                    return CommonDealReturnModel.Fail(result, checkMasterRt.StatusNo, checkMasterRt.Message, new MaPrInsertPurchaseOrderResp()
                    {
                        SheetNo = checkMasterRt.Data
                    });
                }

                var di = PurchaseOrderDI.AbsPurchaseOrderDI.Create(req.MELROVANCustId);
                // The master row is deleted before it is inserted, so a resubmitted sheet replaces
                // the stored master instead of adding a second one.
                di.Delete1(req.Master.Sheetno, "ma_t_check_supsheet_master");
                di.InsertPurchaseACBillMaster(req.Master);
                // Detail rows are cleared and rewritten only when the request carries details.
                // With a null or empty list, the stored details stay as they were.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    di.Delete1(req.Master.Sheetno, "ma_t_check_supsheet_detail");
                    foreach (var item in req.Detail)
                    {
                        di.InsertPurchaseACBillDetail(item);
                    }
                }

                // The push result becomes the return value only after every write above succeeds.
                // An exception anywhere in the try skips the push and returns the "-9" failure.
                result = di.PushPurchaseACBill(req.Master.Sheetno);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<MaPrInsertPurchaseOrderResp>(result, (-9).ToString(), ex.Message);
            }
            finally
            {
                // This runs on every path once the try has begun, including the CheckReCall return
                // and the catch, so each Enter is matched by one Exit.
                Monitor.Exit(lockObj);
            }
            return result;
        }
    }
    #endregion
}
