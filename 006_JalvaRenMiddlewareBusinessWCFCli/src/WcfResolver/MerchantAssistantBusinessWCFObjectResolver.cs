/*
 * Takes a JSON request whose method field names an operation, parses its parm payload into the
 * request type that operation expects, calls the matching CommonBLL.Instance method and returns
 * the result serialized back to JSON. ExecuteCommand is the single entry point. It first calls
 * SetProperty, which loads two static settings from a config file on first use. Those settings
 * decide the default page size for some list queries and whether replies marked as compressible go
 * out as compressed Base64 text. A failure during parsing, dispatch or serialization is caught and
 * answered with a JSON failure reply rather than an exception.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Business.MerchantAssistant;
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;

namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver
{
    /// <summary>
    /// 客户端服务请求
    /// </summary>
    public class MerchantAssistantBusinessWCFObjectResolver : AbsBusinessObjectResolver
    {
        /// <summary>
        /// Static, so one value is shared by every resolver instance in the AppDomain. -1 means the
        /// config has not been loaded yet, and that is the value SetProperty checks for. After
        /// loading it holds the configured integer. Only a value of exactly 1 turns on reply
        /// compression in ExecuteCommand. 0, which the catch in SetProperty forces on a failed
        /// read, leaves compression off. _CloudApiQueryCount next to it starts at 5000, may be
        /// replaced from the same file, and fills QueryCount on list requests that send zero.
        /// </summary>
        static int _CompressDwtSlowDuplx = -1;

        /// <summary>
        ///分页数据条数
        /// </summary>
        static int _CloudApiQueryCount = 5000;

        /// <summary>
        /// Loads the two static settings lazily. It is called at the top of every ExecuteCommand
        /// but does nothing unless the flag still holds -1. There are three outcomes. If the file
        /// exists and reads cleanly, the flag takes the file's value. If the file is absent,
        /// nothing changes and the next request looks again. If opening or deserializing throws,
        /// the flag is forced to 0 and the error is logged, so a broken file is not retried and
        /// compression stays off.
        /// </summary>
        private void SetProperty()
        {
            // The -1 sentinel limits disk access to the requests made before the first read
            // succeeds or fails; after that this is a single integer comparison per call. For
            // example, if the first request finds CompressDwtSlowDuplx set to "1", the flag
            // becomes 1 and later calls skip the block. A file whose value is itself -1 keeps this
            // check true, so that file is read again on every request.
            if (_CompressDwtSlowDuplx == -1)
            {

                // Covers the open, the XML deserialization and both conversions. Any exception
                // there lands in this method's own catch. ExecuteCommand calls this method before
                // its own try, so nothing escapes to the caller from here.
                try
                {
                    // Combining with the AppDomain base directory ties the config location to the
                    // application folder, not to the process working directory. The relative part
                    // uses a backslash separator, as written.
                    var rolePropertyFileName = 
                        Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Config\\Rolled.xml");
                    // When the file is missing, neither setting is assigned. The flag stays -1 and
                    // the page size keeps its current value (5000 on a fresh start), so the lookup
                    // repeats on the next request.
                    if (File.Exists(rolePropertyFileName))
                    {
                        // FileShare.ReadWrite lets the open succeed while another process has the
                        // file open for reading or writing, and FileAccess.Read means this code
                        // never changes the file. The using block closes the stream before this
                        // method returns.
                        using (FileStream fs = File.Open(rolePropertyFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            //反序列化成对象
                            CheckRolled ckrole = fs.XmlDeserializer<CheckRolled>();
                            // The CheckRolled property text goes through StrToInt with 0 as the
                            // default argument. Only a result of exactly 1 enables compression
                            // later. A result of 0, 2 or any other number leaves every reply
                            // uncompressed.
                            _CompressDwtSlowDuplx = ckrole.CompressDwtSlowDuplx.StrToInt(0);
                            // Uses 5000 as the default argument, the same as the field's starting
                            // value. The result replaces QueryCount on the list requests that send
                            // zero. For example, a file value of 2000 makes a GetItemList request
                            // with QueryCount 0 reach CommonBLL with QueryCount 2000.
                            _CloudApiQueryCount = ckrole.CloudApiQueryCount.StrToInt(5000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Setting 0 instead of leaving -1 means the sentinel check fails on later
                    // calls. Without it, a corrupt file would be reopened and would throw on every
                    // request. _CloudApiQueryCount is not touched here, so it keeps whatever value
                    // it had, normally 5000.
                    _CompressDwtSlowDuplx = 0;
                    // Logged at Error level under the name WCFResolver.SetProperty. The caller
                    // never receives this failure; the only visible effect is that replies stay
                    // uncompressed.
                    LogWriter.Current.WriteEx(AllowLogType.Error, "WCFResolver.SetProperty", ex);
                }
            }


        }

        /// <summary>
        /// 调用数据访问接口实体
        /// </summary>
        /// <param name="commandName">调用访问过程名称</param>
        /// <param name="parameter">过程参数</param>
        /// <returns></returns>
        public override string ExecuteCommand(string commandName, string parameter, int custid = 0, string branchNo = "")
        {

            // Must run before the switch, because several cases read _CloudApiQueryCount and the
            // code after the switch reads _CompressDwtSlowDuplx. It sits outside the try below, so
            // it depends on its own catch for file errors.
            SetProperty();




            //发送返回报文
            string sendMsg = string.Empty;
            // Starts false. Only the cases that set it to true make their reply eligible for
            // compression, and compression also needs the config flag to be 1. Every other reply
            // goes back as plain JSON, including the one for a method with no matching case.
            bool isAllowZip = false;
            // Everything from the outer parse to the blank-reply fallback is inside this try. A
            // malformed request, a handler exception or a serialization error therefore becomes
            // the JSON failure reply built in the catch, never an exception thrown to the caller.
            try
            {
                //根据请求参数进行处理并返回结果
                var parms = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.PDA.RequestDTO.RequestModel<object>>(parameter);
                // Taken after the outer parse. The logged duration therefore covers the inner
                // parse, the business call and serialization, but not the first JSON parse. The
                // value is local clock time from DateTime.Now.
                var startTime = DateTime.Now;
                        // Reading parms.method here is the first use of the parsed object. If the
                        // parameter text is the JSON literal null, Json.NET returns null, this
                        // line throws NullReferenceException, and the catch produces the failure
                        // reply. GetSqlServerTime is kept out of both this begin line and the
                        // timing line after the switch.
                        if (parms.method != "GetSqlServerTime")
                        {
                            // Written to the Pda log with an empty body. Because it is written
                            // before dispatch, a request whose business call hangs or throws still
                            // leaves a line with its method name, which can be matched with the
                            // Wcf_Duplex line written after the switch.
                            LogWriter.Current.WriteText(AllowLogType.Pda, parms.method + " Wcf_DuplexBegin", "");
                        }





                // C# compares strings in a switch ordinally and case-sensitively, so "getitemlist"
                // matches nothing. There is no default branch: an unknown name leaves sendMsg
                // empty, and the blank check after the switch handles it. Case labels must be
                // unique across the whole switch or the code does not compile, even when the
                // duplicate sits in another region. Regions only group cases for the editor and
                // have no effect at run time.
                switch (parms.method)
                {
                   


                    #region 采购单

                    #region 供应商目录

                    // Most cases follow this shape. parms.parm is turned back into JSON text with
                    // ToString and parsed a second time into the request type this operation
                    // needs. The business result is then serialized with default Json.NET
                    // settings. If the client leaves parm out, ToString on null throws and the
                    // catch sends the failure reply. Properties in the JSON that the request type
                    // lacks are ignored, and properties the JSON omits keep their default values.
                    case "GetSupplierList"://GetSupplierList
                        // The flag only matters after the switch. If the business call throws,
                        // control jumps to the catch, whose reply is never compressed, so supplier
                        // lists are compressed only when the call succeeds and the config flag is
                        // 1.
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSupplierList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSupplierListReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 采购单

                    // None of the purchase order cases here sets isAllowZip, so their replies are
                    // plain JSON whatever the config flag holds. Each case differs from its
                    // neighbours only in the request type and the CommonBLL method it names.
                    case "GetPurchaseOrderList"://GetPurchaseOrderList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetPurchaseOrderList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPurchaseOrderListReq>(parms.parm.ToString())));
                        break;
                    // Approval and insert requests go straight through. This resolver does no
                    // validation, locking or transaction handling of its own before calling the
                    // business method.
                    case "ApprovePurchaseOrder"://ApprovePurchaseOrder
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApprovePurchaseOrder(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApprovePurchaseOrderReq>(parms.parm.ToString())));
                        break;
                    // The request type and the business method are named separately in each case.
                    // Renaming either one means editing this line, because nothing maps method
                    // strings to handlers automatically.
                    case "InsertPurchaseOrder"://InsertPurchaseOrder
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertPurchaseOrder(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertPurchaseOrderReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 收货单

                    // The delivery receiving cases are one-line pass-throughs. A payload that does
                    // not fit MaPrGetDeliveryReceivingListReq throws during the inner parse, and
                    // the client gets the failure reply with the Json.NET message text.
                    case "GetDeliveryReceivingList"://GetDeliveryReceivingList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryReceivingList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryReceivingListReq>(parms.parm.ToString())));
                        break;
                    case "GetDeliveryReceivingOrilist"://GetDeliveryReceivingOrilist
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryReceivingOrilist(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryReceivingOrilistReq>(parms.parm.ToString())));
                        break;
                    case "GetDeliveryReceivingInfo"://GetDeliveryReceivingInfo
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryReceivingInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryReceivingInfoReq>(parms.parm.ToString())));
                        break;
                    // Approval of a receiving record is a single business call. If the client
                    // sends the same approval twice, both requests reach CommonBLL unchanged,
                    // because no state is kept here between requests.
                    case "ApproveDeliveryReceiving"://审核收货单
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveDeliveryReceiving(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveDeliveryReceivingReq>(parms.parm.ToString())));
                        break;
                    case "InsertDeliveryReceiving"://InsertDeliveryReceiving
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertDeliveryReceiving(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertDeliveryReceivingReq>(parms.parm.ToString())));
                        break;
                    // Takes MaPrVipCostAndPayReq, the same request type used by Refund1, Refund2,
                    // PayOrder1 and PayOrder2 further down. Identical payloads therefore lead to
                    // different business calls depending only on the method string, which must be
                    // sent with exactly this spelling.
                    case "InserOrderAndCost"://InserOrderAndCost
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InserOrderAndCost(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrVipCostAndPayReq>(parms.parm.ToString())));
                        break;
                    // The request type OrderShareReq breaks from the MaPr naming around it, but
                    // the dispatch works the same way: a second parse, one business call, default
                    // serialization.
                    case "GetOrderDetail"://GetOrderDetail
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetOrderDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.OrderShareReq>(parms.parm.ToString())));
                        break;
                    #endregion

                    #region 退供应商单
                    // The return-to-supplier cases are straight pass-throughs, and none of them
                    // sets isAllowZip, so their list replies are never compressed, however large
                    // they are.
                    case "GetDeliveryReturnInfo"://GetDeliveryReturnInfo
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryReturnInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryReturnInfoReq>(parms.parm.ToString())));
                        break;
                    case "GetDeliveryReturnList"://GetDeliveryReturnList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryReturnList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryReturnListReq>(parms.parm.ToString())));
                        break;
                    case "GetDeliveryReturnOrilist"://GetDeliveryReturnOrilist
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryReturnOrilist(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryReturnOrilistReq>(parms.parm.ToString())));
                        break;
                    case "GetDeliveryReturnReceivingInfo"://GetDeliveryReturnReceivingInfo
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryReturnReceivingInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryReturnReceivingInfoReq>(parms.parm.ToString())));
                        break;
                    case "GetDeliveryReturnReceivingList"://GetDeliveryReturnReceivingList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryReturnReceivingList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryReturnReceivingListReq>(parms.parm.ToString())));
                        break;
                    case "InsertDeliveryReturnReceiving"://InsertDeliveryReturnReceiving
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertDeliveryReturnReceiving(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertDeliveryReturnReceivingReq>(parms.parm.ToString())));
                        break;
                    // ApproveDeliveryReturn and ApproveDeliveryReturnReceiving are separate
                    // strings with separate request types. A client that sends one payload under
                    // the other name fails in the inner parse only if the JSON cannot be mapped at
                    // all; otherwise unmatched properties are silently ignored.
                    case "ApproveDeliveryReturn"://ApproveDeliveryReturn
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveDeliveryReturn(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveDeliveryReturnReq>(parms.parm.ToString())));
                        break;
                    case "ApproveDeliveryReturnReceiving"://ApproveDeliveryReturnReceiving
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveDeliveryReturnReceiving(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveDeliveryReturnReceivingReq>(parms.parm.ToString())));
                        break;
                    #endregion


                    #endregion

                    #region 基本资料

                    // One of the cases that both allows compression and fills in a default page
                    // size. The request is parsed into a local variable first, rather than inline,
                    // so QueryCount can be adjusted before the call.
                    case "GetItemList"://APP商品主档查询
                        isAllowZip = true;
                        var itemListreq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemListReq>(parms.parm.ToString());
                        // Zero means the configured size should be used. With no config file, a
                        // request with QueryCount 0 reaches MaPrGetItemList with 5000, while a
                        // request with 300 passes through unchanged. Negative values are not
                        // treated as zero and pass through as sent. A numeric field left out of
                        // the JSON also arrives as zero and gets the default.
                        if (itemListreq.QueryCount == 0)
                        {
                            // The request object is changed in place before the call, so the
                            // business method sees the defaulted value. The log line after the
                            // switch records the raw parameter text, which still shows the
                            // client's 0.
                            itemListreq.QueryCount = _CloudApiQueryCount;

                        }
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetItemList(itemListreq));
                        break;

                    // Unlike GetItemList, this case gets neither the page-size default nor
                    // compression, so whatever the client sends reaches MaPrGetSalesList
                    // unchanged.
                    case "GetSalesList"://APP销售单查看
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSalesList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesListReq>(parms.parm.ToString())));
                        break;
                    // Creating a sale goes through in a single call. If the client retries after a
                    // timeout, the same payload reaches CommonBLL again; nothing in this resolver
                    // detects repeats.
                    case "InsertTicket"://APP销售开单
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertTicket(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertTicketReq>(parms.parm.ToString())));
                        break;
                    // Compressible. The later GetBranchList2 case takes a different request type
                    // and does not set isAllowZip, so the two branch queries can return in
                    // different encodings under the same config.
                    case "GetBranchList"://门店资料查询
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetBranchList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetBranchListReq>(parms.parm.ToString())));
                        break;
                    // Compressible. GetCustomerListQuery further down calls a different business
                    // method and is not marked for compression.
                    case "GetCustomerList"://APP客户查询
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetCustomerList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCustomerListReq>(parms.parm.ToString())));
                        break;
                    // Follows the same pattern as GetItemList: it allows compression and swaps a
                    // zero QueryCount for _CloudApiQueryCount before calling MaPrGetCustpriceList.
                    case "GetCustpriceList"://APP客户售价定价单查询
                        isAllowZip = true;
                        var custpriceListreq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCustpriceListReq>(parms.parm.ToString());
                        // Only an exact zero is replaced. For example, with a config value of
                        // 8000, a zero becomes 8000 and 50 stays 50.
                        if (custpriceListreq.QueryCount == 0)
                        {
                            custpriceListreq.QueryCount = _CloudApiQueryCount;

                        }
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetCustpriceList(custpriceListreq));
                        break;
                    // A plain pass-through for extended item information. The reply is never
                    // compressed.
                    case "GetItemInfoExt"://XW移动APP商品档扩充信息查询
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetItemInfoExt(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemInfoExtReq>(parms.parm.ToString())));
                        break;
                    case "UpdateCustomerInfo"://UpdateCustomerInfo
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrUpdateCustomerInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrUpdateCustomerInfoReq>(parms.parm.ToString())));
                        break;
                    // Compressible but with no page-size default, so any paging in the request is
                    // left as the client sent it.
                    case "GetSpecPrice"://GetSpecPrice
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSpecPrice(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSpecPriceReq>(parms.parm.ToString())));
                        break;
                    case "GetCustomerPifaPriceClassList"://GetCustomerPifaPriceClassList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetCustomerPifaPriceClassList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCustomerPifaPriceClassListReq>(parms.parm.ToString())));
                        break;
                    // Compressible. System settings lists go through MaPrGetSystemList with the
                    // request parsed inline.
                    case "GetSystemList"://GetSystemList
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSystemList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSystemListReq>(parms.parm.ToString())));
                        break;
                    // The request type ends in WXReq, unlike the plain MaPrGetBranchListReq used
                    // by GetBranchList. The method string decides which shape the payload must
                    // have.
                    case "GetBranchListQuery"://GetBranchListQuery
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetBranchListQuery(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetBranchListQueryWXReq>(parms.parm.ToString())));
                        break;


                    #endregion

                    #region 采购收货(2018-08-07暂停，部分迁移到供应商)

                    // Compressible. GetDownStampNew further down is a separate case with its own
                    // request type and business method, and it is also marked compressible.
                    case "GetDownStamp"://GetDownStamp
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDownStamp(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDownStampReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 盘点

                    // The string InsertStocktaking reaches MaPrInsertStocktaking.
                    // InsertStocktaking3 later parses the same request type but calls
                    // CommonBLL.Instance.InsertStocktaking instead, so the two strings lead to
                    // different methods.
                    case "InsertStocktaking"://InsertStocktaking
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertStocktaking(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertStocktakingReq>(parms.parm.ToString())));
                        break;
                    case "GetStocktakingInfo"://GetStocktakingInfo
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetStocktakingInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetStocktakingInfoReq>(parms.parm.ToString())));
                        break;
                    case "GetStocktakingList"://GetStocktakingList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetStocktakingList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetStocktakingListReq>(parms.parm.ToString())));
                        break;
                    case "GetFaststocktakingInfo"://GetFaststocktakingInfo
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetFaststocktakingInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetFaststocktakingInfoReq>(parms.parm.ToString())));
                        break;
                    case "GetFaststocktakingList"://GetFaststocktakingList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetFaststocktakingList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetFaststocktakingListReq>(parms.parm.ToString())));
                        break;
                    // InsertFastStocktaking behaves the same way: the InsertFastStocktaking3 case
                    // below uses the same request type with a different business method.
                    case "InsertFastStocktaking"://InsertFastStocktaking
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertFastStocktaking(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertFastStocktakingReq>(parms.parm.ToString())));
                        break;
                    case "ApproveFastStocktaking"://ApproveFastStocktaking
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveFastStocktaking(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveFastStocktakingReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 调价

                    // The price adjustment cases are plain pass-throughs. None sets isAllowZip or
                    // changes the request before the call.
                    case "GetPriceadjustmentBranchList"://GetPriceadjustmentBranchList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetPriceadjustmentBranchList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPriceadjustmentBranchListReq>(parms.parm.ToString())));
                        break;
                    case "GetPriceadjustmentInfo"://GetPriceadjustmentInfo
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetPriceadjustmentInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPriceadjustmentInfoReq>(parms.parm.ToString())));
                        break;
                    case "GetPriceadjustmentList"://GetPriceadjustmentList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetPriceadjustmentList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPriceadjustmentListReq>(parms.parm.ToString())));
                        break;
                    case "InsertPriceadjustment"://InsertPriceadjustment
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertPriceadjustment(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertPriceadjustmentReq>(parms.parm.ToString())));
                        break;
                    // An approval is one business call per request. Whether it can be repeated
                    // safely is decided outside this resolver, which keeps no record of earlier
                    // requests.
                    case "ApprovePriceadjustment"://ApprovePriceadjustment
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApprovePriceadjustment(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApprovePriceadjustmentReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 调出调入

                    // The transfer-in cases parse and forward the request without any checks here.
                    // Transfer-out cases sit in a separate region further down and use their own
                    // request types.
                    case "InsertTransferIn"://InsertTransferIn
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertTransferIn(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertTransferInReq>(parms.parm.ToString())));
                        break;
                    case "GetTransferinList"://GetTransferinList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetTransferinList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetTransferinListReq>(parms.parm.ToString())));
                        break;
                    case "GetTransferinInfo"://GetTransferinInfo
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetTransferinInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetTransferinInfoReq>(parms.parm.ToString())));
                        break;
                    case "ApproveTransferin"://ApproveTransferin
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveTransferin(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveTransferinReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 单独服务器

                    // This is the only method kept out of both the begin log line and the timing
                    // log line. A time request therefore leaves no Pda log entry; it leaves an
                    // Error entry only if it fails and reaches the catch.
                    case "GetSqlServerTime":
                        /*20190321 获取服务器时间*/
                        var getSqlServerTimeReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.SqlServerTimeReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetSqlServerTime(getSqlServerTimeReq));
                        break;
                    // The request is parsed into a local before the call. The reply is never
                    // compressed.
                    case "GetMachineCode":
                        /*20190330 获取机器码*/
                        var getMachineCodeReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetMachineCodeReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetMachineCode(getMachineCodeReq));
                        break;

                    #endregion

                    #region APP登录(跨库)!!!

                    // Compressible. A cashier lookup is parsed into its own local, and the
                    // serialized result may go out as Base64 when the config flag is 1.
                    case "GetCashier":
                        /*20190321 查找收银员*/
                        isAllowZip = true;
                        var getCashierReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCashierReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetCashier(getCashierReq));
                        break;
                    // RegeditCash is not marked compressible. Its reply is always plain JSON.
                    case "RegeditCash":
                        /*20190322 交接零用金*/
                        var regeditCashReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrRegeditCashReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrRegeditCash(regeditCashReq));
                        break;
                    // Compressible. Operator lists go through MaPrGetOperatorList.
                    case "GetOperatorList":
                        /*20190322 查找操作员列表*/
                        isAllowZip = true;
                        var getOperatorListReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetOperatorListReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetOperatorList(getOperatorListReq));
                        break;
                    // Compressible. Permission group data for an operator goes through
                    // MaPrGetOperGrant.
                    case "GetOperGrant":
                        /*20190322 查找操作员权限组*/
                        isAllowZip = true;
                        var getOperGrantReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetOperGrantReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetOperGrant(getOperGrantReq));
                        break;
                    #endregion

                    #region 销售订单(全部用云API)

                    // The sales order cases in this region parse into named locals. Those locals
                    // share the switch's single variable scope, so each name has to be unique
                    // across all cases.
                    case "ApproveSalesOrder":
                        /*20190327 审核销售订单*/
                        var approveSalesOrderReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveSalesOrderReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveSalesOrder(approveSalesOrderReq));
                        break;
                    case "GetSalesOrderInfo":
                        /*20190327 销售订单详情*/
                        var getSalesOrderInfoReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesOrderInfoReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSalesOrderInfo(getSalesOrderInfoReq));
                        break;
                    case "GetSalesOrderList":
                        /*20190327 销售订单查询*/
                        var getSalesOrderListReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesOrderListReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSalesOrderList(getSalesOrderListReq));
                        break;
                    // Parses inline instead of into a local. Both styles behave the same; the
                    // local form only adds a variable name that must not clash with others in the
                    // switch.
                    case "DiscardSalesOrder":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrDiscardSalesOrder(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrDiscardSalesOrderReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 销售开单

                    // The sales ticket cases are straight pass-throughs. Approval, return creation
                    // and the detail lookups each map to their own MaPr method.
                    case "GetSalesInfo":
                        /*20190327 销售单详情*/
                        var getSalesInfoReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesInfoReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSalesInfo(getSalesInfoReq));
                        break;
                    case "ApproveSales":
                        /*20190327 审核销售定单*/
                        var approveSalesReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveSalesReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveSales(approveSalesReq));
                        break;
                    // Approving a sales return and creating one (InsertTicketReturn) are separate
                    // strings with separate request types.
                    case "ApproveSalesReturn":
                        /*20190327 审核销售退货单*/
                        var approveSalesReturnReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveSalesReturnReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveSalesReturn(approveSalesReturnReq));
                        break;
                    case "InsertTicketReturn":
                        /*20190327 销售退货*/
                        var insertTicketReturnReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertTicketReturnReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertTicketReturn(insertTicketReturnReq));
                        break;
                    case "GetSalesReturnInfo":
                        /*20190327 销售退货单详情*/
                        var getSalesReturnInfoReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesReturnInfoReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSalesReturnInfo(getSalesReturnInfoReq));
                        break;
                    case "GetSalesReturnList":
                        /*20190327 销售退货单查询*/
                        var getSalesReturnListReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesReturnListReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSalesReturnList(getSalesReturnListReq));
                        break;

                    #endregion

                    #region 验收

                    // The receiving note cases parse into locals named after the method, a
                    // convention that keeps them from clashing in the shared switch scope.
                    case "GetReceivingNoteList":
                        /*20190327 验收-查看验收单*/
                        var getReceivingNoteListReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetReceivingNoteListReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetReceivingNoteList(getReceivingNoteListReq));
                        break;
                    case "GetRequestList":
                        /*20190327 验收-查看验收定货单*/
                        var getRequestListReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetRequestListReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetRequestList(getRequestListReq));
                        break;
                    case "InsertReceivingNote":
                        /*20190327 验收-验收开单*/
                        var insertReceivingNoteReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertReceivingNoteReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertReceivingNote(insertReceivingNoteReq));
                        break;
                    // Creating an order notice goes through in one call, with no pre-checks here.
                    case "InsertRequest":
                        /*20190327 验收-定货通知开单*/
                        var insertRequestReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertRequestReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertRequest(insertRequestReq));
                        break;
                    case "GetReceivingNoteInfo":
                        /*20190328 验收单详情*/
                        var getReceivingNoteInfoReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetReceivingNoteInfoReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetReceivingNoteInfo(getReceivingNoteInfoReq));
                        break;
                    case "DsSheetList":
                        /*20190328 验收-历史单据查看*/
                        var dsSheetListReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrDsSheetListReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrDsSheetList(dsSheetListReq));
                        break;

                    #endregion             

                    #region 收货单

                    // This second receiving region mixes same-store requisition, rejection and
                    // return-to-supplier operations. Every case is a direct pass-through that is
                    // never compressed.
                    case "GetPurchaseOrderOrilist":
                        /*20190328 同店要货-查看同店要货单*/
                        var getPurchaseOrderOrilistReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPurchaseOrderOrilistReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetPurchaseOrderOrilist(getPurchaseOrderOrilistReq));
                        break;
                    case "GetDeliveryMaster":
                        /*20190328 拒收开单-送货单*/
                        var getDeliveryMasterReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryMasterReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryMaster(getDeliveryMasterReq));
                        break;
                    // ApproveRequest and ApproveDelivery further down are distinct strings that
                    // reach different business methods.
                    case "ApproveRequest":
                        /*20190328 拒收审核-拒收审核*/
                        var approveRequestReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveRequestReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveRequest(approveRequestReq));
                        break;


                    case "GetRequestInfo":
                        /*20190328 验收-查看验收定货单详情*/
                        var getRequestInfoReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetRequestInfoReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetRequestInfo(getRequestInfoReq));
                        break;
                    case "GetPurchaseOrderInfo":
                        /*20190328 同店要货-查看同店要货单详情*/
                        var getPurchaseOrderInfoReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPurchaseOrderInfoReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetPurchaseOrderInfo(getPurchaseOrderInfoReq));
                        break;
                    // InsertTransferOut parses MaPrInsertTransferOutReq. It is not related in code
                    // to the InsertTransferIn case earlier, beyond sharing this dispatch switch.
                    case "InsertTransferOut":
                        /*20190328 同店要货-同店要货开单*/
                        var insertTransferOutReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertTransferOutReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertTransferOut(insertTransferOutReq));
                        break;
                    case "GetRequestOrilist":
                        /*20190328 拒收开单-查看验收定货单*/
                        var getRequestOrilistReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetRequestOrilistReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetRequestOrilist(getRequestOrilistReq));
                        break;
                    case "GetDeliveryList":
                        /*20190328 拒收开单-拒收开单*/
                        var getDeliveryListReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryListReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryList(getDeliveryListReq));
                        break;
                    case "GetDeliveryInfo":
                        /*20190328 拒收开单-拒收单详情*/
                        var getDeliveryInfoReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryInfoReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryInfo(getDeliveryInfoReq));
                        break;
                    case "GetReceivingNoteOriinfo":
                        /*20190328 未销验收-查看验收单*/
                        var getReceivingNoteOriinfoReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetReceivingNoteOriinfoReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetReceivingNoteOriinfo(getReceivingNoteOriinfoReq));
                        break;
                    case "GetReceivingNoteOrilist":
                        /*20190328 拒收开单-查看验收单*/
                        var getReceivingNoteOrilistReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetReceivingNoteOrilistReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetReceivingNoteOrilist(getReceivingNoteOrilistReq));
                        break;

                    // Approval of a receiving note is a single business call. A failure inside it
                    // surfaces to the client only as the catch's failure reply with the exception
                    // message.
                    case "ApproveReceivingNote":
                        /*20190328 验收审核-验收单审核*/
                        var approveReceivingNoteReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveReceivingNoteReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveReceivingNote(approveReceivingNoteReq));
                        break;
                    case "ApproveReceivingReturn":
                        /*20190328 退供单审核-退供单审核*/
                        var approveReceivingReturnReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveReceivingReturnReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveReceivingReturn(approveReceivingReturnReq));
                        break;
                    case "ApproveDelivery":
                        /*20190328 拒收审核-拒收审核*/
                        var approveDeliveryReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveDeliveryReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveDelivery(approveDeliveryReq));
                        break;
                    case "GetDeliveryOrilist":
                        /*20190328 拒收开单-查看收货单*/
                        var getDeliveryOrilistReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryOrilistReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryOrilist(getDeliveryOrilistReq));
                        break;
                    // Creating a return-to-supplier record goes straight to
                    // MaPrInsertReceivingReturn, with the request parsed into a local first.
                    case "InsertReceivingReturn":
                        /*20190328 退供开单-退供开单*/
                        var insertReceivingReturnReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertReceivingReturnReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertReceivingReturn(insertReceivingReturnReq));
                        break;
                    case "GetReceivingReturnInfo":
                        /*20190328 退供单-详情*/
                        var getReceivingReturnInfoReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetReceivingReturnInfoReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetReceivingReturnInfo(getReceivingReturnInfoReq));
                        break;
                    case "GetReceivingReturnList":
                        /*20190328 退货单查看*/
                        var getReceivingReturnListReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetReceivingReturnListReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetReceivingReturnList(getReceivingReturnListReq));
                        break;

                    #endregion

                    #region 调拨

                    // The transfer cases in this region are plain pass-throughs except the three
                    // price lists, which are compressible.
                    case "GetCheckInit"://GetCheckInit
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetCheckInit(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCheckInitReq>(parms.parm.ToString())));
                        break;
                    case "GetTransferoutInfo"://GetTransferoutInfo
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetTransferoutInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetTransferoutInfoReq>(parms.parm.ToString())));
                        break;
                    case "GetTransferoutList"://GetTransferoutList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetTransferoutList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetTransferoutListReq>(parms.parm.ToString())));
                        break;
                    case "GetTransferoutOrilist"://GetTransferoutOrilist
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetTransferoutOrilist(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetTransferoutOrilistReq>(parms.parm.ToString())));
                        break;
                    case "ApproveTransferout"://ApproveTransferout
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrApproveTransferout(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveTransferoutReq>(parms.parm.ToString())));
                        break;
                    // Compressible, with no page-size default.
                    case "GetDeliveryspecPrice"://GetDeliveryspecPrice
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetDeliveryspecPrice(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryspecPriceReq>(parms.parm.ToString())));
                        break;
                    // Compressible, and a zero QueryCount is replaced by _CloudApiQueryCount
                    // before the request reaches MaPrGetItemdeliveryclasspriceList.
                    case "GetItemdeliveryclasspriceList"://GetItemdeliveryclasspriceList
                        isAllowZip = true;
                        var itemdeliveryclasspriceListreq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemdeliveryclasspriceListReq>(parms.parm.ToString());
                        if (itemdeliveryclasspriceListreq.QueryCount == 0)
                        {
                            itemdeliveryclasspriceListreq.QueryCount = _CloudApiQueryCount;

                        }
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetItemdeliveryclasspriceList(itemdeliveryclasspriceListreq));
                        break;

                    // Same treatment as the class-price list above: compressible, with zero
                    // QueryCount swapped for the configured size.
                    case "GetItemdeliverypriceList"://GetItemdeliverypriceList
                        isAllowZip = true;
                        var itemdeliverypriceListreq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemdeliverypriceListReq>(parms.parm.ToString());
                        if (itemdeliverypriceListreq.QueryCount == 0)
                        {
                            itemdeliverypriceListreq.QueryCount = _CloudApiQueryCount;

                        }
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetItemdeliverypriceList(itemdeliverypriceListreq));
                        break;

                    #endregion

                    #region 集成APP

                    // Compressible. Barcode lists are parsed inline with no page-size default.
                    case "GetItemBarcodeList"://GetItemBarcodeList
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetItemBarcodeList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemBarcodeListReq>(parms.parm.ToString())));
                        break;
                    // Compressible. Item price lists for this method are passed through as
                    // received.
                    case "GetItemSmPriceList"://GetItemSmPriceList
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetItemSmPriceList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemSmPriceListReq>(parms.parm.ToString())));
                        break;
                    // Compressible, and defaults a zero QueryCount. For example, with the default
                    // config a request with QueryCount 0 reaches MaPrGetItemSupList with 5000.
                    case "GetItemSupList"://GetItemSupList
                        isAllowZip = true;
                        var itemSupListreq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemSupListReq>(parms.parm.ToString());
                        if (itemSupListreq.QueryCount == 0)
                        {
                            itemSupListreq.QueryCount = _CloudApiQueryCount;

                        }
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetItemSupList(itemSupListreq));
                        break;
                    case "GetSalesDetail"://GetSalesDetail
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSalesDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesDetailReq>(parms.parm.ToString())));
                        break;
                    // Compressible, with the page-size default applied in place before
                    // MaPrGetWarehouseItemPriceList is called.
                    case "GetWarehouseItemPriceList"://GetWarehouseItemPriceList
                        isAllowZip = true;
                        var warehouseItemPriceListreq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetWarehouseItemPriceListReq>(parms.parm.ToString());
                        if (warehouseItemPriceListreq.QueryCount == 0)
                        {
                            warehouseItemPriceListreq.QueryCount = _CloudApiQueryCount;

                        }
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetWarehouseItemPriceList(warehouseItemPriceListreq));
                        break;
                    case "GetPaymentList"://GetPaymentList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetPaymentList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPaymentListReq>(parms.parm.ToString())));
                        break;
                    case "GetRegionList"://GetRegionList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetRegionList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetRegionListReq>(parms.parm.ToString())));
                        break;
                    case "GetItemUnitList"://GetItemUnitList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetItemUnitList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemUnitListReq>(parms.parm.ToString())));
                        break;
                    // InsertTicketOrder and the sales order cases earlier use different request
                    // types and business methods, even though both concern orders.
                    case "InsertTicketOrder"://InsertTicketOrder
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertTicketOrder(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertTicketOrderReq>(parms.parm.ToString())));
                        break;
                    case "GetSalesOrderOriList"://GetSalesOrderOriList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSalesOrderOriList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesOrderOriListReq>(parms.parm.ToString())));
                        break;
                    // The only case in this region without a trailing comment. Like the others, it
                    // parses and forwards without extra steps.
                    case "GetSalesOriList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSalesOriList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSalesOriListReq>(parms.parm.ToString())));
                        break;
                    case "GetSupplierListQuery"://GetSupplierListQuery
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetSupplierListQuery(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetSupplierListQueryReq>(parms.parm.ToString())));
                        break;
                    case "InsertPrintCode"://InsertPrintCode
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertPrintCode(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertPrintCodeReq>(parms.parm.ToString())));
                        break;
                    case "GetPrintCodeList"://GetPrintCodeList
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetPrintCodeList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPrintCodeListReq>(parms.parm.ToString())));
                        break;
                    case "GetPrintCodeInfo"://GetPrintCodeInfo
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetPrintCodeInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPrintCodeInfoReq>(parms.parm.ToString())));
                        break;
                    // GetPosItemDetail and GetPosItemDetailList further down share
                    // MaPrGetPosItemDetailReq but call different business methods.
                    case "GetPosItemDetail"://GetPosItemDetail
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetPosItemDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPosItemDetailReq>(parms.parm.ToString())));
                        break;
                    case "ReportItemspec"://ReportItemspec
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrReportItemspec(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrReportItemspecReq>(parms.parm.ToString())));
                        break;
                    case "GetPosVipDetail"://GetPosVipDetail
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetPosVipDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPosVipDetailReq>(parms.parm.ToString())));
                        break;
                    case "ReportIteminfo"://ReportIteminfo
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrReportIteminfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrReportIteminfoReq>(parms.parm.ToString())));
                        break;
                    case "ReportItemstockBranch"://ReportItemstockBranch
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrReportItemstockBranch(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrReportItemstockBranchReq>(parms.parm.ToString())));
                        break;
                    case "ReportItemstock"://ReportItemstock
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrReportItemstock(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrReportItemstockReq>(parms.parm.ToString())));
                        break;
                    // InsertPosSaleRe, InsertPosSaleRe1 and InsertPosSaleRe2 all parse
                    // MaPrInsertPosSaleReReq and differ only in the business method they reach.
                    case "InsertPosSaleRe"://InsertPosSaleRe
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertPosSaleRe(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertPosSaleReReq>(parms.parm.ToString())));
                        break;
                    // Compressible. Note the casing: "GetItemclsList" and the later
                    // "GetItemClsList2" are distinct strings, and only this one is marked
                    // compressible.
                    case "GetItemclsList"://GetItemclsList
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetItemclsList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemclsListReq>(parms.parm.ToString())));
                        break;
                    case "GetItemDetailPre"://GetItemDetailPre
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetItemDetailPre(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemDetailPreReq>(parms.parm.ToString())));
                        break;
                    case "GetVipPayDetail"://GetVipPayDetail
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetVipPayDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetVipPayDetailReq>(parms.parm.ToString())));
                        break;
                    case "InsertVipCost"://InsertVipCost
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertVipCost(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertVipCostReq>(parms.parm.ToString())));
                        break;
                    case "GetCustomerListQuery"://GetCustomerListQuery
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetCustomerListQuery(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetCustomerListQueryReq>(parms.parm.ToString())));
                        break;
                    // Calls CommonBLL.Instance.PdaRestfulConfig, which has no MaPr prefix, with a
                    // request type from the same ReqDTO namespace.
                    case "PdaRestfulConfig"://PdaRestfulConfig
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.PdaRestfulConfig(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.PdaRestfulConfigReq>(parms.parm.ToString())));
                        break;
                    // Sheet deletion goes straight to MaPrSheetDelete. This resolver adds no
                    // confirmation or permission check.
                    case "SheetDelete"://SheetDelete
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrSheetDelete(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrSheetDeleteReq>(parms.parm.ToString())));
                        break;


                    #endregion              

                    #region VIP 开卡注卡家庭卡

                    // Staff lookup by cashier number. The request type has no MaPr prefix, and the
                    // reply is never compressed.
                    case "GetCashierByCashierNo"://根据条码查询员工信息
                        var getCashierByCashierNoReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetCashierByCashierNoReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetCashierByCashierNo(getCashierByCashierNoReq));
                        break;
                    case "GetOperatorById"://根据内码查询操作员信息
                        var getOperatorByIdReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetOperatorByIdReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetOperatorById(getOperatorByIdReq));
                        break;

                    #endregion

                    #region 销售开单2.0

                    // This region's request types come from the MerchantAssistant2 namespace,
                    // which is also imported at the top of the file. The fully qualified names
                    // here avoid any ambiguity with same-named types elsewhere.
                    case "GetItemStatusList"://商品状态
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetItemStatusList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetItemStatusReq>(parms.parm.ToString())));
                        break;

                    case "GetItemBrandList"://商品品牌
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetItemBrandList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetItemBrandReq>(parms.parm.ToString())));
                        break;

                    case "GetItemClsList2"://商品分类
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetItemClsList2(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetItemClsList2Req>(parms.parm.ToString())));
                        break;

                    case "GetItemList2"://商品查找
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetItemList2(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetItemList2Req>(parms.parm.ToString())));
                        break;

                    case "GetItemStockInfo"://商品详情
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetItemStockInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetItemStockInfoReq>(parms.parm.ToString())));
                        break;

                    // Creating or updating item data is one call, and CommonBLL decides which of
                    // the two happens. Nothing is checked here before the call.
                    case "InsertOrUpdateItemInfo":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertOrUpdateItemInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertOrUpdateItemInfoReq>(parms.parm.ToString())));
                        break;

                    case "GetOperBatchSum":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetOperBatchSum(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetOperBatchSumReq>(parms.parm.ToString())));
                        break;

                    case "GetOperBatchsumCashierList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetOperBatchsumCashierList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetOperBatchsumCashierListReq>(parms.parm.ToString())));
                        break;

                    // Shares its request type with InsertPosSaleRe and InsertPosSaleRe2. Nothing
                    // here enforces an order between the numbered calls; each request stands
                    // alone.
                    case "InsertPosSaleRe1":
                        /*20190507 输送POS数据到ERP*/
                        var insertPosSaleReReq1 = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertPosSaleReReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertPosSaleRe1(insertPosSaleReReq1));
                        break;

                    case "InsertPosSaleRe2":
                        /*20190507 输送POS数据到ERP*/
                        var insertPosSaleReReq2 = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertPosSaleReReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertPosSaleRe2(insertPosSaleReReq2));
                        break;


                    #endregion

                    #region 效期

                    // The expiry cases are pass-throughs with request types from
                    // MerchantAssistant2.
                    case "GetPurchaseOrderPlanList":
                        /*效期查询列表*/
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetPurchaseOrderPlanList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetPurchaseOrderPlanListReq>(parms.parm.ToString())));
                        break;

                    // InsertPurchaseOrderPlan and InsertPurchaseOrderPlanTransfer carry the same
                    // trailing comment text but different request types and business methods.
                    case "InsertPurchaseOrderPlan":
                        /*本门店效期调拨*/
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertPurchaseOrderPlan(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertPurchaseOrderPlanReq>(parms.parm.ToString())));
                        break;


                    case "GetPurchaseOrderPlanInfo":
                        /*效期查询-单详情*/
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetPurchaseOrderPlanInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetPurchaseOrderPlanInfoReq>(parms.parm.ToString())));
                        break;

                    case "InsertPurchaseOrderPlanTransfer":
                        /*本门店效期调拨*/
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertPurchaseOrderPlanTransfer(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertPurchaseOrderPlanTransferReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region  领用单

                    // The requisition cases forward their requests unchanged. None of them sets
                    // isAllowZip.
                    case "GetRequestItemSum"://预申请库存
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetRequestItemSum(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetRequestItemSumReq>(parms.parm.ToString())));
                        break;

                    case "GetLeagueBranchCredit":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetLeagueBranchCredit(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetLeagueBranchCreditReq>(parms.parm.ToString())));

                        break;

                    case "GetDcBranchItemQty":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetDcBranchItemQty(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetDcBranchItemQtyReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region VIP开卡2.2.0

                    // VIP card creation parses InsertVipInfoReq and forwards it with no checks
                    // here.
                    case "InsertVipInfo":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertVipInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertVipInfoReq>(parms.parm.ToString())));
                        break;

                    case "GetVipDetail":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetVipDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetVipDetailReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 单位管理2.2.0

                    // GetVipType sits in the unit management region but follows the same
                    // pass-through pattern as the VIP cases.
                    case "GetVipType":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetVipType(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetVipTypeReq>(parms.parm.ToString())));
                        break;

                    case "GetVipList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetVipList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetVipListReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 柜台维护2.2.0

                    // The counter cases list, show and insert counters through three separate
                    // business methods.
                    case "GetCounterList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetCounterList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetCounterListReq>(parms.parm.ToString())));
                        break;

                    case "GetCounterDetail":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetCounterDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetCounterDetailReq>(parms.parm.ToString())));
                        break;

                    case "InsertCounterInfo":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertCounterInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertCounterInfoReq>(parms.parm.ToString())));
                        break;
                    #endregion

                    #region 基础资料2.2.0

                    // Takes MaPrGetBranchListReq2 and is not compressible, unlike GetBranchList.
                    case "GetBranchList2":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetBranchList2(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetBranchListReq2>(parms.parm.ToString())));
                        break;
                    case "GetPosItemDetailList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetPosItemDetailList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetPosItemDetailReq>(parms.parm.ToString())));
                        break;
                    // GetItemUnitList2 uses GetItemUnitList2Req and reaches MaPrGetItemUnitList2.
                    // GetItemUnitList and GetItemUnitListRe elsewhere are separate cases.
                    case "GetItemUnitList2":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetItemUnitList2(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetItemUnitList2Req>(parms.parm.ToString())));
                        break;
                    case "GetItemSubnoList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetItemSubnoList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetItemSubnoListReq>(parms.parm.ToString())));
                        break;
                    // The method string "GetClerList" must be sent with this exact spelling to
                    // match.
                    case "GetClerList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetClerList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetClerListReq>(parms.parm.ToString())));
                        break;
                    // Print data and print column queries take MaPrItemPrintReq and
                    // ItemPrintColumnReq, which do not follow the MaPr…Req naming pattern exactly.
                    case "GetItemPrintData":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetItemPrintData(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrItemPrintReq>(parms.parm.ToString())));
                        break;
                    case "GetItemPrintColumn":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetItemPrintColumn(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.ItemPrintColumnReq>(parms.parm.ToString())));
                        break;
                    case "GetShoppingCartList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetShoppingCartList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.ShoppingCartReq>(parms.parm.ToString())));
                        break;
                    case "GetSupList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetSupList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetSupInfoReq>(parms.parm.ToString())));
                        break;
                    // Supplier updates are forwarded as received. Nothing here checks the supplier
                    // exists first.
                    case "UpdateSupInfo":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.UpdateSupInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.UpdateSupInfoReq>(parms.parm.ToString())));
                        break;
                    case "GetSupDetail":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetSupDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetSupDetailReq>(parms.parm.ToString())));
                        break;
                    case "UpdateItemClsInfo":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.UpdateItemClsInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.UpdateItemClsInfoReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 首营2.2.0

                    // The cases in this region update item units and fetch item details, each in a
                    // single call.
                    case "UpdateItemUnit":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.UpdateItemUnit(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.UpdateItemUnitReq>(parms.parm.ToString())));
                        break;
                    case "GetItemInfo2":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetItemInfo2(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetItemInfo2Req>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 微盘2.2.0

                    // The only case in this region. It updates an order status from the request's
                    // contents.
                    case "UpdateWPTOrderStatus":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.UpdateWPTOrderStatus(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.UpdateWPTOrderStatusReq>(parms.parm.ToString())));
                        break;
                    #endregion
                    #region 库存管理2.2.0

                    // The stock management cases are pass-throughs for the counter item lists, the
                    // usage, damage and other bill types, and a shared approval call.
                    case "GetCounterItemList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetCounterItemList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetCounterItemListReq>(parms.parm.ToString())));
                        break;

                    case "GetCounterGrant":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetCounterGrant(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetCounterGrantReq>(parms.parm.ToString())));
                        break;

                    case "StockGetUseBillList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.StockGetUseBillList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.StockGetUseBillListReq>(parms.parm.ToString())));
                        break;

                    case "StockGetUseBillInfo":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.StockGetUseBillInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.StockGetUseBillInfoReq>(parms.parm.ToString())));
                        break;

                    case "StockInsertUseBill":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.StockInsertUseBill(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.StockInsertUseBillReq>(parms.parm.ToString())));
                        break;

                    case "StockGetReportBadBillList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.StockGetReportBadBillList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.StockGetReportBadBillListReq>(parms.parm.ToString())));
                        break;

                    case "StockGetReportBadBillInfo":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.StockGetReportBadBillInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.StockGetReportBadBillInfoReq>(parms.parm.ToString())));
                        break;
                    case "StockInsertReportBadBill":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.StockInsertReportBadBill(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.StockInsertReportBadBillReq>(parms.parm.ToString())));
                        break;

                    case "StockGetOtherBillList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.StockGetOtherBillList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.StockGetOtherBillListReq>(parms.parm.ToString())));
                        break;

                    case "StockGetOtherBillInfo":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.StockGetOtherBillInfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.StockGetOtherBillInfoReq>(parms.parm.ToString())));
                        break;

                    case "StockInsertOtherBill":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.StockInsertOtherBill(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.StockInsertOtherBillReq>(parms.parm.ToString())));
                        break;

                    // One approval method is used for these bill types. The request type
                    // StockApproveBillReq carries whatever tells the business layer which bill to
                    // approve.
                    case "StockApproveBill":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.StockApproveBill(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.StockApproveBillReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 零售退货2.2.0
                    // Refund1 and Refund2 both parse MaPrVipCostAndPayReq. The resolver keeps no
                    // state between requests, so anything linking the first step to the second has
                    // to travel in the payload.
                    case "Refund1":
                        //获取销售单详情
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.Refund1(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrVipCostAndPayReq>(parms.parm.ToString())));
                        break;

                    // StockSheetBriefList sits in the retail return region but uses a stock
                    // request type from MerchantAssistant2.
                    case "StockSheetBriefList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.StockSheetBriefList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.StockSheetBriefListReq>(parms.parm.ToString())));
                        break;

                    case "GetReturnBill":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetReturnBill(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetReturnBillReq>(parms.parm.ToString())));
                        break;

                    case "GetReturnBillDetail":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetReturnBillDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetReturnBillDetailReq>(parms.parm.ToString())));
                        break;


                    // The second refund step. Like every case, it is not protected by any ordering
                    // check, so a client can send it without having sent Refund1.
                    case "Refund2":
                        //点击确认退货后
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.Refund2(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrVipCostAndPayReq>(parms.parm.ToString())));
                        break;
                    #endregion

                    #region 微盘2.2.0

                    // The braces give supListReq its own scope. Without them it would share the
                    // switch-wide scope with every other local. This case defaults QueryCount but,
                    // unlike the others that do, it is not marked compressible.
                    case "GetItemSupListNew":
                        /*获取供应商单选列表*/
                        {
                            var supListReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetItemSupListNewReq>(parms.parm.ToString());
                            // A zero count becomes _CloudApiQueryCount. For example, 0 becomes
                            // 5000 under the default config, while 120 is left as sent.
                            if (supListReq.QueryCount == 0)
                            {
                                supListReq.QueryCount = _CloudApiQueryCount;

                            }
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetItemSupListNew(supListReq));
                        }

                        break;

                    // Compressible. It is separate from the older GetDownStamp case and has its
                    // own request type.
                    case "GetDownStampNew":
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetDownStampNew(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetDownStampNewReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 08.06合到

                    #region 结算2.2.0

                    // InsertSaleTicketPay1 and InsertSaleTicketPay2 parse the same
                    // InsertSaleTicketPayReq and reach different business methods. The client
                    // chooses by method name.
                    case "InsertSaleTicketPay1":
                        /*状态为结单，回写单数据*/
                        var insertSaleTicketPayReq1 = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertSaleTicketPayReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertSaleTicketPay1(insertSaleTicketPayReq1));
                        break;

                    case "InsertSaleTicketPay2":
                        /*异步任务的*/
                        var insertSaleTicketPayReq2 = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertSaleTicketPayReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertSaleTicketPay2(insertSaleTicketPayReq2));
                        break;

                    // GetSaleTicketPay and GetSaleTicketPayBill read payment data through two
                    // separate request types.
                    case "GetSaleTicketPay":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetSaleTicketPay(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetSaleTicketPayReq>(parms.parm.ToString())));
                        break;

                    case "GetSaleTicketPayBill":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetSaleTicketPayBill(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetSaleTicketPayBillReq>(parms.parm.ToString())));
                        break;


                    #endregion

                    #region 果切机加工单2.2.0

                    // The processing bill cases below are direct pass-throughs. Their blank lines
                    // and layout vary, but each has the same parse, call and serialize steps.
                    case "GetFreashPrBill":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBill(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillReq>(parms.parm.ToString())));


                        break;

                    case "GetFreashPrBillBranch":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillBranch(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillBranchReq>(parms.parm.ToString())));
                        break;

                    case "GetFreashPrBillStatus":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillStatus(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillStatusReq>(parms.parm.ToString())));


                        break;
                    case "GetFreashPrBillPsBranch":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillPsBranch(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillPsBranchReq>(parms.parm.ToString())));
                        break;

                    case "GetFreashPrBillPrDetail":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillPrDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillPrDetailReq>(parms.parm.ToString())));


                        break;

                    // Inserting processing detail lines goes straight to the business method,
                    // which gets the whole request object.
                    case "InsertFreashPrBillPrDetail":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertFreashPrBillPrDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertFreashPrBillPrDetailReq>(parms.parm.ToString())));

                        break;

                    case "GetFreashPrBillPiDetail":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillPiDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillPiDetailReq>(parms.parm.ToString())));

                        break;

                    case "InsertFreashPrBillPiDetail":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertFreashPrBillPiDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertFreashPrBillPiDetailReq>(parms.parm.ToString())));

                        break;

                    case "UpdateFreashPrBillBranchDetail":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.UpdateFreashPrBillBranchDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.UpdateFreashPrBillBranchDetailReq>(parms.parm.ToString())));

                        break;


                    case "GetFreashPrBillPsDetail":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillPsDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillPsDetailReq>(parms.parm.ToString())));
                        break;

                    case "GetFreashPrBillPurchaseBill":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillPurchaseBill(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillPurchaseBillReq>(parms.parm.ToString())));


                        break;


                    // Reuses GetFreashPrBillPurchaseBillReq from the case above but calls
                    // GetFreashPrBillPurchaseBillCls, so the same payload can feed both queries.
                    case "GetFreashPrBillPurchaseBillCls":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillPurchaseBillCls(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillPurchaseBillReq>(parms.parm.ToString())));


                        break;

                    case "GetFreashPrBillPurchaseOrder":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillPurchaseOrder(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillPurchaseOrderReq>(parms.parm.ToString())));


                        break;
                    case "GetFreashPrBillPipsOrder":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillPipsOrder(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillPipsOrderReq>(parms.parm.ToString())));


                        break;

                    // InsertFreashPrBillPr and InsertFreashPrBillPips are separate writes with
                    // separate request types. No ordering between them is enforced here.
                    case "InsertFreashPrBillPr":


                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertFreashPrBillPr(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertFreashPrBillPrReq>(parms.parm.ToString())));




                        break;

                    case "InsertFreashPrBillPips":


                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertFreashPrBillPips(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertFreashPrBillPipsReq>(parms.parm.ToString())));



                        break;

                    case "GetFreashPrBillCpReport":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillCpReport(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillCpReportReq>(parms.parm.ToString())));


                        break;

                    // Status updates are forwarded as received; the reply is whatever the business
                    // method returns, serialized.
                    case "UpdateFreashPrBillStatus":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.UpdateFreashPrBillStatus(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.UpdateFreashPrBillStatusReq>(parms.parm.ToString())));


                        break;

                    case "GetFreashPrBillCpReportList":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillCpReportList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillCpReportListReq>(parms.parm.ToString())));

                        break;
                    // GetBillShare sits in this region but takes a request type from ReqDTO, not
                    // from MerchantAssistant2.
                    case "GetBillShare":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetBillShare(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetBillShareReq>(parms.parm.ToString())));
                        break;

                    case "GetFreashPrBillCpReportBill":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillCpReportBill(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetFreashPrBillCpReportBillReq>(parms.parm.ToString())));

                        break;

                    // Sub-number checking is a single query. The reply is plain JSON.
                    case "CheckItemSubno":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.CheckItemSubno(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.CheckItemSubnoReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 结算2.2.0

                    // The payment cases use ReqDTO types. GetPaymentListsPay is separate from the
                    // older GetPaymentList.
                    case "GetPaymentListsPay":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetPaymentListsPay(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetPaymentListsPayReq>(parms.parm.ToString())));
                        break;

                    // PayOrder1 and PayOrder2 parse the same MaPrVipCostAndPayReq type as the
                    // refund and order-cost cases.
                    case "PayOrder1":
                        /*获取结算头、结算明细*/
                        var payOrder1Req = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrVipCostAndPayReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.PayOrder1(payOrder1Req));
                        break;

                    // One of the two methods that the timing log after the switch treats
                    // specially.
                    case "PayOrder2":
                        /*获取银联支付密钥*/
                        var payOrder2Req = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrVipCostAndPayReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.PayOrder2(payOrder2Req));
                        break;

                    // Points exchange is parsed into a local whose name starts with a capital
                    // letter; locals still share one scope across the switch.
                    case "VipIntegralPay":
                        /*20190117 积分兑换*/
                        var VipIntegralPayReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrVipIntegralPayReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.VipIntegralPay(VipIntegralPayReq));
                        break;

                    // The request type comes from the RespDTO namespace, not ReqDTO. It still
                    // deserializes the same way.
                    case "GetOrderStateResult":
                        var reqGetOrderStateResult = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.OrderStateReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetOrderStateResult(reqGetOrderStateResult));
                        break;

                    #endregion

                    #region 盘点2.2.0
                    // Calls CommonBLL.Instance.InsertStocktaking, not the MaPrInsertStocktaking
                    // used by the "InsertStocktaking" case, although the request type is the same.
                    case "InsertStocktaking3":
                        /*POS侧-APP盘点结束时，将是否可用改成否*/
                        var insertStocktakingReq1 = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertStocktakingReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertStocktaking(insertStocktakingReq1));
                        break;

                    // Likewise calls InsertFastStocktaking, a different method from the
                    // MaPrInsertFastStocktaking used by the "InsertFastStocktaking" case.
                    case "InsertFastStocktaking3":
                        /*POS侧-APP商品扫描*/
                        var insertFastStocktakingReq3 = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertFastStocktakingReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertFastStocktaking(insertFastStocktakingReq3));
                        break;

                    #endregion


                    #region 模板管理2.2.0

                    // Compressible. Template lists use BusinessTemplateReq, which the branch and
                    // item template cases share.
                    case "GetTemplateList":
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetTemplateList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BusinessTemplateReq>(parms.parm.ToString())));
                        break;
                    case "GetBranchTemplateList":
                        isAllowZip = true;
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetBranchTemplateList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BusinessTemplateReq>(parms.parm.ToString())));
                        break;
                    // Compressible and defaults QueryCount. It is the only one of the three
                    // template cases that changes the request before the call.
                    case "GetItemTemplateList":
                        isAllowZip = true;

                        var getItemTemplateReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BusinessTemplateReq>(parms.parm.ToString());
                        if (getItemTemplateReq.QueryCount == 0)
                        {
                            getItemTemplateReq.QueryCount = _CloudApiQueryCount;

                        }
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetItemTemplateList(getItemTemplateReq));
                        break;
                    // Compressible with the page-size default. This is separate from
                    // GetItemUnitList, which does neither.
                    case "GetItemUnitListRe":
                        isAllowZip = true;
                        var unitListReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemUnitListReq>(parms.parm.ToString());
                        if (unitListReq.QueryCount == 0)
                        {
                            unitListReq.QueryCount = _CloudApiQueryCount;

                        }
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrGetItemUnitListRe(unitListReq));
                        break;

                    #endregion

                    #region 分店模式设置2.2.0
                    // The three branch area cases share BranchInfoAreaReq; the method string alone
                    // decides whether it is an insert, a list or a detail query.
                    case "InsertBranchArea":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertBranchArea(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BranchInfoAreaReq>(parms.parm.ToString())));
                        break;

                    case "GetBranchAreaList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetBranchAreaList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BranchInfoAreaReq>(parms.parm.ToString())));
                        break;

                    case "GetBranchAreaDetail":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetBranchAreaDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BranchInfoAreaReq>(parms.parm.ToString())));
                        break;

                        #endregion

                        #region 批量作业2.2.0

                        #region 堆头生成2.2.0
                        // These labels are indented more deeply, but they belong to the same
                        // switch. All the wave cases parse FreashPrBillWaveReq.
                        case "GetFreashPrBillWavelist":
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillWavelist(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq>(parms.parm.ToString())));
                            break;
                        case "GetFreashPrBillWaveDetail":
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillWaveDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq>(parms.parm.ToString())));
                            break;

                        case "InsertFreashPrBillWave":
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertFreashPrBillWave(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq>(parms.parm.ToString())));
                            break;

                        case "GetfreashPrBillCheckNewRequestBill":
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetfreashPrBillCheckNewRequestBill(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq>(parms.parm.ToString())));
                            break;

                        case "GetfreashPrBillAddNewRequestBill":
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetfreashPrBillAddNewRequestBill(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq>(parms.parm.ToString())));
                            break;

                        case "GetFreashPrBillWaveListChoose":
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillWaveListChoose(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq>(parms.parm.ToString())));
                            break;

                        case "GetFreashPrBillItemCheck":
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillItemCheck(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq>(parms.parm.ToString())));
                            break;

                        case "GetFreashPrBillWaveStatus":
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillWaveStatus(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq>(parms.parm.ToString())));
                            break;

                        #endregion
                        #region 中台优惠券2.2.0 10.10以后功能
                        // The coupon request types are named without a namespace and are found
                        // through the using directives at the top. Their spelling must match those
                        // type names exactly.
                        case "CyraViaPreConsumeCoupon"://预约券/优惠券同步
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.CyraViaPreConsumeCoupon(Newtonsoft.Json.JsonConvert.DeserializeObject<PreConsumeCouponReqeust>(parms.parm.ToString())));
                            break;
                        case "CyraViaCancelPreConsumeCoupon"://预约券/优惠券反向同步接口
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.CyraViaCancelPreConsumeCoupon(Newtonsoft.Json.JsonConvert.DeserializeObject<CancelPreConsumeCouponReqeust>(parms.parm.ToString())));
                            break;
                        // Cashier login is the other method that the timing log after the switch
                        // treats specially.
                        case "CyraViaCashierLogin":
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.CyraViaCashierLogin(Newtonsoft.Json.JsonConvert.DeserializeObject<CashierRegisterZT>(parms.parm.ToString())));
                            break;
                        #endregion
                        #region 设置管理2.2.0

                        // The get and update cases both parse UpdateFreashPrBillSystemSetReq. The
                        // read simply ignores any fields it does not use.
                        case "GetFreashPrBillSystemSet":
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetFreashPrBillSystemSet(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.UpdateFreashPrBillSystemSetReq>(parms.parm.ToString())));
                            break;

                        case "UpdateFreashPrBillSystemSet":
                            sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.UpdateFreashPrBillSystemSet(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.UpdateFreashPrBillSystemSetReq>(parms.parm.ToString())));
                            break;
                        #endregion
                        #endregion

                        #endregion

                        #region 前台盘点2.2.0

                    // Runs a generic procedure call through RunErpProcedureCommonFunc, with
                    // whatever the request carries passed on unchanged.
                    case "RunErpProcedureCommonFunc":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.RunErpProcedureCommonFunc(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.RunErpProcedureCommonFuncReq>(parms.parm.ToString())));
                        break;

                    // The pre-check cases share PreStockCheckReq, except the save case, which uses
                    // SavePreStockCheckReq.
                    case "GetPreCheckLists":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetPreCheckLists(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckReq>(parms.parm.ToString())));
                        break;

                    case "GetPreCheckDetail":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetPreCheckDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckReq>(parms.parm.ToString())));
                        break;
                    case "SavePreCheckDetail":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.SavePreCheckDetail(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.SavePreStockCheckReq>(parms.parm.ToString())));
                        break;
                    case "GetPreCheckShelfList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetPreCheckShelfList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckReq>(parms.parm.ToString())));
                        break;

                    // The report group settings and conditions use MaPr request types from ReqDTO.
                    case "GetReportGroupSet":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetReportGroupSet(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrReportGroupSetReq>(parms.parm.ToString())));
                        break;

                    case "GetReportGroupCondition":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetReportGroupCondition(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrReportGroupConditionReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 界面盘点2.2.0

                    // The stocktaking-screen variants use PreStockCheckWhenStockTakingReq for
                    // list, detail and shelf update alike.
                    case "GetPreCheckListsWhenStockTaking":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetPreCheckListsWhenStockTaking(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckWhenStockTakingReq>(parms.parm.ToString())));
                        break;

                    case "GetPreCheckDetailWhenStockTaking":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetPreCheckDetailWhenStockTaking(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckWhenStockTakingReq>(parms.parm.ToString())));
                        break;



                    case "UpdatePreCheckShelf":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.UpdatePreCheckShelf(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckWhenStockTakingReq>(parms.parm.ToString())));

                        break;

                    #endregion

                    #region 分组统计2.2.0

                    // Report group data comes from one common business method, with the request
                    // passed as received.
                    case "GetReportGroupDataCommon":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetReportGroupDataCommon(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrReportGroupDataCommonProcedureReq>(parms.parm.ToString())));
                        break;
                        #endregion

                        #region 会员储值充值2.2.0

                    // A VIP card deposit is a single call with MaPrInsertVipDepositMoneyReq.
                    // Nothing is checked here before the money operation.
                    case "InsertDepositMoneyInVipCard":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertDepositMoneyInVipCard(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertVipDepositMoneyReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 优品2.2.0

                    // Parses CommonOrderCmdReq into a local before calling
                    // MPYouPiInsertTicketOrder.
                    case "MPYouPiInsertTicketOrder":
                        /*优品开单*/
                        var mPYouPiRequest = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.CommonOrderCmdReq>(parms.parm.ToString());
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MPYouPiInsertTicketOrder(mPYouPiRequest));
                        break;


                    #endregion

                    #region 获取当前登录状态

                    // Takes the base request type BaseReq, so only its common fields are read from
                    // the payload.
                    case "GetCurrentPCinfo":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetCurrentPCinfo(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.BaseReq>(parms.parm.ToString())));
                        break;


                    #endregion

                    #region 2.2.0原数据通用营业员汇总表

                    // A single insert call with InsertAgrpGatherReq.
                    case "InsertAgrpGather":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertAgrpGather(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertAgrpGatherReq>(parms.parm.ToString())));

                        break;

                    #endregion

                    #region 厨打打印

                    // Compressible and defaults QueryCount. This is the last of the cases that do
                    // both.
                    case "GetCookPrint":
                        isAllowZip = true;
                        var getCookPrintdReq = Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.CookPrintReq>(parms.parm.ToString());
                        if (getCookPrintdReq.QueryCount == 0)
                        {
                            getCookPrintdReq.QueryCount = _CloudApiQueryCount;

                        }
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetCookPrint(getCookPrintdReq));
                        break;

                    #endregion

                    #region 鲜市完

                    // The two insert cases here use request types whose names start with a
                    // lowercase letter, as written.
                    case "FreashPrBill_Insert_itemsup":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.FreashPrBill_Insert_itemsup(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.freashPrBill_insert_itemsupReq>(parms.parm.ToString())));

                        break;
                    case "FreashPrBill_Insert_itemstock":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.FreashPrBill_Insert_itemstock(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.freashPrBill_insert_itemstockReq>(parms.parm.ToString())));

                        break;

                    #endregion

                    #region 卡权限

                    // Role inserts are forwarded without checks in this resolver.
                    case "InsertOperRoles":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertOperRoles(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertOperRolesReq>(parms.parm.ToString())));

                        break;
                        #endregion
                        #region 新促销商品

                    // Promotion item search passes SearchNewPromoteItemReq straight through.
                    case "SearchNewPromoteItemList":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.SearchNewPromoteItemList(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.SearchNewPromoteItemReq>(parms.parm.ToString())));

                        break;


                        #endregion
                        #region pos新版本 判断版本，强制升级
                    // This is the only case that passes an extra argument, the literal true. What
                    // that argument changes is decided inside CheckAppVersion.
                    case "CheckAppVersion":

                        // 查询版本信息
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.CheckAppVersion(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrCheckAppVersion>(parms.parm.ToString()), true));
                        break;

                    #endregion

                    #region 门店业务小票

                    // InsertXQWMOrder and RefundXQWMOrder parse the same InsertXQWMOrderReq, so
                    // only the method string separates an insert from a refund.
                    case "InsertXQWMOrder":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertXQWMOrder(Newtonsoft.Json.JsonConvert.DeserializeObject<InsertXQWMOrderReq>(parms.parm.ToString())));
                        break;

                    case "RefundXQWMOrder":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.RefundXQWMOrder(Newtonsoft.Json.JsonConvert.DeserializeObject<InsertXQWMOrderReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 采购订单单据（给验货查询使用）

                    // Uses the same request type as InsertPurchaseOrder but calls
                    // MaPrInsertPurchaseOrderForMP.
                    case "InsertPurchaseOrderForMP":

                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.MaPrInsertPurchaseOrderForMP(Newtonsoft.Json.JsonConvert.DeserializeObject<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertPurchaseOrderReq>(parms.parm.ToString())));

                        break;

                    #endregion


                    #region VIP 拍9送1

                    // VipCzSuitReq is found through the using directives, like the coupon types.
                    case "GetVipCzSuit":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.GetVipCzSuit(Newtonsoft.Json.JsonConvert.DeserializeObject<VipCzSuitReq>(parms.parm.ToString())));
                        break;

                    #endregion

                    #region 验收新增直通单单据

                    // The last case. A new case can go anywhere in the switch as long as its
                    // string and any local variable names are unique.
                    case "InsertPurchaseACBill":
                        sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(CommonBLL.Instance.InsertPurchaseACBill(Newtonsoft.Json.JsonConvert.DeserializeObject<InsertPurchaseACBillReq>(parms.parm.ToString())));
                        break;
                        #endregion







                }






                // The timing line is written before compression, so the log holds readable JSON
                // even for replies that go out as Base64, and compression time is not counted in
                // the logged duration. For a method with no case, this line is still written, with
                // an empty result.
                if (parms.method != "GetSqlServerTime")
                {
                    // The request text has line breaks stripped so the parameter sits on one log
                    // line. The ?. guards only the Replace calls on a null parameter. Replies
                    // longer than 10000 characters are logged as their length plus the first 10000
                    // characters. Example: a 25000-character reply logs 长度【25000】 followed by its
                    // first 10000 characters. Cashier login and PayOrder2 log only the reply length.
                    bool isSensitiveLog = parms.method == "CyraViaCashierLogin" || parms.method == "PayOrder2";
                    // The title includes the start time, so overlapping requests for the same
                    // method can be told apart. The duration is in seconds as a fraction, for
                    // example 0.25 for a quarter second. The 加密 marker appears only when the reply
                    // is about to be compressed.
                    LogWriter.Current.WriteText(AllowLogType.Pda, parms.method + " Wcf_Duplex " + startTime.ToString(),
                            "请求耗时" + (DateTime.Now - startTime).TotalSeconds.ToString() + "\n" +
                                    "请求参数" + (isSensitiveLog ? "" : parameter?.Replace("\n","")?.Replace("\r","")) + "\n" +
                                    "响应结果" + (_CompressDwtSlowDuplx == 1 & isAllowZip ? "加密" : "") + (isSensitiveLog ? "长度【" + sendMsg.Length + "】" : (sendMsg.Length > 10000 ? "长度【" + sendMsg.Length + "】" + sendMsg.Substring(0, 10000) : sendMsg)));
                }



                // Compression needs both conditions. For example, with the flag at 1, GetItemList
                // is compressed and GetSalesList is not; with the flag at 0, neither is. The &
                // operator evaluates both bools and gives the same result as && here.
                if (_CompressDwtSlowDuplx == 1 & isAllowZip)
                {
                    // The steps are: UTF-8 bytes, then ZipUtil.CompressGZip, then Base64 text. A
                    // client reverses them in the opposite order. The reply is then a bare string,
                    // not JSON, so the client must know from the method and the server setting
                    // which form to expect.
                    sendMsg = Convert.ToBase64String(JalvaRen.Middleware.Common.Component.Common.Imp.ZipUtil.CompressGZip(Encoding.UTF8.GetBytes(sendMsg)));
                }


                // Every case assigns the output of SerializeObject, which is never blank, so a
                // blank message here means no case matched the method. Such a method never sets
                // isAllowZip, so this fallback reply is never compressed.
                if (string.IsNullOrWhiteSpace(sendMsg))
                {
                    // For example, a method of "GetItemListX" gets the serialized StatusReply with
                    // false, "-9" and 接口不存在. The catch below uses the same "-9", so a client can
                    // tell the two replies apart only by the message text.
                    sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.StatusReply<bool, string, string>(false, "-9", "接口不存在"));

                }



            }
            catch (Exception ex)
            {
                //记录日志
                LogWriter.Current.WriteEx(AllowLogType.Error, "Dwt_Wcf_Duplex:" + parameter, ex);
                // Built like the fallback reply, with the exception message appended. It is never
                // compressed, even for methods marked compressible, so a client expecting Base64
                // from GetItemList must also handle this plain JSON. The Error log entry above it
                // includes the raw parameter text.
                sendMsg = Newtonsoft.Json.JsonConvert.SerializeObject(new JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.StatusReply<bool, string, string>(false, "-9", "过程调用失败Message:" + ex.Message));
            }



            // The single exit point. The caller receives business JSON, a Base64 string of
            // compressed JSON, or a StatusReply failure message.
            return sendMsg;
        }


    }
}
