/*
 * Exposes a per-session WCF service whose operations mostly run the same steps in order. Each one
 * fills the request's branch number and customer id from the inherited GetBranchNoForDuplex and
 * GetCustIdForDuplex, then notes a start time. Where an operation checks the request's AccessToken
 * with the inherited ValidateAccessToken, a failed check becomes the response and the business
 * layer is skipped. Otherwise the request goes to a method of the CommonBLL.Instance singleton, or
 * WPTLocalBI.Instance for one operation. Every operation returns a Stream built by the inherited
 * ResultWithLog from the request, the result, the start time and its own name. Several operations
 * skip the token check, three skip the branch and customer fill too, and
 * RunErpProcedureCommonFuncForMP checks an MD5 signature with ValidateSign instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel.Channels;
using JalvaRen.WCF.Contract;
using System.IO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using Newtonsoft.Json.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Configuration;
using System.ServiceModel.Activation;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Business.MerchantAssistant.WPT;


namespace JalvaRen.WCF.Imp
{
    /// <summary>
    /// PerSession keeps one instance for each client session, and ConcurrencyMode.Multiple lets
    /// calls on that instance overlap. UseSynchronizationContext = false means operations are not
    /// posted back to a captured context. The class writes no instance fields, and its one static
    /// field is only read after type initialisation, so overlapping calls share no mutable state
    /// here. MaxItemsInObjectGraph = int.MaxValue removes the default serializer cap on object
    /// count for large lists.
    /// </summary>
    [System.ServiceModel.ServiceBehavior(
       InstanceContextMode = InstanceContextMode.PerSession,
       ConcurrencyMode = ConcurrencyMode.Multiple,
       UseSynchronizationContext = false,
       MaxItemsInObjectGraph = int.MaxValue)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [GlobalExceptionHandlerBehaviour(typeof(GlobalExceptionHandler))]
    public class MerchantAssistantServiceImp2 : MerchantAssistantBase, IMerchantAssistantService2
    {
        /// <summary>
        /// Read once per AppDomain, when the type is first used, so changing the
        /// MiddlewareApiQueryCount app setting needs a restart to take effect. A missing key
        /// becomes the string "15000" through ??, and 15000 is also passed as StrToInt's second
        /// argument. Only GetItemSupListNew, GetItemTemplateList and GetCookPrint use the field,
        /// and each uses it only when the caller left QueryCount at 0. Example: with the key set to
        /// "5000", a request with QueryCount 0 leaves as 5000. With the key absent it leaves as
        /// 15000, and a request with QueryCount 200 keeps 200.
        /// </summary>
        private static int MiddlewareApiQueryCount = StringFormatImp.StrToInt(ConfigurationManager.AppSettings["MiddlewareApiQueryCount"] ?? "15000", 15000);

        /// <summary>
        /// 2018年9月18日15:50:48 根据商品名称模糊查询供应商列表
        /// Base64字符串需要utf-8,format=XML,format=JSON
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSupList(GetSupInfoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            // Both fields are overwritten before validation, so whatever a client put into
            // MELROVANBranchNo or MELROVANCustId is replaced. The replaced values are what the
            // business layer and ResultWithLog receive, even when the token check fails.
            req.MELROVANCustId = GetCustIdForDuplex();

            // The timestamp is taken after the duplex fill but before ValidateAccessToken, so the
            // elapsed time ResultWithLog can derive covers token validation plus the business
            // call. For a rejected token it covers validation alone.
            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            // On a false Success the business method is never reached. The ReturnModel from
            // ValidateAccessToken is itself handed to ResultWithLog as the result, so the caller
            // receives the validation failure in the same Stream shape as a normal answer.
            if (!validateResult.Success)
            {
                // MethodInfo.GetCurrentMethod().Name evaluates to the enclosing method's name,
                // here "GetSupList", so each operation labels its own log entry. A copied body
                // picks up the new method's name without edits. ResultWithLog takes the request,
                // the result model, the start time and this name, in that order.
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // CommonBLL.Instance is a shared singleton reached from every session and, under
                // ConcurrencyMode.Multiple, possibly from overlapping calls. The request passed
                // here carries the session's branch number and customer id set above.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetSupList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年9月19日09:45:02 供应商详情
        /// Base64字符串需要utf-8,format=XML,format=JSON
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSupDetail(GetSupDetailReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            // Same gate as GetSupList. A false Success sends back the validation model, and
            // GetSupDetail in the business layer is reached only for a valid AccessToken.
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The detail lookup receives the request with MELROVANBranchNo and MELROVANCustId
                // already replaced. Whatever CommonBLL.Instance.GetSupDetail returns, success or
                // failure, is passed unchanged to ResultWithLog for wrapping into the Stream.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetSupDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年9月19日16:47:07 新增/修改供应商
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream UpdateSupInfo(UpdateSupInfoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            // This write operation is gated like the reads. An invalid token means
            // CommonBLL.Instance.UpdateSupInfo never runs, so no insert or update can start for
            // that request.
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The business layer decides between inserting and updating from the request
                // contents. This layer only supplies the session's branch and customer values and
                // the logging wrapper.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.UpdateSupInfo(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年9月19日17:47:23 新增/修改商品分类
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream UpdateItemClsInfo(UpdateItemClsInfoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            // The customer id comes from the session, as in every operation that fills it, so one
            // client session cannot submit classification changes under another customer id
            // through this field.
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // UpdateItemClsInfo in the business layer is reached only after a successful token
                // check. Its ReturnModel becomes the response through ResultWithLog exactly as it
                // is returned.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.UpdateItemClsInfo(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年9月20日09:27:35 扫描条码
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBarcodeInfo(GetBarcodeInfoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            // This method uses an early return with no else branch; control flow and results are
            // the same as in the if/else form used elsewhere.
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            // Reached only when validation succeeded, because the failing branch returned above.
            // GetBarcodeInfo gets the request with the duplex fields already set.
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetBarcodeInfo(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 2018年09月23日14:20:33 获取状态列表
        /// </summary>
        /// <param name="req">请求</param>
        /// <returns>成功后返回状态列表</returns>
        public Stream GetItemStatusList(GetItemStatusReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The status list comes from CommonBLL.Instance.GetItemStatusList. An invalid
                // token yields the validation model instead and skips this call.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetItemStatusList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年09月23日14:44:02 获取品牌列表
        /// </summary>
        /// <param name="req">请求</param>
        /// <returns>成功后图片地址</returns>
        public Stream GetItemBrandList(GetItemBrandReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Only a request with a valid AccessToken reaches
                // CommonBLL.Instance.GetItemBrandList. Its ReturnModel is logged with the name
                // "GetItemBrandList".
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetItemBrandList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年09月23日15:19:40 获取商品分类列表 V2.0.0 
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemClsList2(GetItemClsList2Req req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetItemClsList2 keeps its suffix in both the operation name and the business
                // method. The log label from GetCurrentMethod therefore matches the business call
                // by name.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetItemClsList2(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年09月24日09:01:37 新增/修改商品信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertOrUpdateItemInfo(InsertOrUpdateItemInfoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            // The blank line changes nothing. The start time is still taken before validation,
            // like the other operations.
            DateTime dtStart = System.DateTime.Now;

            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The combined insert-or-update goes to CommonBLL.Instance.InsertOrUpdateItemInfo
                // only after the token passed. The business layer alone chooses between the two
                // paths.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertOrUpdateItemInfo(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年09月25日12:17:16 获取成本变动单列表 V2.0.0 
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemList2(GetItemList2Req req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // CommonBLL.Instance.GetItemList2 receives the request once the token passed. Its
                // result is wrapped by ResultWithLog under the name "GetItemList2".
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetItemList2(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年09月25日16:37:43 商品库存查询 V2.0.0 
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemStockInfo(GetItemStockInfoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            // No ValidateAccessToken call follows here, so the start time marks only the business
            // call that comes next.
            DateTime dtStart = System.DateTime.Now;
            // The request goes straight to CommonBLL.Instance.GetItemStockInfo after the duplex
            // fill. The ReturnModel from that method, whatever it holds, is the only thing that
            // decides the response.
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetItemStockInfo(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 2018年09月11日15:41:46 本班统计数据总额查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetOperBatchSum(GetOperBatchSumReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dtStart = System.DateTime.Now;
            // This operation also has no token gate. CommonBLL.Instance.GetOperBatchSum runs for
            // every request that reaches it, and the elapsed time logged is that call alone.
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetOperBatchSum(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 2018年09月15日16:03:31
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetOperBatchsumCashierList(GetOperBatchsumCashierListReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dtStart = System.DateTime.Now;
            // The cashier breakdown follows the same ungated path as GetOperBatchSum. The duplex
            // fill, a timestamp, then CommonBLL.Instance.GetOperBatchsumCashierList and
            // ResultWithLog.
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetOperBatchsumCashierList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 2018年09月26日23:01:54 提交第一维开湿小票
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertPosSaleRe1(MaPrInsertPosSaleReReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            // Taken after the duplex fill, with no validation step between this line and the
            // business call.
            DateTime dtStart = System.DateTime.Now;

            // Written without the JalvaRen prefix. Inside namespace JalvaRen.WCF.Imp, the name
            // Middleware resolves through the enclosing JalvaRen namespace to JalvaRen.Middleware,
            // so this reaches the same CommonBLL as the fully qualified calls. It calls
            // MaPrInsertPosSaleRe1, with no token check first.
            return ResultWithLog(req, Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrInsertPosSaleRe1(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 2018年09月26日23:01:54 提交第一维开湿小票 
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertPosSaleRe2(MaPrInsertPosSaleReReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;

            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            // InsertPosSaleRe2 shares MaPrInsertPosSaleReReq with InsertPosSaleRe1 but adds the
            // token gate. A request that fails it never reaches the business layer.
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The business call here is MaPrInsertPosSaleRe, without a numeric suffix, while
                // the log label is "InsertPosSaleRe2". Searching logs by operation name therefore
                // does not find the business method name.
                return ResultWithLog(req, Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrInsertPosSaleRe(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年09月26日19:37:01 获取采购单计划列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPurchaseOrderPlanList(GetPurchaseOrderPlanListReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // CommonBLL.Instance.GetPurchaseOrderPlanList runs only after validation. Its list
                // result, or its failure model, is handed to ResultWithLog.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetPurchaseOrderPlanList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年09月27日10:50:36 新增采购单计划
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertPurchaseOrderPlan(InsertPurchaseOrderPlanReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Creating a purchase plan is gated by the token like the reads. The business
                // layer receives the session's branch number and customer id in the request.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertPurchaseOrderPlan(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年09月27日12:34:54 获取采购单计划 明细表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPurchaseOrderPlanInfo(GetPurchaseOrderPlanInfoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The plan detail query runs once the token passed. The request keeps the
                // session-derived branch and customer fields for
                // CommonBLL.Instance.GetPurchaseOrderPlanInfo.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetPurchaseOrderPlanInfo(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年09月27日16:42:11 新增采购单计划 搬运明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertPurchaseOrderPlanTransfer(InsertPurchaseOrderPlanTransferReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // InsertPurchaseOrderPlanTransfer is a write reached only through a successful
                // ValidateAccessToken. An invalid token returns the validation model and writes
                // nothing.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertPurchaseOrderPlanTransfer(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年09月28日09:31:35 请货数量统计
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetRequestItemSum(GetRequestItemSumReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The request-quantity totals come from CommonBLL.Instance.GetRequestItemSum. The
                // duplex-filled branch number is what that method receives for the current
                // session.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetRequestItemSum(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年09月28日10:38:46 成员专柜请货数量统计
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetLeagueBranchCredit(GetLeagueBranchCreditReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Reached only on a valid token. The GetLeagueBranchCredit result is returned
                // through ResultWithLog without change at this layer.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetLeagueBranchCredit(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年09月28日10:49:54 物理专柜配送比
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetDcBranchItemQty(GetDcBranchItemQtyReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // CommonBLL.Instance.GetDcBranchItemQty receives the validated request. The
                // elapsed time logged includes both the token check and this call.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetDcBranchItemQty(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年10月10日15:45:46 新增/修改会员卡
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertVipInfo(InsertVipInfoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The business method decides whether this is an insert or an update. This layer
                // adds only the session fields and the token gate.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertVipInfo(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年10月10日16:12:44 会员资料明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetVipDetail(GetVipDetailReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Member detail is fetched only after validation. A rejected token returns the
                // validation model and leaves CommonBLL.Instance.GetVipDetail uncalled.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetVipDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年10月10日16:34:59 会员卡类型
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetVipType(GetVipTypeReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Card types come from CommonBLL.Instance.GetVipType for a valid token. The log
                // label is "GetVipType".
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetVipType(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年10月10日16:42:10 会员查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetVipList(GetVipListReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The member search passes the whole request, including any paging or filter
                // fields it carries, to CommonBLL.Instance.GetVipList. Nothing here alters those
                // fields.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetVipList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年10月11日11:06:26 帐扣查询列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCounterList(GetCounterListReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetCounterList is reached only after ValidateAccessToken succeeded. Its result
                // is wrapped unchanged.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetCounterList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年10月11日11:13:06 帐扣详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCounterDetail(GetCounterDetailReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The detail lookup gets the request with the duplex fields replaced. Its outcome
                // is logged under "GetCounterDetail".
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetCounterDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年10月11日11:16:22 新增/修改帐扣
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertCounterInfo(InsertCounterInfoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The insert or update is performed by CommonBLL.Instance.InsertCounterInfo only
                // when the token passed. This method does no further checks.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertCounterInfo(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年10月11日16:06:38 获取当前连锁的门店[加盟商]信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBranchList2(MaPrGetBranchListReq2 req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The operation is named GetBranchList2, but the business method called is
                // MaPrGetBranchList2 on CommonBLL, and the log label stays "GetBranchList2".
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetBranchList2(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年10月24日11:16:34 获取POS-小票的明细信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPosItemDetailList(MaPrGetPosItemDetailReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Calls CommonBLL.Instance.MaPrGetPosItemDetailList, logged under
                // "GetPosItemDetailList". The request type MaPrGetPosItemDetailReq carries the
                // filled session fields.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetPosItemDetailList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年10月30日14:01:33 获取商品的单位列表 v2.0.0升级
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemUnitList2(GetItemUnitList2Req req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Delegates to MaPrGetItemUnitList2 after validation. The log shows the service
                // operation name "GetItemUnitList2", not the business method name.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.MaPrGetItemUnitList2(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年11月5日14:25:45 获取subitem的列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemSubnoList(GetItemSubnoListReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // CommonBLL.Instance.GetItemSubnoList runs for a valid token. The blank line
                // before the closing brace changes nothing.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetItemSubnoList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// 2018年11月5日17:16:36 批量更新单品管理接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetClerList(GetClerListReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetClerList delegates to the business method of the same name once the token
                // passed. Its ReturnModel is passed as is to ResultWithLog.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetClerList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年11月5日17:16:39 批量更新单品管理接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream UpdateItemUnit(UpdateItemUnitReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // UpdateItemUnit is a write behind the token gate. A failed check returns the
                // validation model, and the business update does not run.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.UpdateItemUnit(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年11月6日14:02:49 批量更新单品管理接口 V2.0.0 升级
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemInfo2(GetItemInfo2Req req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // CommonBLL.Instance.GetItemInfo2 receives the validated request. The operation
                // and business method share the name "GetItemInfo2".
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetItemInfo2(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年11月13日16:28:16  独立第三方更新微铺同订单状态为已完成 chr转菜谱
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream UpdateWPTOrderStatus(UpdateWPTOrderStatusReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            // This is the one operation that calls WPTLocalBI.Instance instead of CommonBLL. No
            // ValidateAccessToken step comes before it, so every request that arrives is passed to
            // UpdateWPTOrderStatus after the duplex fill.
            return ResultWithLog(req, WPTLocalBI.Instance.UpdateWPTOrderStatus(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 2018年11月19日16:50:19 新建XQWM订单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertXQWMOrder(InsertXQWMOrderReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            // Uses the early-return form. A failed token ends the method here, and the order is
            // not created.
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            // Reached only when the token passed. InsertXQWMOrderReq is also the request type of
            // RefundXQWMOrder, so both operations accept the same shape.
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertXQWMOrder(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 2018年11月21日15:25:17 小屈网美订单退单接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream RefundXQWMOrder(InsertXQWMOrderReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            // Takes the same InsertXQWMOrderReq as InsertXQWMOrder but calls
            // CommonBLL.Instance.RefundXQWMOrder. The refund runs only after the early-return
            // token check above.
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.RefundXQWMOrder(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 2018年12月18日10:35:15 帐扣商品列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCounterItemList(GetCounterItemListReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The counter item list is fetched once the token passed. The result is wrapped
                // unchanged by ResultWithLog.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetCounterItemList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月18日17:05:11 帐扣人员授权
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCounterGrant(GetCounterGrantReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // CommonBLL.Instance.GetCounterGrant runs only for a valid AccessToken. Its result
                // is logged with the name "GetCounterGrant".
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetCounterGrant(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月19日09:19:56 盘点/物料主单列表查询接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream StockGetUseBillList(StockGetUseBillListReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The first of the Stock operations, each gated by ValidateAccessToken and
                // delegating to a same-named CommonBLL method. This one lists bills.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.StockGetUseBillList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月19日14:32:10 盘点/物料单明细查询接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream StockGetUseBillInfo(StockGetUseBillInfoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Bill detail for StockGetUseBillInfo comes from the business layer once the token
                // passed. The request keeps the session's branch number.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.StockGetUseBillInfo(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月19日16:10:57 盘点/物料单更新接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream StockInsertUseBill(StockInsertUseBillReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // StockInsertUseBill writes through the business layer only after validation. An
                // invalid token returns the validation model and writes nothing.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.StockInsertUseBill(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月19日18:54:35 溢单/损单列表查询接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream StockGetReportBadBillList(StockGetReportBadBillListReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The list query is delegated after validation. The elapsed time logged includes
                // the token check.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.StockGetReportBadBillList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月19日19:28:22 溢单/损单列表明细查询接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream StockGetReportBadBillInfo(StockGetReportBadBillInfoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // CommonBLL.Instance.StockGetReportBadBillInfo receives the validated request. Its
                // result becomes the Stream through ResultWithLog.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.StockGetReportBadBillInfo(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月20日14:45:38 溢单/损单主单更新接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream StockInsertReportBadBill(StockInsertReportBadBillReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // StockInsertReportBadBill is a write reached only on a valid token. This layer
                // passes the request through with only the two session fields changed.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.StockInsertReportBadBill(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月20日17:32:40	加工/赠送/特批单列表查询接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream StockGetOtherBillList(StockGetOtherBillListReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // StockGetOtherBillList delegates to the same-named business method after the
                // token gate.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.StockGetOtherBillList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月20日18:39:38	加工/赠送/特批单列表明细查询接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream StockGetOtherBillInfo(StockGetOtherBillInfoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Detail lookup for StockGetOtherBillInfo runs only when ValidateAccessToken
                // succeeded.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.StockGetOtherBillInfo(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月20日17:32:41	加工/赠送/特批单主单更新接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream StockInsertOtherBill(StockInsertOtherBillReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // StockInsertOtherBill writes through the business layer after validation. Nothing
                // here checks the request contents.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.StockInsertOtherBill(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月20日17:32:42	溢单/损单/物料/特批审批单摘要查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream StockSheetBriefList(StockSheetBriefListReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // StockSheetBriefList returns summaries from the business layer once the token
                // passed. The log label is "StockSheetBriefList".
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.StockSheetBriefList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月21日10:22:17	溢单/损单/物料/特批单审核接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream StockApproveBill(StockApproveBillReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // StockApproveBill is an approval write gated by the token. The approval itself is
                // carried out by CommonBLL.Instance.StockApproveBill.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.StockApproveBill(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月27日16:23:50	退货供应商出退提交单据1（POS系统）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream Refund1(MaPrVipCostAndPayReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Refund1 and Refund2, like PayOrder1 and PayOrder2 further down, all take
                // MaPrVipCostAndPayReq. Which business step runs is chosen only by the operation
                // called; this one calls Refund1.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.Refund1(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月27日16:23:51	退货供应商出退提交单据2（POS系统）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream Refund2(MaPrVipCostAndPayReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Identical to Refund1 except for the business method, Refund2, and the log label.
                // The request shape and token gate are the same.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.Refund2(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月28日09:50:50	获取退货单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetReturnBill(GetReturnBillReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The return bill list comes from CommonBLL.Instance.GetReturnBill after
                // validation.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetReturnBill(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月28日11:39:30	获取退货单明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetReturnBillDetail(GetReturnBillDetailReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetReturnBillDetail runs only for a valid token. Its result is wrapped
                // unchanged.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetReturnBillDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月28日10:25:02	查询门店雪柜信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSaleTicketPay(GetSaleTicketPayReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetSaleTicketPay is reached after the token check. Its ReturnModel is handed to
                // ResultWithLog.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetSaleTicketPay(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月28日11:39:30	获取雪柜应付款明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSaleTicketPayBill(GetSaleTicketPayBillReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The payable-detail query GetSaleTicketPayBill runs once the token passed, with
                // the duplex fields already set.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetSaleTicketPayBill(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月28日11:58:24	雪柜应付款/付款提交单据1（POS系统）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertSaleTicketPay1(InsertSaleTicketPayReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // InsertSaleTicketPay1 and InsertSaleTicketPay2 share InsertSaleTicketPayReq and
                // differ only in the business method called. This is step 1.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertSaleTicketPay1(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年12月28日11:58:24	雪柜应付款/付款提交单据2（POS系统）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertSaleTicketPay2(InsertSaleTicketPayReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Step 2 of the pair, calling InsertSaleTicketPay2 after the same token gate. The
                // request shape is identical to step 1.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertSaleTicketPay2(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月2日15:28:20	菜品设置--获取检索商品（品牌,分类）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemSupListNew(GetItemSupListNewReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            // A QueryCount of 0 stands for "not set" and is replaced by the configured cap before
            // the business call. Example: a request with QueryCount 0 and no app setting leaves
            // with 15000.
            if (req.QueryCount == 0)
            {
                // Written into the request before validation, so ResultWithLog receives the
                // substituted count even when the token fails.
                req.QueryCount = MiddlewareApiQueryCount;
            }

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The business method sees a non-zero QueryCount whenever the caller sent 0,
                // because of the substitution above. Other values, negatives included, pass
                // through unchanged.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetItemSupListNew(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月3日11:10:57	查询影像地址
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetDownStampNew(GetDownStampNewReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            // GetDownStampNew has no token gate. The request goes to the business layer right
            // after the duplex fill and the timestamp.
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetDownStampNew(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 2019年1月3日11:16:41	模版明细获取
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBill(GetFreashPrBillReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // CommonBLL.Instance.GetFreashPrBill runs only for a valid AccessToken. Its result
                // is wrapped unchanged.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBill(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月3日 12:09:31 模板适用门店获取
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillBranch(GetFreashPrBillBranchReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The template-branch query is delegated after validation, with the session branch
                // number in the request.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillBranch(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月3日 13:29:01 获取生鲜配送参数设置主表状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillStatus(GetFreashPrBillStatusReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillStatus is reached after the token check. Its ReturnModel becomes
                // the response.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillStatus(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月3日 13:24:57 更新生鲜配送参数设置主表状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream UpdateFreashPrBillSystemSet(UpdateFreashPrBillSystemSetReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // UpdateFreashPrBillSystemSet is a write behind the token gate. An invalid token
                // leaves the business method uncalled.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.UpdateFreashPrBillSystemSet(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月10日 09:53:18 公共存储过程调用接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream RunErpProcedureCommonFunc(RunErpProcedureCommonFuncReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // RunErpProcedureCommonFunc checks the access token.
                // RunErpProcedureCommonFuncForMP calls this same business method but checks a
                // signature instead; the two differ only in that gate and the log label.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.RunErpProcedureCommonFunc(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Checks a signature over a parameter map. The map is sorted by key, the non-blank values
        /// are joined in that order, and the fixed suffix is appended. The string is hashed with
        /// EncryptHelper2.EnMD5 and compared for exact equality with sign. Example:
        /// {"b":"2","a":"1","c":""} sorts to a,b,c, joins to "12", and hashes "12" plus the suffix.
        /// The key names themselves are never hashed.
        /// </summary>
        private ReturnModel<object> ValidateSign(Dictionary<string, string> paras, string sign)
        {
            ReturnModel<object> returnModel = new ReturnModel<object>();
            // A null, empty or whitespace sign skips the hash and goes straight to the failure
            // result. paras must be non-null whenever sign is non-blank, because
            // Enumerable.OrderBy throws ArgumentNullException on a null source.
            if (!string.IsNullOrWhiteSpace(sign))
            {
                // OrderBy uses the default string comparer, which depends on the current culture,
                // so the signer has to sort keys the same way. Keys that differ only in case or
                // accents may order differently than an ordinal sort would.
                var linqDic = paras.OrderBy(objDic => objDic.Key);

                StringBuilder getDic = new StringBuilder();
                foreach (var item in linqDic)
                {
                    // Null, empty and whitespace-only values are left out entirely. {"a":"1","b":"
                    // "} and {"a":"1"} therefore produce the same joined string and the same
                    // signature.
                    if (!string.IsNullOrWhiteSpace(item.Value))
                    {
                        getDic.Append(item.Value);
                    }
                }

                // The string == is an ordinal, case-sensitive comparison, so sign must match
                // EnMD5's output character for character, including letter case.
                if (JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper2.EnMD5(getDic.ToString() + "YOUR_SIGN_SALT") == sign)
                {
                    return returnModel.SuccessResult1();
                }
            }
            // Every path that does not return success ends here, whether the sign was blank or the
            // hash mismatched, and the same failure message is set in both cases.
            returnModel.Message = "鉴权不通过";
            return returnModel.ExceptionResult1();
        }

        /// <summary>
        /// 2019年1月14日15:05:40公共存储过程调用接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream RunErpProcedureCommonFuncForMP(RunErpProcedureCommonFuncReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            // Parms is parsed as a flat JSON object of string keys to string values. ValidateSign
            // signs these entries, and AccessToken is then used as the signature rather than as a
            // token. Nested objects in Parms would not fit Dictionary<string, string>.
            Dictionary<string, string> paras = JsonHelper.JsonConvertDeserialize<Dictionary<string, string>>(req.Parms);
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateSign(paras, req.AccessToken);
            // The deciding check comes from ValidateSign, not ValidateAccessToken. A mismatch
            // returns the failure model, with the message set there, through ResultWithLog.
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The same business call as RunErpProcedureCommonFunc, logged under
                // "RunErpProcedureCommonFuncForMP", so the two entry points can be told apart in
                // logs.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.RunErpProcedureCommonFunc(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月17日16:36:41 获取生鲜配送通知门店选择仓库
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillPsBranch(GetFreashPrBillPsBranchReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillPsBranch is the first of a run of FreashPrBill operations. Each
                // is gated by ValidateAccessToken and delegates to the same-named CommonBLL
                // method.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillPsBranch(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月17日18:45:35 修改生鲜配送通知门店选择配送的仓库
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillPrDetail(GetFreashPrBillPrDetailReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillPrDetail is reached after validation. Its result is wrapped
                // unchanged.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillPrDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月17日18:45:35 新增生鲜配送通知门店选择配送的仓库
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertFreashPrBillPrDetail(InsertFreashPrBillPrDetailReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // InsertFreashPrBillPrDetail writes through the business layer only for a valid
                // token.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertFreashPrBillPrDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// 2019年1月17日18:47:17 生鲜配送通知模版指定供应商
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillPiDetail(GetFreashPrBillPiDetailReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillPiDetail runs after the token check, with the duplex fields set.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillPiDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月17日18:47:17 生鲜配送通知模版指定供应商
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertFreashPrBillPiDetail(InsertFreashPrBillPiDetailReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // InsertFreashPrBillPiDetail is a write behind the token gate. A failed check
                // returns the validation model and writes nothing.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertFreashPrBillPiDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月17日18:45:35 修改生鲜配送通知门店选择配送的仓库
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream UpdateFreashPrBillBranchDetail(UpdateFreashPrBillBranchDetailReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // UpdateFreashPrBillBranchDetail delegates after validation. The business layer
                // receives the session's branch number and customer id.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.UpdateFreashPrBillBranchDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// 2019年1月17日21:00:06 生鲜配送通知选择供应商
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillPsDetail(GetFreashPrBillPsDetailReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillPsDetail runs once the token passed. Its ReturnModel is passed to
                // ResultWithLog.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillPsDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月17日21:28:48 获取生鲜配送通知中调拨生成采购单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillPurchaseBill(GetFreashPrBillPurchaseBillReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillPurchaseBillReq is also taken by GetFreashPrBillPurchaseBillCls
                // further down. This operation calls GetFreashPrBillPurchaseBill.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillPurchaseBill(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月18日10:48:24 获取生鲜配送通知中采购生成采购单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillPurchaseOrder(GetFreashPrBillPurchaseOrderReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillPurchaseOrder is reached after validation. The start time was
                // taken right after the duplex fill, with no blank line between.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillPurchaseOrder(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月18日10:48:24 获取生鲜配送通知中盘盈盘亏生成采购单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillPipsOrder(GetFreashPrBillPipsOrderReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillPipsOrder is gated by the token and delegates unchanged.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillPipsOrder(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月18日14:25:21 生鲜配送通知选择前台选择过的供应商
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertFreashPrBillPr(InsertFreashPrBillPrReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // InsertFreashPrBillPr writes through the business layer only when
                // ValidateAccessToken succeeded.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertFreashPrBillPr(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月18日14:25:21 生鲜配送盘点中选择通知生成数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertFreashPrBillPips(InsertFreashPrBillPipsReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // InsertFreashPrBillPips is likewise a gated write. The request reaches the
                // business layer with only the two session fields replaced.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertFreashPrBillPips(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月18日17:24:41 选择供应商前查报告
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillCpReport(GetFreashPrBillCpReportReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillCpReport runs after validation. The log label is
                // "GetFreashPrBillCpReport".
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillCpReport(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月18日17:24:45选择供应商前查报告
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream UpdateFreashPrBillStatus(UpdateFreashPrBillStatusReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // UpdateFreashPrBillStatus changes state in the business layer, reached only
                // through a passed token.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.UpdateFreashPrBillStatus(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月18日18:28:22 生鲜配送盘点查报告
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillCpReportList(GetFreashPrBillCpReportListReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillCpReportList is delegated after validation. Its result is wrapped
                // unchanged.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillCpReportList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月19日14:46:40 选择供应商前获取调拨对应的采购订单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBillShare(GetBillShareReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // CommonBLL.Instance.GetBillShare runs once the token passed.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetBillShare(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月19日14:46:40 生鲜配送通知中盘点单选择供应商和查看报告
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillCpReportBill(GetFreashPrBillCpReportBillReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillCpReportBill is reached after validation, with the session fields
                // already set.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillCpReportBill(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年1月21日11:16:44 调拨明细检查子单号
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream CheckItemSubno(CheckItemSubnoReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // CheckItemSubno returns the business layer's verdict as its ReturnModel. This
                // layer adds no check of its own beyond the token.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.CheckItemSubno(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年3月11日11:16:44 获取付款单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPaymentListsPay(GetPaymentListsPayReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetPaymentListsPay is delegated after validation. The result becomes the Stream
                // through ResultWithLog.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetPaymentListsPay(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// 2019年3月11日16:02:48 提交付款单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream PayOrder1(MaPrVipCostAndPayReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // PayOrder1 shares MaPrVipCostAndPayReq with PayOrder2 and the Refund pair. The
                // operation called picks CommonBLL.Instance.PayOrder1.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.PayOrder1(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年3月11日16:02:48 提交付款单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream PayOrder2(MaPrVipCostAndPayReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // PayOrder2 uses the same request and token gate as PayOrder1 but calls the
                // business method PayOrder2.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.PayOrder2(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2018年01月07日17:57:57 全点循环盘点3.0.0和  2019年4月4日10:07:57 商品盘点
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertStocktaking3(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertStocktakingReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            // No token gate here. The fully qualified MaPrInsertStocktakingReq in the signature
            // fixes the type to the ReqDTO namespace among those imported, and the request goes
            // directly to CommonBLL.Instance.InsertStocktaking.
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertStocktaking(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 2018年01月17日11:38:47调用:POS录入盘点 3.0.0
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertFastStocktaking3(MaPrInsertFastStocktakingReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            // Also without a token check. The business method called is InsertFastStocktaking,
            // while the log label is "InsertFastStocktaking3".
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertFastStocktaking(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 2018年01月29日14:55:39 获取生失配送通知未生成采购单的类别
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillPurchaseBillCls(GetFreashPrBillPurchaseBillReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            // From here on the customer id is assigned before the branch number. Each value is
            // written to its own field, and both are set before the timestamp and validation.
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            DateTime dtStart = System.DateTime.Now;

            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Takes the same GetFreashPrBillPurchaseBillReq as GetFreashPrBillPurchaseBill but
                // calls GetFreashPrBillPurchaseBillCls. The trailing blank line before the brace
                // changes nothing.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillPurchaseBillCls(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// 2019年2月19日10:33:43 获取崔品模板  
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetTemplateList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BusinessTemplateReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            // GetTemplateList, GetBranchTemplateList and GetItemTemplateList all take
            // BusinessTemplateReq; the operation called decides which business query runs.
            req.MELROVANBranchNo = GetBranchNoForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // Delegates to CommonBLL.Instance.GetTemplateList after validation, with no
                // QueryCount substitution, unlike GetItemTemplateList.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetTemplateList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月19日10:33:43 获取崔品模板门店适用
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBranchTemplateList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BusinessTemplateReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetBranchTemplateList runs once the token passed. Its result is wrapped
                // unchanged.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetBranchTemplateList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月19日10:33:42  获取崔品模板商品明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemTemplateList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BusinessTemplateReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            // Of the three BusinessTemplateReq operations, only this one fills a zero QueryCount
            // from MiddlewareApiQueryCount. It does so before the timestamp and before validation.
            if (req.QueryCount == 0)
            {
                req.QueryCount = MiddlewareApiQueryCount;
            }

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetItemTemplateList receives a non-zero QueryCount whenever the caller sent 0,
                // because of the substitution above.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetItemTemplateList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月19日11:41:02 批量更改崔品模板适用对象
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertBranchArea(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BranchInfoAreaReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // InsertBranchArea, GetBranchAreaList and GetBranchAreaDetail share
                // BranchInfoAreaReq. This one writes through the business layer after validation.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertBranchArea(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月19日13:55:46 获取门店区域列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBranchAreaList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BranchInfoAreaReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetBranchAreaList is delegated after the token check. The request is otherwise
                // unchanged.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetBranchAreaList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月19日14:33:06 获取门店区域详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBranchAreaDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BranchInfoAreaReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetBranchAreaDetail runs once the token passed. Its ReturnModel is wrapped by
                // ResultWithLog.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetBranchAreaDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月19日16:14:15 生鲜配送波段接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillWavelist(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // The seven operations taking FreashPrBillWaveReq are told apart only by which
                // CommonBLL method they call. This one calls GetFreashPrBillWavelist.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillWavelist(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月19日16:32:57 获取生鲜配送波段详情接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillWaveDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillWaveDetail uses the same wave request and token gate.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillWaveDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月20日09:42:19 生鲜配送初始化波段接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertFreashPrBillWave(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // InsertFreashPrBillWave is the write among the wave operations. It runs only
                // after a successful token check.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertFreashPrBillWave(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月20日11:16:27	判断是否有新增的模板
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetfreashPrBillCheckNewRequestBill(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetfreashPrBillCheckNewRequestBill keeps its lower-case f in both the operation
                // and the business method names, so the log label matches that spelling.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetfreashPrBillCheckNewRequestBill(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月20日11:29:32 新增模板列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetfreashPrBillAddNewRequestBill(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetfreashPrBillAddNewRequestBill is delegated after validation with the same
                // wave request type.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetfreashPrBillAddNewRequestBill(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月20日15:51:43 获取对应波段中发布计划的模板
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillWaveListChoose(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillWaveListChoose runs once the token passed. Its result is wrapped
                // unchanged.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillWaveListChoose(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年3月6日16:59:19 判断商品是否可以添加到该波段中
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillItemCheck(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillItemCheck returns the business layer's answer as its ReturnModel.
                // No extra check is done here.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillItemCheck(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月26日10:35:54 生鲜配送波段计划修改接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetFreashPrBillWaveStatus(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANCustId = GetCustIdForDuplex();
            req.MELROVANBranchNo = GetBranchNoForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetFreashPrBillWaveStatus is reached after validation and calls the same-named
                // business method.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetFreashPrBillWaveStatus(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        #region 预消费整单接口
        /// <summary>
        /// 预消费
        /// </summary>
        public Stream CyraViaPreConsumeCoupon(PreConsumeCouponReqeust req)
        {
            // The three CyraVia operations neither call GetBranchNoForDuplex or GetCustIdForDuplex
            // nor check a token. Whatever branch or customer values the request carries reach the
            // business layer as sent.
            DateTime dtStart = System.DateTime.Now;

            // PreConsumeCouponReqeust goes straight to CommonBLL.Instance.CyraViaPreConsumeCoupon.
            // ResultWithLog still receives the start time and the name "CyraViaPreConsumeCoupon".
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.CyraViaPreConsumeCoupon(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// 取消整单预消费
        /// </summary>
        public Stream CyraViaCancelPreConsumeCoupon(CancelPreConsumeCouponReqeust req)
        {
            DateTime dtStart = System.DateTime.Now;

            // The cancel path mirrors the pre-consume path: no session fill and no token check,
            // just the business call and ResultWithLog.
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.CyraViaCancelPreConsumeCoupon(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        #endregion

        #region 收银员登入/登出

        /// <summary>
        /// 收银员登入/登出
        /// </summary>
        public Stream CyraViaCashierLogin(CashierRegisterZT req)
        {
            DateTime dtStart = System.DateTime.Now;

            // The login and logout request CashierRegisterZT is passed unchanged to
            // CyraViaCashierLogin. The response is built by ResultWithLog like every other
            // operation.
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.CyraViaCashierLogin(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        #endregion

        /// <summary>
        /// 2019年3月25日14:11:25获取复盘盘点单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPreCheckLists(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetPreCheckLists, GetPreCheckDetail and GetPreCheckShelfList share
                // PreStockCheckReq. This one lists stocktake sheets after the token passed.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetPreCheckLists(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年3月25日14:11:25获取复盘盘点单明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPreCheckDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetPreCheckDetail is delegated after validation, with the session fields set.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetPreCheckDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年2月15日13:17:54赋值预盘盘点单明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream SavePreCheckDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.SavePreStockCheckReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();
            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // SavePreCheckDetail takes its own SavePreStockCheckReq and writes through the
                // business layer only for a valid token.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.SavePreCheckDetail(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Follows the common sequence: duplex fill, start time, ValidateAccessToken, then
        /// CommonBLL.Instance.GetPreCheckShelfList with the PreStockCheckReq shared by
        /// GetPreCheckLists and GetPreCheckDetail. The result, or the validation failure, goes out
        /// through ResultWithLog under "GetPreCheckShelfList".
        /// </summary>
        public Stream GetPreCheckShelfList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetPreCheckShelfList(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// First of three operations taking PreStockCheckWhenStockTakingReq. Each fills the session
        /// fields, checks the token and passes the request to the same-named CommonBLL method. A
        /// failed token returns the validation model without calling
        /// GetPreCheckListsWhenStockTaking.
        /// </summary>
        public Stream GetPreCheckListsWhenStockTaking(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckWhenStockTakingReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetPreCheckListsWhenStockTaking(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Same sequence as GetPreCheckListsWhenStockTaking with the same request type. The
        /// business method reached after a passed token is GetPreCheckDetailWhenStockTaking, and
        /// the log label is the operation's own name.
        /// </summary>
        public Stream GetPreCheckDetailWhenStockTaking(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckWhenStockTakingReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetPreCheckDetailWhenStockTaking(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The write among the three PreStockCheckWhenStockTakingReq operations.
        /// CommonBLL.Instance.UpdatePreCheckShelf runs only after ValidateAccessToken succeeds, and
        /// the request it receives carries the session's branch number and customer id.
        /// </summary>
        public Stream UpdatePreCheckShelf(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckWhenStockTakingReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.UpdatePreCheckShelf(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年3月26日20:16:22 获取报表分组设置
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetReportGroupSet(MaPrReportGroupSetReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetReportGroupSet is delegated after validation. Its result is wrapped
                // unchanged.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetReportGroupSet(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年3月26日20:59:05 获取报表分组条件
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetReportGroupCondition(MaPrReportGroupConditionReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetReportGroupCondition runs once the token passed, with the session fields in
                // the request.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetReportGroupCondition(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年3月27日09:42:15 获取报表分组数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetReportGroupDataCommon(MaPrReportGroupDataCommonProcedureReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetReportGroupDataCommon receives MaPrReportGroupDataCommonProcedureReq after
                // validation. The business layer interprets its contents.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetReportGroupDataCommon(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// 2019年7月17日15:24:15
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertDepositMoneyInVipCard(MaPrInsertVipDepositMoneyReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // InsertDepositMoneyInVipCard writes through the business layer only on a valid
                // token. A failed check returns the validation model and makes no deposit call.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertDepositMoneyInVipCard(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年5月14日15:19:37 供应商合并
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertAgrpGather(InsertAgrpGatherReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // InsertAgrpGather is a gated write, delegated unchanged after the token check.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertAgrpGather(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年5月22日09:37:06 叫起
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCookPrint(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.CookPrintReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            // The third operation to fill a zero QueryCount from MiddlewareApiQueryCount. It does
            // so before validation, so the substituted value is in the request either way.
            if (req.QueryCount == 0)
            {
                req.QueryCount = MiddlewareApiQueryCount;
            }

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetCookPrint sees the substituted QueryCount whenever the caller sent 0.
                // Non-zero values pass through as sent.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetCookPrint(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年5月27日10:47:58 获取生鲜配送通知门店选择的供应商：支持整条载入 
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream FreashPrBill_Insert_itemsup(freashPrBill_insert_itemsupReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // FreashPrBill_Insert_itemsup keeps its underscores in the operation name, the
                // request type and the business method. It runs after validation.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.FreashPrBill_Insert_itemsup(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// 2019年5月29日09:56:25 获取生鲜配送通知门店选择的供应商：支持整条载入 
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream FreashPrBill_Insert_itemstock(freashPrBill_insert_itemstockReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // FreashPrBill_Insert_itemstock follows the same gate and delegates to the
                // same-named business method.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.FreashPrBill_Insert_itemstock(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Fills the session fields, records the start time and checks the token like the
        /// operations above. On success it passes InsertOperRolesReq to
        /// CommonBLL.Instance.InsertOperRoles; on failure it returns the validation model, and no
        /// role insert is attempted.
        /// </summary>
        public Stream InsertOperRoles(InsertOperRolesReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertOperRoles(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年5月28日11:46:48 会员卡套餐查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetVipCzSuit(VipCzSuitReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            //检验请求是否合法
            ReturnModel<object> validateResult = ValidateAccessToken(req.AccessToken);
            if (!validateResult.Success)
            {
                return ResultWithLog(req, validateResult, dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            else
            {
                // GetVipCzSuit runs once the token passed. Its ReturnModel is wrapped unchanged.
                return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.GetVipCzSuit(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 2019年7月25日16:43:16 提交采购单ＧＲ
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertPurchaseACBill(InsertPurchaseACBillReq req)
        {
            //双工通信服务时调用补充物理专柜和Custid
            req.MELROVANBranchNo = GetBranchNoForDuplex();
            req.MELROVANCustId = GetCustIdForDuplex();

            DateTime dtStart = System.DateTime.Now;
            // InsertPurchaseACBill has no ValidateAccessToken step. After the duplex fill the
            // request goes directly to the business layer, whose ReturnModel alone decides the
            // response.
            return ResultWithLog(req, JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.InsertPurchaseACBill(req), dtStart, System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
    }
}
