/*
 * Returns a branch list for the configured product: Create reads the product code and picks one of
 * three GetList implementations, each of which builds a branch data-access object through an
 * AbsBranchDI factory and passes it the request's OperId, SheetType and ColumnType. The three
 * differ only in which factory method they call and where BranchNo goes. Each GetList catches any
 * exception and hands its ReturnModel to DBHelper.ResultException instead of letting the exception
 * propagate.
 */
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.GetBranchListQuery
{
    using System;
    using System.Collections.Generic;
    using JalvaRen.Middleware.REST.Util;
    using JalvaRen.Middleware.Common.Imp.Sys;
    using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
    using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
    using JalvaRen.Middleware.Business.MerchantAssistant.Base;
    using JalvaRen.Middleware.Data.MerchantAssistant.BranchDI;

    /// <summary> 
    /// XWZX门店列表
    /// </summary> 
    public class MELROVANMaPrGetBranchListQuery : AbsMaPrGetBranchListQueryCore
    {
        public override ReturnModel<List<MaPrGetBranchListQueryResp>> GetList(MaPrGetBranchListQueryWXReq req)
        {
            // r starts with an empty Data list. A successful call replaces r entirely, so this
            // starting model only matters on the catch path, where it is passed by ref to
            // ResultException.
            ReturnModel<List<MaPrGetBranchListQueryResp>> r = new ReturnModel<List<MaPrGetBranchListQueryResp>>() { Data = new List<MaPrGetBranchListQueryResp>() };
            // Here BranchNo goes to the factory together with MELROVANCustId, and the last
            // GetBranchListQuery argument is an empty string.
            try
            {
                //获取
              
                r = AbsBranchDI.CreateBranchXWZXDI(req.MELROVANCustId,req.BranchNo).GetBranchListQuery(req.OperId, req.SheetType, req.ColumnType,"");

                return r;
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException<List<MaPrGetBranchListQueryResp>>(ref r, "", ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }

    /// <summary> 
    /// WX门店列表
    /// </summary> 
    public class WXMaPrGetBranchListQuery : AbsMaPrGetBranchListQueryCore
    {
        public override ReturnModel<List<MaPrGetBranchListQueryResp>> GetList(MaPrGetBranchListQueryWXReq req)
        {
            ReturnModel<List<MaPrGetBranchListQueryResp>> r = new ReturnModel<List<MaPrGetBranchListQueryResp>>() { Data = new List<MaPrGetBranchListQueryResp>() };
            // Same shape as the MELROVAN variant, but the factory takes BranchNo and DeliveryFlag
            // instead of a customer id.
            try
            {
                //获取

                return r = AbsBranchDI.CreateBranchWXDI(req.BranchNo, req.DeliveryFlag).GetBranchListQuery(req.OperId, req.SheetType, req.ColumnType,"");

                
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException<List<MaPrGetBranchListQueryResp>>(ref r, "", ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }

    /// <summary> 
    /// YS门店列表
    /// </summary> 
    public class YSMaPrGetBranchListQuery : AbsMaPrGetBranchListQueryCore
    {
        public override ReturnModel<List<MaPrGetBranchListQueryResp>> GetList(MaPrGetBranchListQueryWXReq req)
        {
            ReturnModel<List<MaPrGetBranchListQueryResp>> r = new ReturnModel<List<MaPrGetBranchListQueryResp>>() { Data = new List<MaPrGetBranchListQueryResp>() };
            // Unlike the other two variants, this factory takes no arguments, and BranchNo is
            // passed as the last GetBranchListQuery argument.
            try
            {
                //获取
                r = AbsBranchDI.CreateDefaultDI().GetBranchListQuery(req.OperId, req.SheetType, req.ColumnType,req.BranchNo);

                return r;
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException<List<MaPrGetBranchListQueryResp>>(ref r, "", ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }

    public abstract class AbsMaPrGetBranchListQueryCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// On success, implementations return the data-access result unchanged. On an exception,
        /// they return r after ResultException has been given it.
        /// </summary>
        public abstract ReturnModel<List<MaPrGetBranchListQueryResp>> GetList(MaPrGetBranchListQueryWXReq req);

        public static AbsMaPrGetBranchListQueryCore Create()
        {
            AbsMaPrGetBranchListQueryCore core = null;
            // The code is read on every Create call and matched as an exact string. For example,
            // "15" gives the MELROVAN variant, while "015" or any unlisted code such as "7" falls
            // through to the YS default.
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case ("22"):
                case ("18"):
                case ("4"):
                case ("19"):
                case ("21"):
                case ("29"):
                    // Six codes share the WX variant.
                    core = new WXMaPrGetBranchListQuery();
                    break;
                case ("15"):
                    core = new MELROVANMaPrGetBranchListQuery();
                    break;
                default:
                    core = new YSMaPrGetBranchListQuery();
                    break;
            }
            return core;
        }
    }
}
