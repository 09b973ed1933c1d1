/*
 * Links the PDA business layer to two backends. The first is a set of thin wrappers that build a
 * new ZzgConfigInfo data object on each call and pass dbConfig through unchanged. The second is a
 * set of wrappers that post JSON to the cloud service by putting an action name into one shared
 * URL template. Most cloud calls serialize the request, post it, deserialize a DalvevioResult on
 * success, and on failure log the response text and rethrow it as an Exception; the posinfo
 * getters and the two VIP-config calls return null instead. Two static fields let the no-argument
 * posinfo lookup reuse the last store record it fetched. The last two methods wrap their data in a
 * ReturnModel and return the Stream made by the inherited Result, sending errors through
 * ResultException.
 */
namespace JalvaRen.Middleware.Business.PDA.Remote
{
    using JalvaRen.Middleware.Business.PDA.Base;
    using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion;
    using JalvaRen.Middleware.Common.Component.Common.Imp;
    using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
    using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
    using JalvaRen.Middleware.Common.Imp.Sys;
    using BaseApi = JalvaRen.Middleware.Common.WebApi.BaseApi;
    using JalvaRen.Middleware.Data.PDA;
    using JalvaRen.Middleware.Model.Data.Boss;
    using JalvaRen.Middleware.Model.Data.UI;
    using JalvaRen.Middleware.Model.PDA;
    using JalvaRen.Middleware.Model.PDA.RequestDTO;
    using JalvaRen.Middleware.Model.PDA.Synchronize;
    using JalvaRen.Middleware.REST.Util;
    using JalvaRen.Middleware.REST.Util.Enum;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// 系统远程调用的类
    /// </summary>
    public class ZzgConfigInfoRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 加载本机posinfo RemoteService 中只加载一次
        /// </summary>
        private static bool _isLoadLocationPosinfo = false;
        /// <summary>
        /// 缓存云商的数据
        /// </summary>
        private static posinfo _cachePosinfo = null;

        /// <summary>
        /// 获取收银员列表
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public List<PdaCashierModel> GetPdaCashierFromDb(string branchNo, string dbConfig)
        {
            // The data object is created fresh and dropped after the call, so nothing is kept
            // between calls; both arguments are passed through as given.
            ZzgConfigInfo obj = new ZzgConfigInfo();
            return obj.GetPdaCashier(branchNo, dbConfig);
        }

        /// <summary>
        /// 获取收银机
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public List<PdaPosCodeModel> GetPosCodeFromDb(string branchNo, string dbConfig)
        {
            // Same pattern as the cashier lookup: a one-shot ZzgConfigInfo, with the result list
            // returned exactly as the data layer builds it.
            ZzgConfigInfo obj = new ZzgConfigInfo();
            return obj.GetPosCode(branchNo, dbConfig);
        }

        /// <summary>
        /// 根据门店名称查询当前门店非积分参数
        /// </summary>
        /// <param name="branchName"></param>
        /// <returns></returns>
        public List<ZzgZfBranchInfo> GetZzgZfBranchInfoFromDb(string branchName, int pageSize, int currentPage, string dbConfig, ref int totalSize)
        {
            // totalSize is passed by ref through to the data layer, so the caller's variable
            // receives the total count set there, alongside the current page of rows.
            var info = new ZzgConfigInfo();
            return info.GetZzgZfBranchInfo(branchName, pageSize, currentPage, dbConfig, ref totalSize);
        }

        /// <summary>
        /// 根据SysConfig的ID 获取Info信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ZzgSysConfigInfo GetSysConfigByIdFromDb(string dbConfig, string id, int custId, string branchId)
        {
            // The data layer returns a collection for the id, custId and branchId combination;
            // this wrapper reduces it to at most one record.
            var info = new ZzgConfigInfo();
            var result = info.GetSysConfigById(dbConfig, id, custId, branchId);
            // A null collection is passed back as null, so callers get null both when the
            // collection is missing and when it is empty.
            if (result == null)
            {
                return null;
            }

            // FirstOrDefault takes the first matching row and ignores any others; an empty
            // collection gives null.
            return result.FirstOrDefault();
        }
        /// <summary>
        /// Writes the value for the given config id through the data layer; no result is returned,
        /// so a failure can only reach the caller as an exception from ZzgConfigInfo.
        /// </summary>
        public void SetSysConfigByIdInDb(string dbConfig, string id, string value, int custId, string branchId)
        {
            var info = new ZzgConfigInfo();
            info.SetSysConfigById(dbConfig, id, value, custId, branchId);
        }

