/*
 * Serves as the local entry point on top of the remote stocktaking class. Its three-argument
 * inserts run the inherited one-argument insert, then store the serialized result in
 * APIStatusHelper under customer, branch, sheet type and sheet number. GetSheetStatus reads those
 * stored results back, and the "3" methods run the same inserts without storing anything.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;

using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using JalvaRen.Middleware.Business.MerchantAssistant.BusinessCallBack;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;

namespace JalvaRen.Middleware.Business.MerchantAssistant.InsertStocktaking
{/// <summary>
 /// 商户助手,盘点入口
 /// </summary>
    public class InsertStocktakingLocalBI : InsertStocktakingRemoteBI
    {
        /// <summary>
        /// Overrides the remote class's "Remote" value, so code reading LogSource through the
        /// virtual property sees "Local".
        /// </summary>
        public override string LogSource { get; set; } = "Local";


        /// <summary>
        /// 盘点插入
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertStocktakingResp> InsertStocktaking(MaPrInsertStocktakingReq req, string CustId, string BranchNo)
        {
            // Overload resolution lands on InsertStocktakingRemoteBI's one-argument method, which
            // hides the base one, so paged Flag requests are merged here too.
            var res = this.InsertStocktaking(req);
            // SheetNo is read after the insert, so on the non-paged path it reflects any rewrite
            // by GetMasterDetail; "InsertStocktaking2" is the sheet type a later GetSheetStatus
            // must pass.
            APIStatusHelper.Current.SetSheetStatus(CustId, BranchNo, "InsertStocktaking2", req.Master.SheetNo, JsonConvert.SerializeObject(res));
            return res;
        }

        /// <summary>
        /// 快盘入口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertFastStocktakingResp> InsertFastStocktaking(MaPrInsertFastStocktakingReq req, string CustId, string BranchNo)
        {
            // Also resolves to the remote class's hiding method; the stored sheet type is
            // "InsertFastStocktaking2".
            var res = InsertFastStocktaking(req);
            APIStatusHelper.Current.SetSheetStatus(CustId, BranchNo, "InsertFastStocktaking2", req.Master.SheetNo, JsonConvert.SerializeObject(res));
            return res;
        }

        public ReturnModel<object> GetSheetStatus(UploadAPIStatusReq req)
        {
            // The four request fields must match the values used when the status was stored.
            var status = APIStatusHelper.Current.GetSheetStatus(req.CustId, req.BranchNo, req.SheetType, req.SheetNo);
            // Whatever the helper returns, null included, is wrapped in a success result.
            return CommonDealReturnModel.Success(new ReturnModel<object>(), status);

        }

        /// <summary>
        /// 查询单据状态
        /// </summary>
        /// <returns></returns>
        public new ReturnModel<MaPrInsertStocktakingResp> GetOrderStateResult(OrderStateReq req)
        {
            // The call resolves to InsertStocktakingRemoteBI's version, which forwards to
            // InsertStocktakingBI.
            return base.GetOrderStateResult(req);

        }

        /// <summary>
        /// 盘点
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertStocktakingResp> InsertStocktaking3(MaPrInsertStocktakingReq req)
        {
            // Same insert as the three-argument overload, but without recording anything in
            // APIStatusHelper.
            return this.InsertStocktaking(req);
        }

        public ReturnModel<MaPrInsertFastStocktakingResp> InsertFastStocktaking3(MaPrInsertFastStocktakingReq req)
        {
            return InsertFastStocktaking(req);
        }
    }
}
