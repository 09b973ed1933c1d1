/*
 * Business-layer endpoints for the merchant assistant, mostly thin wrappers. Most methods get a
 * data-access object from a Create factory keyed by the request's MELROVANCustId, call one query
 * on it and wrap the result in a ReturnModel through CommonDealReturnModel.Success or Fail.
 * Queries return the first table of the DataSet either whole or through
 * JsonHelper.FirstOrDefaultToJObject. The sale-ticket method gathers several parameter sets and
 * runs them in one ExecuteAll call, while the coupon and login methods call the HttpRequestZT
 * client instead of the database. Exceptions are logged under a "DWT:" prefix plus the method name
 * and returned as failures carrying the N9 code and the exception message.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading.Tasks;
using DownStampDI = JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using ItemDI = JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using SalesDI = JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using SupInfoDI = JalvaRen.Middleware.Data.MerchantAssistant.SupInfoDI;
using VipCostDI = JalvaRen.Middleware.Data.MerchantAssistant.VipCostDI;
using VipIntegralPayDI = JalvaRen.Middleware.Data.MerchantAssistant.VipIntegralPayDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{


    public partial class CommonBLL
    {

        #region V6.4.0接口

        #region 消费成功小票付款入库
        /// <summary>
        /// 消费成功小票付款入库
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>

        public ReturnModel<string> InsertSaleTicketPay2(InsertSaleTicketPayReq req)
        {
            // Created before the try so the catch block can return the same instance as a failure.
            ReturnModel<string> returnModel = new ReturnModel<string>();
            try
            {
                //卡付款保存会员费
                #region 保存会员费
                List<TransResp1> transResp1 = new List<TransResp1>();
                // Member-cost rows are added only when a card id is present; a null, empty or
                // whitespace-only CardId skips them and only the ticket is saved.
                if (!string.IsNullOrWhiteSpace(req.CardId))
                {
                    // The request fields are mapped onto a member-cost request with SaleWay fixed
                    // to "A". The entries it returns go into the list first, so they come ahead of
                    // the ticket entries in the ExecuteAll call.
                    transResp1.AddRange(VipCostDI.AbsVipCostDI.Create(req.MELROVANCustId).GetInsertVipCostParmList(
                       new MaPrInsertVipCostReq() { BranchNo = req.BranchNo, CardNo = req.CardId, CashierNo = req.OperId, OrderNo = req.SheetNo, PayAmt = req.PayAmount, EncryptBalance = req.EncryptBalance, SaleWay = "A" }, null));
                }
                #endregion

                #region 保存小票和小票付款
                // The sale ticket and its payment parameters are appended last and built from the
                // whole request. This step runs whether or not a card was used.
                transResp1.Add(SalesDI.AbsSalesDI.Create(req.MELROVANCustId).GetInsertSaleTicketPayParms(req));
                #endregion

                #region 执行事务
                // All collected entries go to ExecuteAll in a single call. If it throws, the catch
                // below turns that into a failure and the success line is never reached.
                ProcessTransHelper2.Create().ExecuteAll(transResp1);
                #endregion

                #region 返回结果
                // Success carries no data. Callers learn only the status, not any generated ids.
                return CommonDealReturnModel.Success(returnModel);
                #endregion
            }
            catch (Exception ex)
            {
                // The log entry is tagged "DWT:" plus the method name found by reflection, so each
                // method here logs under its own name.
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                // The N9 system-error code is paired with the raw exception message.
                // GetItemSupListNew compares against this same code to decide on its retry.
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion



        #endregion

        #region V6.3接口

        #region 获取有供应商的商品-新
        /// <summary>
        /// 获取供应商商品列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetItemSupListNew(GetItemSupListNewReq req)
        {
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                // The first attempt uses the caller's request unchanged.
                ReturnModel<DataSet> dsModel = ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemSupListNew(req);
                // A result carrying the N9 status triggers exactly one retry with QueryCount
                // forced to 100. For example, a request for 500 rows that fails with N9 is re-sent
                // asking for 100. Any other failure status is not retried.
                if (dsModel.StatusNo == CommonConstString.Error_Desc_SystemError_N9.ToString())
                {
                    // This overwrites the caller's request object, so the changed QueryCount is
                    // visible to whoever holds req after the call.
                    req.QueryCount = 100; //为了兼容
                    dsModel = ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemSupListNew(req);
                }

                //构建返回
                return CommonDealReturnModel.Success(returnModel, dsModel.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 获取海报列表
        /// <summary>
        /// 获取海报列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> GetDownStampNew(GetDownStampNewReq req)
        {
            try
            {
                // The data layer's ReturnModel is returned as-is. A local model is only built on
                // the exception path.
                return DownStampDI.AbsGetDownStampDI.Create(req.MELROVANCustId).GetDownStampNew(req.TableName, req.BranchNo, req.TemplateNo, req.ClassId);
            }
            catch (Exception ex)
            {
                // This is built here rather than before the try because the success path never
                // needs it.
                ReturnModel<string> returnModel = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 新增会员积分兑换记录
        /// <summary>
        /// 新增会员积分兑换记录
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> VipIntegralPay(MaPrVipIntegralPayReq req)
        {
            try
            {
                // This passes the data layer's own result straight through, with no reshaping, so
                // its status and message reach the caller unchanged.
                return VipIntegralPayDI.AbsVipIntegralPayDI.Create(req.MELROVANCustId).InsertVipIntegralPay(req);
            }
            catch (Exception ex)
            {
                ReturnModel<string> returnModel = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 下发消费的中台优惠券
        /// <summary>
        /// 下发消费的中台优惠券
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<ConsumeCouponResponse> CyraViaPreConsumeCoupon(PreConsumeCouponReqeust req)
        {
            ReturnModel<ConsumeCouponResponse> returnModel = new ReturnModel<ConsumeCouponResponse>();
            try
            {
                #region 调用中台获取可用优惠券列表
                // In the returned tuple, Item1 is the success flag, Item2 is the response body and
                // Item3 is the error text used on failure.
                Tuple<bool, ConsumeCouponResponse, string> resultZT = HttpRequestZT.CreateInstance().PreConsumeCoupon(req.userId, req.goodsItems, req.branchNo, req.cashierNo);
                // Success and Fail fill in returnModel in place; their return values are ignored
                // here and the same object is returned below.
                if (resultZT.Item1)
                    CommonDealReturnModel.Success(returnModel, resultZT.Item2, null, 1);
                else
                    CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), resultZT.Item3, returnModel.Data);
                return returnModel;
                #endregion
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 取消中台下发消费的优惠券
        /// <summary>
        /// 取消中台下发消费的优惠券
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<ConsumeCouponResponse> CyraViaCancelPreConsumeCoupon(CancelPreConsumeCouponReqeust req)
        {
            ReturnModel<ConsumeCouponResponse> returnModel = new ReturnModel<ConsumeCouponResponse>();
            // A null or empty coupon list is rejected before any remote call with code -11 and the
            // message "用户无优惠券！" (user has no coupons). It sits outside the try because nothing
            // here can throw.
            if (req.coupons == null || req.coupons.Count == 0)
            {
                return CommonDealReturnModel.Fail(returnModel, (-11).ToString(), "用户无优惠券！", returnModel.Data);
            }
            try
            {
                // Unlike the pre-consume call, this also sends thirdOrderId, so cancellation
                // targets the coupons held for one order.
                Tuple<bool, ConsumeCouponResponse, string> resultZT = HttpRequestZT.CreateInstance().CyraViaCancelPreConsumeCoupon(req.thirdOrderId, req.userId, req.coupons, req.branchNo, req.cashierNo);
                if (resultZT.Item1)
                {
                    // This is filled in place, the same way as in CyraViaPreConsumeCoupon.
                    CommonDealReturnModel.Success(returnModel, resultZT.Item2, null, 1);
                }
                else
                {
                    // The failure keeps the remote error text from Item3 and passes the
                    // still-empty Data.
                    CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), resultZT.Item3, returnModel.Data);
                }
                return returnModel;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 中台登录
        /// <summary>
        /// 中台登录
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> CyraViaCashierLogin(CashierRegisterZT req)
        {
            // The remote login is attempted only when IsCyraVia reports true; otherwise nothing is
            // sent.
            if (HttpRequestZT.IsCyraVia())
            {
                // The login runs on a background task that is not awaited. The method returns
                // before it finishes, and anything the task throws never reaches this method or
                // its caller.
                Task.Factory.StartNew(() =>
                {
                    //中台登录-放在后台执行
                    HttpRequestZT.CreateInstance().CyraViaCashierLogin(req.cashierNo, req.cashierName, req.branchNo, req.branchName);
                });
            }
            // This returns success with the string "成功" (success) whether or not the background
            // login was started or succeeds. There is no try block, so an exception thrown by
            // IsCyraVia would propagate to the caller.
            return CommonDealReturnModel.Success(new ReturnModel<string>(), "成功", null, 1);
        }
        #endregion


        #endregion

        #region V6.2接口
        #region 获取供应商列表
        /// <summary>
        /// 获取供应商列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetSupList(GetSupInfoReq req)
        {
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                //调用数据层
                ReturnModel<DataSet> dsModel = SupInfoDI.AbsSupInfoDI.Create(req.MELROVANCustId).GetSupList(req.OperId);
                //构建返回
                return CommonDealReturnModel.Success(returnModel, dsModel.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 新增或更新供应商信息
        /// <summary>
        /// 新增或更新供应商信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> UpdateSupInfo(UpdateSupInfoReq req)
        {
            ReturnModel<JObject> returnModel = new ReturnModel<JObject>();
            try
            {
                //调用数据层
                ReturnModel<DataSet> dsModel = SupInfoDI.AbsSupInfoDI.Create(req.MELROVANCustId).UpdateSupInfo(req);
                //构建返回
                return CommonDealReturnModel.Success(returnModel, JsonHelper.FirstOrDefaultToJObject(dsModel.Data.Tables[0]));
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 查看供应商详情
        /// <summary>
        /// 查看供应商详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> GetSupDetail(GetSupDetailReq req)
        {
            ReturnModel<JObject> returnModel = new ReturnModel<JObject>();
            try
            {
                //调用数据层
                ReturnModel<DataSet> dsModel = SupInfoDI.AbsSupInfoDI.Create(req.MELROVANCustId).GetSupDetail(req.SupId);
                //构建返回
                return CommonDealReturnModel.Success(returnModel, JsonHelper.FirstOrDefaultToJObject(dsModel.Data.Tables[0]));
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 更新商品类别信息
        /// <summary>
        /// 更新商品类别信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> UpdateItemClsInfo(UpdateItemClsInfoReq req)
        {
            ReturnModel<JObject> returnModel = new ReturnModel<JObject>();
            try
            {
                //调用数据层
                ReturnModel<DataSet> dsModel = ItemDI.AbsItemDI.Create(req.MELROVANCustId).UpdateItemClsInfo(req.ItemClsParentNo, req.ItemClsNo, req.ItemClsName);
                //构建返回
                return CommonDealReturnModel.Success(returnModel, JsonHelper.FirstOrDefaultToJObject(dsModel.Data.Tables[0]));
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 查询商品状态列表
        /// <summary>
        /// 查询商品状态列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetItemStatusList(GetItemStatusReq req)
        {
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                //调用数据层
                ReturnModel<DataSet> dsModel = ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemStatusList(req.type);
                //构建返回
                return CommonDealReturnModel.Success(returnModel, dsModel.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 查询商品品牌列表
        /// <summary>
        /// 查询商品品牌列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetItemBrandList(GetItemBrandReq req)
        {
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                //调用数据层
                ReturnModel<DataSet> dsModel = ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemBrandList();
                //构建返回
                return CommonDealReturnModel.Success(returnModel, dsModel.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 获取商品分类List 1.1
        /// <summary>
        /// 获取商品分类List 1.1
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetItemClsList2(GetItemClsList2Req req)
        {
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                //调用数据层
                ReturnModel<DataSet> dsModel = ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemClsList2(req.OperId);
                //构建返回
                return CommonDealReturnModel.Success(returnModel, dsModel.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 获取商品List
        /// <summary>
        /// 获取商品List
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetItemList2(GetItemList2Req req)
        {
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                //调用数据层
                ReturnModel<DataSet> dsModel = ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemList2(req.ItemClsNo, req.SeacharData, req.PageIndex, req.PageSize, req.BranchNo, req.OperId);
                //构建返回
                return CommonDealReturnModel.Success(returnModel, dsModel.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 查询商品库存信息
        /// <summary>
        /// 查询商品库存信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> GetItemStockInfo(GetItemStockInfoReq req)
        {
            ReturnModel<JObject> returnModel = new ReturnModel<JObject>();
            try
            {
                //调用数据层
                ReturnModel<DataSet> dsModel = ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemStockInfo(req.BranchId, req.ItemId);
                //构建返回
                return CommonDealReturnModel.Success(returnModel, JsonHelper.FirstOrDefaultToJObject(dsModel.Data.Tables[0]));
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }
        #endregion

        #region 新增或更新商品
        /// <summary>
        /// 新增或更新商品
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> InsertOrUpdateItemInfo(InsertOrUpdateItemInfoReq req)
        {
            ReturnModel<JObject> returnModel = new ReturnModel<JObject>();
            try
            {
                //调用数据层
                ReturnModel<DataSet> dsModel = ItemDI.AbsItemDI.Create(req.MELROVANCustId).InsertOrUpdateItemInfo(req);
                //构建返回
                return CommonDealReturnModel.Success(returnModel, JsonHelper.FirstOrDefaultToJObject(dsModel.Data.Tables[0]));
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, CommonConstString.Error_Desc_SystemError_N9.ToString(), ex.Message);
            }
        }

        #endregion

        #endregion
    }
}
