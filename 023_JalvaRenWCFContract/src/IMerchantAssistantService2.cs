/*
 * Declares the second merchant assistant contract as JSON POST routes over WCF web HTTP. As in the
 * first contract, each operation binds one DTO from the body member "req" and returns a Stream
 * whose bytes and content type the implementation supplies. Many operations share a request type,
 * among them the numbered 1 and 2 pairs, the FreashPrBill wave routes and the pre-check routes, so
 * editing one such DTO changes the JSON accepted by every route that uses it. The interface is not
 * partial, so this file alone declares the whole contract.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace JalvaRen.WCF.Contract
{
    /// <summary>
    /// 商户助手REST接口v2（/merchantassistant2）
    /// </summary>
    [ServiceContract]
    public interface IMerchantAssistantService2
    {
        /// <summary>
        /// GetSupList binds GetSupInfoReq: the parameter type, not the route name, decides which
        /// JSON members are read. Members the type does not declare are ignored by the JSON data
        /// contract serializer rather than rejected.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSupList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSupList(GetSupInfoReq req);

        /// <summary>
        /// The detail route has its own DTO, GetSupDetailReq, separate from the list route's type,
        /// so list criteria and detail keys can change independently.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSupDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSupDetail(GetSupDetailReq req);

        /// <summary>
        /// UpdateSupInfo is a write that uses the same POST-and-wrap convention as the reads. The
        /// contract marks nothing as read-only or idempotent, so any retry behaviour rests with the
        /// implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateSupInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateSupInfo(UpdateSupInfoReq req);

        /// <summary>
        /// The template has no variables, so the class being updated can only be identified by
        /// members of the UpdateItemClsInfoReq body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateItemClsInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateItemClsInfo(UpdateItemClsInfoReq req);

        /// <summary>
        /// GetBarcodeInfo binds GetBarcodeInfoReq. Since the address carries nothing but the
        /// literal, any lookup key has to be a member of that body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBarcodeInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBarcodeInfo(GetBarcodeInfoReq req);

        /// <summary>
        /// GetItemStatusList and GetItemBrandList bind request types named without the List suffix.
        /// The route literal and the type name need not agree, and callers see only the route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemStatusList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemStatusList(GetItemStatusReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemBrandList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemBrandList(GetItemBrandReq req);

        /// <summary>
        /// UriTemplate literals match case-insensitively, so a POST to getitemclslist2 reaches this
        /// operation. The trailing 2 is part of the literal, and a route without it does not match
        /// here.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemClsList2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemClsList2(GetItemClsList2Req req);

        /// <summary>
        /// One route serves both insert and update for items through a single DTO,
        /// InsertOrUpdateItemInfoReq. The contract carries no separate verb or path for the two
        /// cases, so whatever tells them apart has to come from the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertOrUpdateItemInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertOrUpdateItemInfo(InsertOrUpdateItemInfoReq req);

        /// <summary>
        /// The first contract's GetItemList binds MaPrGetItemListReq, a different type from
        /// GetItemList2Req, so the two item listings accept unrelated bodies.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemList2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemList2(GetItemList2Req req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemStockInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemStockInfo(GetItemStockInfoReq req);

        /// <summary>
        /// GetOperBatchSum and GetOperBatchsumCashierList differ in letter case inside the route.
        /// Because template matching ignores case, the two literals stay distinct only through the
        /// CashierList suffix.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetOperBatchSum", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetOperBatchSum(GetOperBatchSumReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetOperBatchsumCashierList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetOperBatchsumCashierList(GetOperBatchsumCashierListReq req);

        /// <summary>
        /// InsertPosSaleRe1 and InsertPosSaleRe2 bind the same MaPrInsertPosSaleReReq, so one body
        /// can be posted to either. The route name alone selects which implementation method runs,
        /// and the JSON cannot tell them apart.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertPosSaleRe1", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPosSaleRe1(MaPrInsertPosSaleReReq req);

        /// <summary>
        /// This route shares its DTO with InsertPosSaleRe1, so adding, renaming or retyping a
        /// member of MaPrInsertPosSaleReReq changes the accepted JSON of both routes at once.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertPosSaleRe2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPosSaleRe2(MaPrInsertPosSaleReReq req);

        /// <summary>
        /// The purchase order plan routes for list, insert, info and transfer each bind their own
        /// request type, so changing one of those DTOs affects only its route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPurchaseOrderPlanList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPurchaseOrderPlanList(GetPurchaseOrderPlanListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertPurchaseOrderPlan", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPurchaseOrderPlan(InsertPurchaseOrderPlanReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPurchaseOrderPlanInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPurchaseOrderPlanInfo(GetPurchaseOrderPlanInfoReq req);

        /// <summary>
        /// InsertPurchaseOrderPlanTransfer and InsertPurchaseOrderPlan bind unrelated types. A plan
        /// body posted here binds only the members whose names happen to match.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertPurchaseOrderPlanTransfer", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPurchaseOrderPlanTransfer(InsertPurchaseOrderPlanTransferReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetRequestItemSum", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetRequestItemSum(GetRequestItemSumReq req);

        /// <summary>
        /// GetLeagueBranchCredit and GetDcBranchItemQty are separate reads with separate DTOs.
        /// Their names are fixed in the route literals, so any rename must be coordinated with
        /// callers.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetLeagueBranchCredit", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetLeagueBranchCredit(GetLeagueBranchCreditReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDcBranchItemQty", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDcBranchItemQty(GetDcBranchItemQtyReq req);

        /// <summary>
        /// The VIP routes for insert, detail, type and list each take a distinct DTO.
        /// InsertDepositMoneyInVipCard and GetVipCzSuit near the end of the contract use further
        /// types of their own.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertVipInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertVipInfo(InsertVipInfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetVipDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetVipDetail(GetVipDetailReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetVipType", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetVipType(GetVipTypeReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetVipList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetVipList(GetVipListReq req);

        /// <summary>
        /// The counter routes are split between this block and GetCounterItemList and
        /// GetCounterGrant further down. Each binds a different request type, so no two share a
        /// JSON shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCounterList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCounterList(GetCounterListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCounterDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCounterDetail(GetCounterDetailReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertCounterInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertCounterInfo(InsertCounterInfoReq req);

        /// <summary>
        /// GetBranchList2 binds MaPrGetBranchListReq2, not the MaPrGetBranchListReq used by
        /// GetBranchList in the first contract, so the accepted fields of the two branch list
        /// routes can diverge.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBranchList2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBranchList2(MaPrGetBranchListReq2 req);

        /// <summary>
        /// Three model namespaces are imported. An unqualified type name such as
        /// MaPrGetPosItemDetailReq must therefore be unique across all of them, or the file does
        /// not compile.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPosItemDetailList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPosItemDetailList(MaPrGetPosItemDetailReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemUnitList2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemUnitList2(GetItemUnitList2Req req);

        /// <summary>
        /// GetItemSubnoList and the later CheckItemSubno use separate DTOs, so the listing criteria
        /// and the check input evolve independently.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemSubnoList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemSubnoList(GetItemSubnoListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetClerList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetClerList(GetClerListReq req);

        /// <summary>
        /// UpdateItemUnit writes through UpdateItemUnitReq, while GetItemUnitList2 reads with
        /// GetItemUnitList2Req. Nothing ties the two shapes together at the contract level.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateItemUnit", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateItemUnit(UpdateItemUnitReq req);

        /// <summary>
        /// GetItemInfo2 binds GetItemInfo2Req, separate from the MaPrGetItemInfoExtReq used by the
        /// first contract's GetItemInfoExt.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemInfo2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemInfo2(GetItemInfo2Req req);

        /// <summary>
        /// UpdateWPTOrderStatus keeps the letters WPT in both the method and the route literal.
        /// Since routes match case-insensitively, updatewptorderstatus reaches it as well.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateWPTOrderStatus", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateWPTOrderStatus(UpdateWPTOrderStatusReq req);

        /// <summary>
        /// InsertXQWMOrder and RefundXQWMOrder both bind InsertXQWMOrderReq. A refund request
        /// carries the same JSON shape as an insert, and only the route separates them.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertXQWMOrder", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertXQWMOrder(InsertXQWMOrderReq req);

        /// <summary>
        /// This route shares InsertXQWMOrderReq with InsertXQWMOrder, so a member added for one
        /// route appears in the other's accepted JSON as well.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RefundXQWMOrder", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream RefundXQWMOrder(InsertXQWMOrderReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCounterItemList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCounterItemList(GetCounterItemListReq req);

        /// <summary>
        /// GetCounterGrant binds GetCounterGrantReq. Renaming the parameter req would change the
        /// JSON wrapper key that clients must send.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCounterGrant", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCounterGrant(GetCounterGrantReq req);

        /// <summary>
        /// The stock bill routes come in three families, UseBill, ReportBadBill and OtherBill, each
        /// with List, Info and Insert routes bound to nine distinct DTOs. StockSheetBriefList and
        /// StockApproveBill follow with types of their own.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StockGetUseBillList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream StockGetUseBillList(StockGetUseBillListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StockGetUseBillInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream StockGetUseBillInfo(StockGetUseBillInfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StockInsertUseBill", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream StockInsertUseBill(StockInsertUseBillReq req);

        /// <summary>
        /// The ReportBadBill routes follow the UseBill route pattern but not its types. A UseBill
        /// body posted here binds only the members whose names coincide.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StockGetReportBadBillList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream StockGetReportBadBillList(StockGetReportBadBillListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StockGetReportBadBillInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream StockGetReportBadBillInfo(StockGetReportBadBillInfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StockInsertReportBadBill", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream StockInsertReportBadBill(StockInsertReportBadBillReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StockGetOtherBillList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream StockGetOtherBillList(StockGetOtherBillListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StockGetOtherBillInfo", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream StockGetOtherBillInfo(StockGetOtherBillInfoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StockInsertOtherBill", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream StockInsertOtherBill(StockInsertOtherBillReq req);

        /// <summary>
        /// StockSheetBriefList and StockApproveBill take their own DTOs rather than one family's.
        /// With no variables in the templates, every input arrives in the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StockSheetBriefList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream StockSheetBriefList(StockSheetBriefListReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "StockApproveBill", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream StockApproveBill(StockApproveBillReq req);

        /// <summary>
        /// Refund1, Refund2, PayOrder1 and PayOrder2 all bind MaPrVipCostAndPayReq, so one JSON
        /// shape serves four routes and a change to that DTO alters what each of the four accepts.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Refund1", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream Refund1(MaPrVipCostAndPayReq req);

        /// <summary>
        /// Refund2 differs from Refund1 only in its route, so posting the same body to both invokes
        /// two different implementation methods.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Refund2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream Refund2(MaPrVipCostAndPayReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReturnBill", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetReturnBill(GetReturnBillReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReturnBillDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetReturnBillDetail(GetReturnBillDetailReq req);

        /// <summary>
        /// GetSaleTicketPay and GetSaleTicketPayBill read with separate DTOs, while the two insert
        /// routes that follow share one.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSaleTicketPay", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSaleTicketPay(GetSaleTicketPayReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetSaleTicketPayBill", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetSaleTicketPayBill(GetSaleTicketPayBillReq req);

        /// <summary>
        /// InsertSaleTicketPay1 and InsertSaleTicketPay2 bind the same InsertSaleTicketPayReq. As
        /// with the other numbered pairs, the digit in the route is the only thing that chooses
        /// between them.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertSaleTicketPay1", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertSaleTicketPay1(InsertSaleTicketPayReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertSaleTicketPay2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertSaleTicketPay2(InsertSaleTicketPayReq req);

        /// <summary>
        /// GetItemSupListNew and GetDownStampNew bind types distinct from those of GetItemSupList
        /// and GetDownStamp in the first contract, so both pairs of routes stay independent.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemSupListNew", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemSupListNew(GetItemSupListNewReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetDownStampNew", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetDownStampNew(GetDownStampNewReq req);

        /// <summary>
        /// From GetFreashPrBill through GetFreashPrBillCpReportBill, each route has a request type
        /// of its own. The one shared type is GetFreashPrBillPurchaseBillReq, which
        /// GetFreashPrBillPurchaseBillCls reuses later.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBill", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBill(GetFreashPrBillReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillBranch", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillBranch(GetFreashPrBillBranchReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillStatus", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillStatus(GetFreashPrBillStatusReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateFreashPrBillSystemSet", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateFreashPrBillSystemSet(UpdateFreashPrBillSystemSetReq req);

        /// <summary>
        /// RunErpProcedureCommonFunc and RunErpProcedureCommonFuncForMP share
        /// RunErpProcedureCommonFuncReq. Both routes accept the same body, and only the route
        /// selects the implementation method.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RunErpProcedureCommonFunc", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream RunErpProcedureCommonFunc(RunErpProcedureCommonFuncReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "RunErpProcedureCommonFuncForMP", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream RunErpProcedureCommonFuncForMP(RunErpProcedureCommonFuncReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillPsBranch", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillPsBranch(GetFreashPrBillPsBranchReq req);

        /// <summary>
        /// The Pr and Pi detail routes come in read and insert pairs, each with its own DTO:
        /// GetFreashPrBillPrDetail with InsertFreashPrBillPrDetail, and GetFreashPrBillPiDetail
        /// with InsertFreashPrBillPiDetail.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillPrDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillPrDetail(GetFreashPrBillPrDetailReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertFreashPrBillPrDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertFreashPrBillPrDetail(InsertFreashPrBillPrDetailReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillPiDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillPiDetail(GetFreashPrBillPiDetailReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertFreashPrBillPiDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertFreashPrBillPiDetail(InsertFreashPrBillPiDetailReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateFreashPrBillBranchDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateFreashPrBillBranchDetail(UpdateFreashPrBillBranchDetailReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillPsDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillPsDetail(GetFreashPrBillPsDetailReq req);

        /// <summary>
        /// GetFreashPrBillPurchaseBillReq is also the parameter of GetFreashPrBillPurchaseBillCls,
        /// so the two routes read the same body shape and a change to that type reaches both.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillPurchaseBill", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillPurchaseBill(GetFreashPrBillPurchaseBillReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillPurchaseOrder", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillPurchaseOrder(GetFreashPrBillPurchaseOrderReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillPipsOrder", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillPipsOrder(GetFreashPrBillPipsOrderReq req);

        /// <summary>
        /// InsertFreashPrBillPr and InsertFreashPrBillPips are separate writes with separate DTOs,
        /// also distinct from the detail insert routes above.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertFreashPrBillPr", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertFreashPrBillPr(InsertFreashPrBillPrReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertFreashPrBillPips", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertFreashPrBillPips(InsertFreashPrBillPipsReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillCpReport", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillCpReport(GetFreashPrBillCpReportReq req);

        /// <summary>
        /// UpdateFreashPrBillStatus writes and GetFreashPrBillStatus reads, and each binds its own
        /// type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdateFreashPrBillStatus", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream UpdateFreashPrBillStatus(UpdateFreashPrBillStatusReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillCpReportList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillCpReportList(GetFreashPrBillCpReportListReq req);

        /// <summary>
        /// GetBillShare sits among the FreashPrBill routes but binds its own GetBillShareReq,
        /// unrelated to the FreashPrBill types around it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBillShare", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBillShare(GetBillShareReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillCpReportBill", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillCpReportBill(GetFreashPrBillCpReportBillReq req);

        /// <summary>
        /// CheckItemSubno returns a Stream like every operation here, so the format of any result
        /// flag or message is set by the implementation, not by the contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CheckItemSubno", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream CheckItemSubno(CheckItemSubnoReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPaymentListsPay", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPaymentListsPay(GetPaymentListsPayReq req);

        /// <summary>
        /// PayOrder1 and PayOrder2 reuse MaPrVipCostAndPayReq from Refund1 and Refund2. One body
        /// shape therefore crosses payment and refund routes, and only the route name separates
        /// them.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PayOrder1", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream PayOrder1(MaPrVipCostAndPayReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "PayOrder2", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream PayOrder2(MaPrVipCostAndPayReq req);

        /// <summary>
        /// The parameter type is written with its full namespace. This binds it to the
        /// MaPrInsertStocktakingReq in the merchant assistant request namespace, even if another
        /// imported namespace declared the same name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertStocktaking3", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertStocktaking3(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertStocktakingReq req);

        /// <summary>
        /// MaPrInsertFastStocktakingReq is used without qualification, so that name must resolve to
        /// a single type across the imported namespaces.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertFastStocktaking3", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertFastStocktaking3(MaPrInsertFastStocktakingReq req);

        /// <summary>
        /// This route shares GetFreashPrBillPurchaseBillReq with GetFreashPrBillPurchaseBill. The
        /// Cls suffix in the route is the only difference a caller sends.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillPurchaseBillCls", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillPurchaseBillCls(GetFreashPrBillPurchaseBillReq req);

        /// <summary>
        /// GetTemplateList, GetBranchTemplateList and GetItemTemplateList all bind
        /// BusinessTemplateReq, written with its full namespace. That one DTO must carry whatever
        /// criteria each of the three routes reads.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetTemplateList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetTemplateList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BusinessTemplateReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBranchTemplateList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBranchTemplateList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BusinessTemplateReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetItemTemplateList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetItemTemplateList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BusinessTemplateReq req);

        /// <summary>
        /// InsertBranchArea, GetBranchAreaList and GetBranchAreaDetail share BranchInfoAreaReq. The
        /// same JSON shape carries the data to be inserted as well as the list and detail criteria.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertBranchArea", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertBranchArea(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BranchInfoAreaReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBranchAreaList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBranchAreaList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BranchInfoAreaReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetBranchAreaDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetBranchAreaDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.BranchInfoAreaReq req);

        /// <summary>
        /// The eight routes from here through GetFreashPrBillWaveStatus all bind
        /// FreashPrBillWaveReq, written with its full namespace. A member added to that type
        /// becomes acceptable in every one of them.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillWavelist", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillWavelist(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillWaveDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillWaveDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertFreashPrBillWave", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertFreashPrBillWave(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req);

        /// <summary>
        /// GetfreashPrBillCheckNewRequestBill keeps a lower-case f in both the method and the
        /// route. Literal matching ignores case, so a client that spells it
        /// GetFreashPrBillCheckNewRequestBill still reaches this operation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetfreashPrBillCheckNewRequestBill", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetfreashPrBillCheckNewRequestBill(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req);

        /// <summary>
        /// GetfreashPrBillAddNewRequestBill uses the same wave DTO as the check route above, so the
        /// same body can be posted to both.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetfreashPrBillAddNewRequestBill", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetfreashPrBillAddNewRequestBill(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillWaveListChoose", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillWaveListChoose(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillItemCheck", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillItemCheck(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetFreashPrBillWaveStatus", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetFreashPrBillWaveStatus(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.FreashPrBillWaveReq req);

        /// <summary>
        /// CyraViaPreConsumeCoupon and CyraViaCancelPreConsumeCoupon take the separate types
        /// PreConsumeCouponReqeust and CancelPreConsumeCouponReqeust. Those type names never appear
        /// on the wire, but the member names inside them do.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CyraViaPreConsumeCoupon", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream CyraViaPreConsumeCoupon(PreConsumeCouponReqeust req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CyraViaCancelPreConsumeCoupon", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream CyraViaCancelPreConsumeCoupon(CancelPreConsumeCouponReqeust req);

        /// <summary>
        /// CyraViaCashierLogin binds CashierRegisterZT, and its JSON still arrives under the "req"
        /// key, as for every operation here.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "CyraViaCashierLogin", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream CyraViaCashierLogin(CashierRegisterZT req);

        /// <summary>
        /// GetPreCheckLists, GetPreCheckDetail and GetPreCheckShelfList share PreStockCheckReq, so
        /// one body shape serves all three routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPreCheckLists", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPreCheckLists(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPreCheckDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPreCheckDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckReq req);

        /// <summary>
        /// Within this block, SavePreCheckDetail alone binds SavePreStockCheckReq, so its body can
        /// differ from the shape shared by the neighbouring routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SavePreCheckDetail", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream SavePreCheckDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.SavePreStockCheckReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPreCheckShelfList", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPreCheckShelfList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckReq req);

        /// <summary>
        /// GetPreCheckListsWhenStockTaking, GetPreCheckDetailWhenStockTaking and
        /// UpdatePreCheckShelf share PreStockCheckWhenStockTakingReq. Here one type serves both
        /// reads and the shelf update.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPreCheckListsWhenStockTaking", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPreCheckListsWhenStockTaking(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckWhenStockTakingReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetPreCheckDetailWhenStockTaking", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetPreCheckDetailWhenStockTaking(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckWhenStockTakingReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "UpdatePreCheckShelf", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream UpdatePreCheckShelf(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.PreStockCheckWhenStockTakingReq req);

        /// <summary>
        /// The report group routes for set, condition and data bind three distinct DTOs:
        /// MaPrReportGroupSetReq, MaPrReportGroupConditionReq and
        /// MaPrReportGroupDataCommonProcedureReq.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReportGroupSet", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetReportGroupSet(MaPrReportGroupSetReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReportGroupCondition", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetReportGroupCondition(MaPrReportGroupConditionReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetReportGroupDataCommon", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetReportGroupDataCommon(MaPrReportGroupDataCommonProcedureReq req);

        /// <summary>
        /// InsertDepositMoneyInVipCard binds MaPrInsertVipDepositMoneyReq. It returns a raw Stream,
        /// so how the body signals success or failure is up to the implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertDepositMoneyInVipCard", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertDepositMoneyInVipCard(MaPrInsertVipDepositMoneyReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertAgrpGather", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertAgrpGather(InsertAgrpGatherReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetCookPrint", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetCookPrint(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.CookPrintReq req);

        /// <summary>
        /// FreashPrBill_Insert_itemsup and FreashPrBill_Insert_itemstock keep underscores in their
        /// route literals and bind freashPrBill_insert_itemsupReq and
        /// freashPrBill_insert_itemstockReq. Renaming those C# types does not change the wire
        /// format.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "FreashPrBill_Insert_itemsup", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream FreashPrBill_Insert_itemsup(freashPrBill_insert_itemsupReq req);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "FreashPrBill_Insert_itemstock", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream FreashPrBill_Insert_itemstock(freashPrBill_insert_itemstockReq req);

        /// <summary>
        /// The route literal equals the method name. Renaming InsertOperRoles without touching
        /// UriTemplate changes the operation name but keeps the address.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertOperRoles", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertOperRoles(InsertOperRolesReq req);

        /// <summary>
        /// GetVipCzSuit binds VipCzSuitReq. The type name does not need to mirror the route, and
        /// routing depends only on the template.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "GetVipCzSuit", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream GetVipCzSuit(VipCzSuitReq req);

        /// <summary>
        /// Any operation added to this contract needs its own UriTemplate. Two operations with the
        /// same template and method make the service fail when its host opens.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "InsertPurchaseACBill", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Stream InsertPurchaseACBill(InsertPurchaseACBillReq req);
    }
}
