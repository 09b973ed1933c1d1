/*
 * Collects the old cashier's self-checkout settings and sends them in one ZiZhuShouYinReq to the
 * central service, returning the outcome as a stream. The settings are the POS code, the
 * self-checkout switch, the cashier name, the bag item list and, for some shop types,
 * self-checkout branch info. Work is skipped for product code "15" and once the shop's SynStatus
 * is 1. Each local lookup has its own try/catch, so a failed lookup is logged and the request is
 * still sent with that part null or empty.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.Data.YSManage;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.Synchronize;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace JalvaRen.Middleware.Business.PDA.Upload
{
    /// <summary>
    /// 老收款台参数 上传
    /// 主要负责收集,生鲜码相关信息,发送到中台
    /// </summary>
    public class OldMiddlewareSettingDataUpLoad : BaseBLL
    {
        #region 单例模式

        /// <summary>
        /// Created on the first read of Instance and reused afterwards.
        /// </summary>
        private static OldMiddlewareSettingDataUpLoad instanse;
        public static OldMiddlewareSettingDataUpLoad Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new OldMiddlewareSettingDataUpLoad();
                }
                return instanse;
            }
        }
        #endregion
        #region 接口请求

        /// <summary>
        /// 上传
        /// </summary>
        /// <returns></returns>
        public Stream Upload()
        {
            // Data defaults to false; at the end the remote call's result replaces the whole
            // model.
            ReturnModel<bool> rm = new ReturnModel<bool> { Data = false };

            ZzgSysConfigInfo posCodeObj = null;
            ZzgSysConfigInfo ziZhuShouYinisOpenObj = null;
            string cashierName = "";
            BagsiteminfoResponse bagResult = null;

            try
            {
                // Both early exits report success with Data true without contacting the service.
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    rm.SuccessResult1().SuccessResult2(true).SuccessResult3("城市平台，无需同步")
                      .SuccessResult4("JalvaRen.Middleware.Business.PDA.OldSettingDataUpLoad.ZiZhuShouYin", "Upload")
                      .SuccessResult5(null);
                    return Result(rm);
                }
                //1 已经成功了就不用了
                if (SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.SynStatus == 1)
                {
                    rm.SuccessResult1().SuccessResult2(true).SuccessResult3("已经同步过了，无需同步")
                     .SuccessResult4("JalvaRen.Middleware.Business.PDA.OldSettingDataUpLoad.ZiZhuShouYin", "Upload")
                     .SuccessResult5(null);
                    return Result(rm);
                }

                var req = new ZiZhuShouYinReq() { payAccountCode = new Model.PDA.Synchronize.PayAccountCode(), bagsItemInfoList = new List<BagsItemInfo>() };

                //1 获取 生鲜码相关信息
                try
                {
                    // PosCode supplies the bound cashier number and ZzgIsOpen the shopping-bag
                    // switch. If the first lookup throws, the second is not attempted and both
                    // objects stay null.
                    posCodeObj = new ZzgConfigInfoRemote().GetSysConfigByIdFromDb(null, "PosCode", custId, branchId);
                    ziZhuShouYinisOpenObj = new ZzgConfigInfoRemote().GetSysConfigByIdFromDb(null, "ZzgIsOpen", custId, branchId);

                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: JalvaRen.Middleware.Business.PDA.OldSettingDataUpLoad.Upload req:", "Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
                }
                req.CustId = custId;
                req.BranchId = branchId;

                // CashierNo and CashierName are null when the PosCode lookup failed or found
                // nothing.
                req.payAccountCode = new Model.PDA.Synchronize.PayAccountCode()
                {
                    CustId = custId,
                    BranchNo = branchId,
                    CashierNo = posCodeObj?.Value,
                    CashierName = posCodeObj?.Name
                };

                // The comparison ignores case, so "True" or "TRUE" turn the switch on; any other
                // value leaves ShopPingBagSwitch unset.
                if (ziZhuShouYinisOpenObj != null && ziZhuShouYinisOpenObj.Value.ToLower() == "true")
                {
                    req.payAccountCode.ShopPingBagSwitch = "1";
                }


                //如果店铺有绑定的收银员,就给对应的收银员改成对应的名
                if (!string.IsNullOrWhiteSpace(req.payAccountCode.CashierNo))
                {
                    // Whenever CashierNo is set, the name from the PDA cashier list replaces the
                    // PosCode name. If no cashier has that CashierNo the name becomes null, and a
                    // throwing lookup leaves the empty string.
                    try
                    {
                        cashierName = new ZzgConfigInfoRemote().GetPdaCashierFromDb(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode, null)?
                                                              .Where(r => r.CashierNo == req.payAccountCode.CashierNo)?.FirstOrDefault()?.CashierName;
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: JalvaRen.Middleware.Business.PDA.OldSettingDataUpLoad.GetPdaCashierFromDb req:", "Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
                    }
                    req.payAccountCode.CashierName = cashierName;
                }

                //2 查询自助清单
                try
                {
                    // PageNum 1 with PageSize Int32.MaxValue asks for the whole bag list in one
                    // page.
                    bagResult = new ZzgConfigInfoRemote().QueryBagsiteminfoByDb(null, new QueryBagsiteminfoRequest { PageNum = 1, PageSize = Int32.MaxValue, CustId = custId, BranchNo = branchId });

                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: JalvaRen.Middleware.Business.PDA.OldSettingDataUpLoad.QueryBagsiteminfoByDb req:", "Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
                }
                // The raw query result is logged even when it is null.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: PDA: JalvaRen.Middleware.Business.PDA.Synchronize.OldSettingDataUpLoad.Upload req:", "bagList:" + JsonConvert.SerializeObject(bagResult));


                // Each bag item is copied with custId and branchId stamped on it; a null or empty
                // result leaves bagsItemInfoList empty but non-null.
                if (bagResult != null&&bagResult.BagsiteminfoList!=null && bagResult.BagsiteminfoList.Count>0)
                {
                    foreach (var item in bagResult.BagsiteminfoList)
                    {
                        req.bagsItemInfoList.Add(new BagsItemInfo
                        {
                            BranchNo = branchId,
                            CustId = custId,
                            ItemName = item.ItemName,
                            Price = item.Price,
                            ItemSubNo = item.ItemSubNo,
                            ItemNo = item.ItemNo,
                            ItemSize = item.ItemSize,
                            UnitNo = item.UnitNo
                        });
                    }
                }
                // Self-checkout branch info is added only for shop types "0" and "1"; total
                // receives a count by ref.
                if (SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType=="0" || SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType=="1")
                {
                    int total = 0;
                    try
                    {
                        req.SelfBranch = Data.Factory.BusinessFactory.CreateBusinessManageImp().GetZzgZfBranchInfo(new YSManageModel { PageSize = Int32.MaxValue, CurrentPage = 1 }, null, ref total);

                    }
                    catch (Exception ex)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: PDA: JalvaRen.Middleware.Business.PDA.Synchronize.OldSettingDataUpLoad.Upload:", this.GetType().ToString() + ",  ,Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
                    }
                }

                // ZiZhuShouYin is built with branchKey and sends req; its ReturnModel<bool>
                // replaces rm and is returned as the stream.
                var httpResult = new ZiZhuShouYin(branchKey);
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: PDA: JalvaRen.Middleware.Business.PDA.Synchronize.OldSettingDataUpLoad.Upload req:", "req:" + JsonConvert.SerializeObject(req));
                rm = httpResult.GetBossData2<ZiZhuShouYinReq, bool>(req);
                return Result(rm);
            }
            catch (Exception e)
            {
                // Exceptions outside the inner tries, such as from the remote call or request
                // logging, are folded into rm and still returned as a stream.
                ResultException<bool>(ref rm, e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(rm);
            }
        }

        #endregion
    }
}