        /// <summary>
        /// Returns the data layer's bool as is; this class adds no checks on the item before the
        /// insert.
        /// </summary>
        public bool AddBagsiteminfoByDb(string dbConfig, bagsiteminfo info)
        {
            var dal = new ZzgConfigInfo();
            return dal.AddBagsiteminfoByDb(dbConfig, info);
        }
        /// <summary>
        /// Paging and filters come from the request object; the response is handed back without
        /// change.
        /// </summary>
        public BagsiteminfoResponse QueryBagsiteminfoByDb(string dbConfig, QueryBagsiteminfoRequest request)
        {
            var dal = new ZzgConfigInfo();
            return dal.QueryBagsiteminfoByDb(dbConfig, request);
        }
        /// <summary>
        /// Deletes by numeric id only, with no branch or customer scope added here.
        /// </summary>
        public bool DeleteBagsiteminfoByDb(string dbConfig, int id)
        {
            var dal = new ZzgConfigInfo();
            return dal.DeleteBagsiteminfoByDb(dbConfig, id);
        }

        /// <summary>
        /// 保存扩展门店信息到云商
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DalvevioResult<bool> SavePosinfoExFromYunShang(SavePosinfoExRequest request)
        {
            // The result stays null unless the post succeeds, so a successful call can still
            // return null if the response body deserializes to null.
            DalvevioResult<bool> result = null;
            // The whole request object is sent as the JSON body.
            var tempData = JsonConvert.SerializeObject(request);
            // string.Format fills the placeholder in the shared template with the action name, so
            // every cloud call in this class reaches the same base address and differs only in
            // this name.
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "SavePosinfoEx"), tempData);
            // Item1 is the success flag of the post; Item2 holds the response body on success and
            // the error text on failure.
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<bool>>(tempres.Item2);
            }
            else
            {
                // The failure is logged before the throw, so the raw response text is kept even if
                // the caller swallows the exception.
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:SavePosinfoEx:", tempres.Item2);
                // The response text becomes the exception message; callers must catch this,
                // because no DalvevioResult is returned on a transport failure.
                throw new Exception(tempres.Item2);
            }
            return result;
        }

        /// <summary>
        /// 保存门店信息到云商
        /// </summary>
        /// <param name="posinfo"></param>
        /// <returns></returns>
        public DalvevioResult<bool> SavePosinfoInYunShang(posinfo posinfo)
        {
            // Same post, deserialize or throw pattern as SavePosinfoExFromYunShang, but the
            // posinfo entity itself is the body.
            DalvevioResult<bool> result = null;
            var tempData = JsonConvert.SerializeObject(posinfo);
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "SavePosinfo"), tempData);
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<bool>>(tempres.Item2);
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:SavePosinfo:", tempres.Item2);
                throw new Exception(tempres.Item2);
            }
            return result;
        }

        /// <summary>
        /// 获取门店信息从云商
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DalvevioResult<posinfo> GetPosinfoFromYunShang(int custId, string branchNo)
        {
            // Unlike the save methods, this lookup never throws: both transport failures and
            // exceptions end in a null return.
            DalvevioResult<posinfo> result = null;
            try
            {
                // The anonymous object serializes to a JSON body with custId and branchNo
                // properties named after the variables.
                var request = new
                {
                    custId,
                    branchNo
                };
                var tempData = JsonConvert.SerializeObject(request);
                var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "GetPosinfo"), tempData);

                // The whole tuple is logged on every call, success or not, so both the flag and
                // the body are kept in the PDA log.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ZzgConfigInfo GetPosinfo:", "GetPosinfo tempRes:" + JsonConvert.SerializeObject(tempres) + " ");
                if (tempres.Item1)
                {
                    result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<posinfo>>(tempres.Item2);
                }
                else
                {
                    // On a failed post the error is only logged, and result stays null, which the
                    // caller sees as no data.
                    LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:GetPosinfo:", tempres.Item2);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a deserialization failure, is logged with its stack
                // trace and turned into a null return.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ZzgConfigInfo GetPosinfo:", "GetPosinfo Exception:Message:" + ex.Message + ",StackTrace:" + ex.StackTrace + " ");
                return null;
            }
            return result;
        }
        /// <summary>
        /// 获取门店扩展信息从云商
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DalvevioResult<SavePosinfoExRequest> GetPosinfoExFromYunShang(int custId, string branchNo)
        {
            // This method throws on a failed post, but its own catch block handles that throw, so
            // callers get null instead of an exception.
            DalvevioResult<SavePosinfoExRequest> result = null;
            try
            {
                var request = new
                {
                    custId,
                    branchNo
                };
                var tempData = JsonConvert.SerializeObject(request);
                // The action name GetPosinfoEx selects the extended store record; the request body
                // has the same shape as the GetPosinfo call.
                var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "GetPosinfoEx"), tempData);

                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ZzgConfigInfo GetPosinfoEx:", "GetPosinfo tempRes:" + JsonConvert.SerializeObject(tempres) + " ");
                if (tempres.Item1)
                {
                    result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<SavePosinfoExRequest>>(tempres.Item2);
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:GetPosinfoEx:", tempres.Item2);
                    // This throw goes straight to the catch below, so the failure is logged twice:
                    // once at Debug level and once in the PDA log.
                    throw new Exception(tempres.Item2);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ZzgConfigInfo GetPosinfoEx:", "GetPosinfo Exception:Message:" + ex.Message + ",StackTrace:" + ex.StackTrace + " ");
            }
            // result is still null when the post fails or deserialization throws.
            return result;
        }

        /// <summary>
        /// 保存商品信息到云商
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public DalvevioResult<bool> AddBagsiteminfoInYunShang(bagsiteminfo info)
        {
            // Posts the item entity as JSON and throws with the response text if the post fails.
            DalvevioResult<bool> result = null;
            var tempData = JsonConvert.SerializeObject(info);
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "AddBagsiteminfo"), tempData);
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<bool>>(tempres.Item2);
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:AddBagsiteminfo:", tempres.Item2);
                throw new Exception(tempres.Item2);
            }
            return result;
        }
        /// <summary>
        /// 删除商品信息到云商
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DalvevioResult<bool> DeleteBagsiteminfoInYunShang(int id)
        {
            DalvevioResult<bool> result = null;
            // Only the id is sent, wrapped in an object, so the body is a JSON object with a
            // single id property.
            var delModel = new { id = id };
            var tempData = JsonConvert.SerializeObject(delModel);
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "DeleteBagsiteminfo"), tempData);
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<bool>>(tempres.Item2);
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:DeleteBagsiteminfo:", tempres.Item2);
                throw new Exception(tempres.Item2);
            }
            return result;
        }

        /// <summary>
        /// 门店开通自主收银云商
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DalvevioResult<bool> QueryZzgOpenInfoFromYunShang(QueryZzgOpenInfoRequest request)
        {
            // Returns the service's bool verdict wrapped in DalvevioResult; a transport failure
            // throws rather than returning false.
            DalvevioResult<bool> result = null;
            var tempData = JsonConvert.SerializeObject(request);
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "QueryZzgOpenInfo"), tempData);
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<bool>>(tempres.Item2);
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:QueryZzgOpenInfo:", tempres.Item2);
                throw new Exception(tempres.Item2);
            }
            return result;
        }
        /// <summary>
        /// 门店开通自主收银云商
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DalvevioResult<bool> SaveZzgOpenInfoInYunShang(SaveZzgOpenInfoRequest request)
        {
            // Same pattern as the open-info query, with the action SaveZzgOpenInfo and a
            // SaveZzgOpenInfoRequest body.
            DalvevioResult<bool> result = null;
            var tempData = JsonConvert.SerializeObject(request);
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "SaveZzgOpenInfo"), tempData);
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<bool>>(tempres.Item2);
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:SaveZzgOpenInfo:", tempres.Item2);
                throw new Exception(tempres.Item2);
            }
            return result;
        }
        /// <summary>
        /// 查询云商自助收银支付信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DalvevioResult<List<QueryZzgZfInfoResponse>> QueryZzgZfInfoInYunShang(QueryZzgZfInfoRequest request)
        {
            // The response data is a list, so one request can return several payment-info rows.
            DalvevioResult<List<QueryZzgZfInfoResponse>> result = null;
            var tempData = JsonConvert.SerializeObject(request);
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "QueryZzgZfInfo"), tempData);
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<List<QueryZzgZfInfoResponse>>>(tempres.Item2);
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:QueryZzgZfInfo:", tempres.Item2);
                throw new Exception(tempres.Item2);
            }
            return result;
        }
        /// <summary>
        /// Same anonymous custId and branchNo body as the posinfo lookup, but a failed post throws
        /// instead of returning null.
        /// </summary>
        public DalvevioResult<payaccount> QueryPayAccountInYunShang(int custId, string branchNo)
        {
            DalvevioResult<payaccount> result = null;
            var request = new
            {
                custId,
                branchNo
            };
            var tempData = JsonConvert.SerializeObject(request);
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "QueryPayAccount"), tempData);
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<payaccount>>(tempres.Item2);
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:QueryPayAccount:", tempres.Item2);
                throw new Exception(tempres.Item2);
            }
            return result;
        }

        /// <summary>
        /// Returns the cloud item page. GetBagsiteminfo calls this with page size int.MaxValue to
        /// pull every item in one request.
        /// </summary>
        public DalvevioResult<BagsiteminfoResponse> QueryBagsiteminfoFromYunShang(QueryBagsiteminfoRequest request)
        {
            DalvevioResult<BagsiteminfoResponse> result = null;
            var tempData = JsonConvert.SerializeObject(request);
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "QueryBagsiteminfo"), tempData);
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<BagsiteminfoResponse>>(tempres.Item2);
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:QueryBagsiteminfo:", tempres.Item2);
                throw new Exception(tempres.Item2);
            }
            return result;
        }

        /// <summary>
        /// Posts the payment-account request and throws with the response text on failure.
        /// </summary>
        public DalvevioResult<bool> SavePayAccountFromYunShang(SavePayAccountRequest request)
        {
            DalvevioResult<bool> result = null;
            var tempData = JsonConvert.SerializeObject(request);
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "SavePayAccount"), tempData);
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<bool>>(tempres.Item2);
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:SavePayAccount:", tempres.Item2);
                throw new Exception(tempres.Item2);
            }
            return result;
        }
        /// <summary>
        /// Posts the unbinding request with the same post, deserialize or throw handling as
        /// SavePayAccountFromYunShang.
        /// </summary>
        public DalvevioResult<bool> UnbindingPayAccountFromYunShang(UnbindingPayAccoutnRequest request)
        {
            DalvevioResult<bool> result = null;
            var tempData = JsonConvert.SerializeObject(request);
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "UnbindingPayAccount"), tempData);
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<bool>>(tempres.Item2);
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:UnbindingPayAccount:", tempres.Item2);
                throw new Exception(tempres.Item2);
            }
            return result;
        }

        /// <summary>
        /// Returns the cached posinfo only when the static load flag is set and isCache is true;
        /// otherwise it calls the cloud. Passing false forces a fresh fetch and refreshes the
        /// cache.
        /// </summary>
        public posinfo GetPosinfoFromYunShang(bool isCache = true)
        {
            // Stays null when the cloud call fails or the response code is not "0000", even if an
            // earlier record is cached.
            posinfo result = null;

            //加载的时候 从云商获取门店信息
            if (_isLoadLocationPosinfo && isCache)
            {
                // The cached value is shared by every instance, so all callers in the process see
                // the last successfully fetched record.
                result = _cachePosinfo;
            }
            else
            {
                // The customer id comes from ClientCode through Convert.ToInt32. This conversion
                // runs outside the callee's try block, so a non-numeric code throws here. The
                // branch number comes from ShopCode.
                var posInfo = GetPosinfoFromYunShang(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                // Only a non-null response with code "0000" is accepted; any other code leaves
                // both the return value and the cache as they were.
                if (posInfo != null && posInfo.code == "0000")
                {
                    result = posInfo.data;
                    // The cache is overwritten only on success, so a failed refresh keeps the
                    // earlier record for later cached reads.
                    _cachePosinfo = result;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike most cloud wrappers here, a failed post is only logged and null is returned, with
        /// no exception.
        /// </summary>
        public DalvevioResult<bool> SaveVipConfigFromYunShang(SaveVipConfigRequest request)
        {
            DalvevioResult<bool> result = null;
            var tempData = JsonConvert.SerializeObject(request);
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "SaveVipConfig"), tempData);
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<bool>>(tempres.Item2);
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:SaveVipConfig:", tempres.Item2);
            }
            // Callers must check for null, because that is the only sign of a transport failure.
            return result;
        }

        /// <summary>
        /// Takes the same SaveVipConfigRequest type as the save call; only the action name differs.
        /// Failures are logged and return null.
        /// </summary>
        public DalvevioResult<string> GetVipConfigFromYunShang(SaveVipConfigRequest request)
        {
            DalvevioResult<string> result = null;
            var tempData = JsonConvert.SerializeObject(request);
            var tempres = HttpHelper.PostHttp(string.Format(BaseApi.RequestUrl.SelfServiceShoppingZzgData, "GetVipConfig"), tempData);
            if (tempres.Item1)
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<DalvevioResult<string>>(tempres.Item2);
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "JalvaRen.Middleware.Business.PDA.Remote.ZzgConFigInfoRemote:GetVipConfig:", tempres.Item2);
            }
            return result;
        }

        #region 临时方法 合并云商接口

        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBagsiteminfo(JalvaRenTBagsiteminfoRequest req)
        {
            // The response starts with an empty item list, so a failed or rejected cloud call
            // still returns a well-formed model with no items.
            var result = new ReturnModel<BagsiteminfoResponse>
            {
                Data = new BagsiteminfoResponse
                {
                    BagsiteminfoList = new List<bagsiteminfo>()
                }
            };

            try
            {
                // A separate instance runs the query; the static posinfo fields are not touched on
                // this path.
                var info = new ZzgConfigInfoRemote();
                // Page 1 with size int.MaxValue asks for all items in one page, scoped to the
                // customer and branch held in BaseBLL.
                var tempResult = info.QueryBagsiteminfoFromYunShang(new QueryBagsiteminfoRequest()
                {
                    PageNum = 1,
                    PageSize = int.MaxValue,
                    CustId = BaseBLL.custId,
                    BranchNo = BaseBLL.branchId
                });
                // The type checks are false for null, so a null response or null data skips the
                // copy safely; items are copied only when the code is "0000".
                if (tempResult is DalvevioResult<BagsiteminfoResponse> && tempResult.data is BagsiteminfoResponse && tempResult.code == "0000")
                {
                    // A null item list inside a successful response would throw here; the catch
                    // below turns that into an error result.
                    foreach (var temp in tempResult.data.BagsiteminfoList)
                    {
                        // Each row is copied field by field, and BranchNo and CustId are replaced
                        // with the BaseBLL values rather than taken from the cloud row.
                        result.Data.BagsiteminfoList.Add(new bagsiteminfo
                        {
                            BranchNo = BaseBLL.branchId,
                            CustId = BaseBLL.custId,
                            ItemName = temp.ItemName,
                            Price = temp.Price,
                            ItemSubNo = temp.ItemSubNo,
                            ItemNo = temp.ItemNo,
                            ItemSize = temp.ItemSize,
                            UnitNo = temp.UnitNo

                        });
                    }
                    // AllCount is the service's total, which can differ from the number of rows
                    // copied if the service caps the page.
                    result.Data.AllCount = tempResult.data.AllCount;
                }
                // Result turns the model into the Stream returned to the caller, whether or not
                // items were found.
                return Result(result);
            }
            catch (Exception ex)
            {
                // ResultException fills the model's error fields from the exception, using the
                // runtime type name and this method's name.
                ResultException(ref result, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return Result(result);
            }
        }

        /// <summary>
        /// 默认 getsysconfigbyid
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSysConfigById(JalvaRenTSysConfigRequest req)
        {

            // Starts with an empty config record so the model has data even before any branch
            // below sets it.
            var result = new ReturnModel<ZzgSysConfigInfo>
            {
                Data = new ZzgSysConfigInfo()
            };

            try
            {
                ZzgSysConfigInfo zzgSysConfigInfo = null;

                // The helper is built with the inherited branchKey, and its request is scoped by
                // the branch and customer from req, not by BaseBLL.
                JalvaRen.Middleware.Data.PDA.HttpRequest.PayAccountCode payAccountCode = new JalvaRen.Middleware.Data.PDA.HttpRequest.PayAccountCode(branchKey);
                //此接口 从boss获取数据 如果请求失败 直接返回空记录 不用判断其他参数
                var tempResult = payAccountCode.GetBossData2<PayAccountCodeRequest, JalvaRen.Middleware.Model.PDA.Synchronize.PayAccountCode>(new PayAccountCodeRequest()
                {
                    BranchNo = req.branchid,
                    CustId = req.custid
                });

                // Every id is resolved only after a successful Boss call. Even IsCyraViaYS and
                // SXPrintSale, which ignore the Boss data, return the empty-record error when that
                // call fails.
                if (tempResult != null && tempResult.Success)
                {
                    // The id is matched exactly and is case-sensitive; any id not listed leaves
                    // zzgSysConfigInfo null, which produces the empty-record error below.
                    switch (req.id)
                    {
                        // SectorCode, ClientPass and PosCode all return the same CashierNo value;
                        // a null Data gives a null Value but still counts as found.
                        case "SectorCode"://门店收银机号
                            zzgSysConfigInfo = new ZzgSysConfigInfo()
                            {
                                Id = "SectorCode",
                                Name = "",
                                Value = tempResult?.Data?.CashierNo
                            };
                            break;
                        case "ClientPass"://收银机口令
                            zzgSysConfigInfo = new ZzgSysConfigInfo()
                            {
                                Id = "ClientPass",
                                Name = "",
                                Value = tempResult?.Data?.CashierNo
                            };
                            break;
                        case "PosCode"://口令
                            zzgSysConfigInfo = new ZzgSysConfigInfo()
                            {
                                Id = "PosCode",
                                Name = "",
                                Value = tempResult?.Data?.CashierNo
                            };
                            break;
                        // Maps the shopping-bag switch to a string flag: "1" gives "true", while
                        // "0", blank or null give "false".
                        case "ZzgIsOpen":
                            string tempOpen = "false";
                            if (!string.IsNullOrWhiteSpace(tempResult?.Data?.ShopPingBagSwitch) && tempResult.Data.ShopPingBagSwitch == "1")
                            {
                                tempOpen = "true";
                            }
                            zzgSysConfigInfo = new ZzgSysConfigInfo()
                            {
                                Id = "ZzgIsOpen",
                                Name = "",
                                Value = tempOpen
                            };
                            break;
                        // LinkingFLag is turned into a string; if Data is null the
                        // null-conditional chain makes Value null.
                        case "LinkingFlag":
                            zzgSysConfigInfo = new ZzgSysConfigInfo()
                            {
                                Id = "LinkingFlag",
                                Name = "",
                                Value = tempResult?.Data?.LinkingFLag.ToString()
                            };
                            break;
                        // Returns "1" or "0" from HttpRequestZT.IsCyraVia, regardless of the Boss
                        // response.
                        case "IsCyraViaYS":
                            zzgSysConfigInfo = new ZzgSysConfigInfo()
                            {
                                Id = "IsCyraViaYS",
                                Name = "",
                                Value = HttpRequestZT.IsCyraVia()?"1":"0"
                            };
                            break;
                        // Takes its value from the cached system settings, not from the Boss
                        // response.
                        case "SXPrintSale":
                            zzgSysConfigInfo = new ZzgSysConfigInfo()
                            {
                                Id = "SXPrintSale",
                                Name = "",
                                Value = SysSettingCacheHelper.Instance.FreshNoPrintQtyAndPrice
                            };
                            break;

                    }

                }
                // Null means either the Boss call failed or the id was not recognised; both cases
                // give the same error.
                if (zzgSysConfigInfo == null)
                {
                    // The failure uses the AccessTokenIsNull code with an empty record and a fixed
                    // file and method name, so callers cannot tell a bad id from a Boss failure.
                    result
                        .CommonResult1(ReturnEnum.AccessTokenIsNull)
                        .CommonResult2(new ZzgSysConfigInfo())
                        .CommonResult3("返回记录为空")
                        .CommonResult4("ZzgConfigInfoRemote.cs", "GetSysConfigById")
                        .CommonResult5("");
                }
                else
                {
                    // On success the chosen record is returned with this type's name and the
                    // current method name as the source.
                    result
                        .SuccessResult1()
                        .SuccessResult2(zzgSysConfigInfo)
                        .SuccessResult3("成功")
                        .SuccessResult4(this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name)
                        .SuccessResult5("");
                }
                return Result(result);
            }
            catch (Exception ex)
            {
                // Exceptions, such as those from the Boss helper or the settings cache, become an
                // error result instead of reaching the caller.
                ResultException(ref result, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return Result(result);
            }
        }
        #endregion

    }
}
