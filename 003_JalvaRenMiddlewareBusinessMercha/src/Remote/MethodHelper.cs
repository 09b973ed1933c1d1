using JalvaRen.Middleware.Data;
using JalvaRen.Middleware.Data.MsSql;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using JalvaRen.Middleware.Model.MerchantAssistant;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Remote
{
    /// <summary>
    /// Each value here is a const string that matches its own field name. Because they are const,
    /// the values are compiled into every assembly that uses them. Changing a value therefore only
    /// takes effect in callers after they are rebuilt.
    /// </summary>
    public static class MethodHelper
    {
        /// <summary>
        ///PDA转单获取商品
        /// </summary>
        public const string GetItemList = "GetItemList";
        /// <summary>
        /// 前端 获取零售单(GetSalesListNew)
        /// </summary>
        public const string GetSalesList = "GetSalesList";
        /// <summary>
        /// 商品转零售单(InsertTicket)
        /// </summary>
        public const string InsertTicket = "InsertTicket";
        /// <summary>
        /// 获取门 店商品信息(GetBranchListNew)
        /// </summary>
        public const string GetBranchList = "GetBranchList";
        /// <summary>
        /// 获取会员列表(GetCustomerList)
        /// </summary>
        public const string GetCustomerList = "GetCustomerList";
        /// <summary>
        /// 获取会员价格(GetCustpriceList)
        /// </summary>
        public const string GetCustpriceList = "GetCustpriceList";
        /// <summary>
        ///pos机 获取某个商品信息(GetItemInfoExt)
        /// </summary>
        public const string GetItemInfoExt = "GetItemInfoExt";
        /// <summary>
        /// 获取供货商列表(GetSupplierList)
        /// </summary>
        public const string GetSupplierList = "GetSupplierList";
        /// <summary>
        ///(InsertTicketReturn)
        /// </summary>
        public const string InsertTicketReturn = "InsertTicketReturn";
        /// <summary>
        /// 查询商品盘点单信息(GetDownStamp)
        /// </summary>
        public const string GetDownStamp = "GetDownStamp";
        /// <summary>
        ///获取零售单详细信息(GetSalesInfo)
        /// </summary>
        public const string GetSalesInfo = "GetSalesInfo";
        /// <summary>
        ///获取零售订单列表(GetSalesOrderList)
        /// </summary>
        public const string GetSalesOrderList = "GetSalesOrderList";
        /// <summary>
        /// 获取零售订单详情(GetSalesOrderInfo)
        /// </summary>
        public const string GetSalesOrderInfo = "GetSalesOrderInfo";
        /// <summary>
        ///获取退货单列表(GetSalesReturnList)
        /// </summary>
        public const string GetSalesReturnList = "GetSalesReturnList";
        /// <summary>
        /// 获取退货单详细信息(GetSalesReturnInfo)
        /// </summary>
        public const string GetSalesReturnInfo = "GetSalesReturnInfo";
        /// <summary>
        ///编辑会员信息
        /// </summary>
        public const string UpdateCustomerInfo = "UpdateCustomerInfo";
        /// <summary>
        /// 获取某个条码的商品列表(GetItemBarcodeList)
        /// </summary>
        public const string GetItemBarcodeList = "GetItemBarcodeList";
        /// <summary>
        /// 获取商品价格(GetItemSmPriceList)
        /// </summary>
        public const string GetItemSmPriceList = "GetItemSmPriceList";
        /// <summary>
        /// 获取商品联系厂家信息(GetItemSupList)
        /// </summary>
        public const string GetItemSupList = "GetItemSupList";
        /// <summary>
        /// 获取零售单详细信息
        /// </summary>
        public const string GetSalesDetail = "GetSalesDetail";
        /// <summary>
        ///pos机 获取某个门店商品价格
        /// </summary>
        public const string GetWarehouseItemPriceList = "GetWarehouseItemPriceList";
        /// <summary>
        ///获取门店操作员列表(GetOperatorList)
        /// </summary>
        public const string GetOperatorList = "GetOperatorList";
        /// <summary>
        /// 获取操作员权限(GetOperGrant)
        /// </summary>
        public const string GetOperGrant = "GetOperGrant";
        /// <summary>
        /// 获取付款方式(GetPaymentList)
        /// </summary>
        public const string GetPaymentList = "GetPaymentList";
        /// <summary>
        ///获取省市列表(GetRegionList)
        /// </summary>
        public const string GetRegionList = "GetRegionList";
        /// <summary>
        /// 获取某个商品单位列表(GetItemUnitList)
        /// </summary>
        public const string GetItemUnitList = "GetItemUnitList";
        /// <summary>
        /// POS机下订单(InsertTicketOrder)
        /// </summary>
        public const string InsertTicketOrder = "InsertTicketOrder";
        /// <summary>
        /// 获取订单原始单据(GetSalesOrderOriList)
        /// </summary>
        public const string GetSalesOrderOriList = "GetSalesOrderOriList";
        /// <summary>
        /// 获取零售单原始单据(GetSalesOriList)
        /// </summary>
        public const string GetSalesOriList = "GetSalesOriList";
        /// <summary>
        /// 根据客户端号返回码(GetMachineCode)
        /// </summary>
        public const string GetMachineCode = "GetMachineCode";
        /// <summary>
        /// 获取sqlserver服务器时间(GetSqlServerTime)
        /// </summary>
        public const string GetSqlServerTime = "GetSqlServerTime";
        /// <summary>
        /// 获取收银员(GetCashier)
        /// </summary>
        public const string GetCashier = "GetCashier";
        /// <summary>
        /// 获取注册码(RegeditCash)
        /// </summary>
        public const string RegeditCash = "RegeditCash";
        /// <summary>
        ///审核零售订单(ApproveSalesOrder)
        /// </summary>
        public const string ApproveSalesOrder = "ApproveSalesOrder";
        /// <summary>
        /// 3.20 获取某个机构、当月特价(GetSpecPrice)
        /// </summary>
        public const string GetSpecPrice = "GetSpecPrice";
        /// <summary>
        ///3.21 获取会员批发毛利率(GetCustomerPifaPriceClassList)
        /// </summary>
        public const string GetCustomerPifaPriceClassList = "GetCustomerPifaPriceClassList";
        /// <summary>
        ///审核零售单(ApproveSales)
        /// </summary>
        public const string ApproveSales = "ApproveSales";
        /// <summary>
        /// 审核零售退单(ApproveSalesReturn)
        /// </summary>
        public const string ApproveSalesReturn = "ApproveSalesReturn";
        /// <summary>
        ///获取系统信息(GetSystemList)
        /// </summary>
        public const string GetSystemList = "GetSystemList";
        /// <summary>
        /// 过滤机构(GetBranchListQuery)
        /// </summary>
        public const string GetBranchListQuery = "GetBranchListQuery";
        /// <summary>
        ///删除零售订单(DiscardSalesOrder)
        /// </summary>
        public const string DiscardSalesOrder = "DiscardSalesOrder";
        /// <summary>
        /// 获取门店要货单列表(GetReceivingNoteList)
        /// </summary>
        public const string GetReceivingNoteList = "GetReceivingNoteList";
        /// <summary>
        /// 获取按门店要货单列表(GetRequestList)
        /// </summary>
        public const string GetRequestList = "GetRequestList";
        /// <summary>
        ///3.32   门店要货单生成(InsertReceivingNote)
        /// </summary>
        public const string InsertReceivingNote = "InsertReceivingNote";
        /// <summary>
        ///5.8生成要货单(InsertRequest)
        /// </summary>
        public const string InsertRequest = "InsertRequest";
        /// <summary>
        ///获取门店要货单详细信息(GetReceivingNoteInfo)
        /// </summary>
        public const string GetReceivingNoteInfo = "GetReceivingNoteInfo";
        /// <summary>
        /// 出货单列表(DsSheetList)
        /// </summary>
        public const string DsSheetList = "DsSheetList";
        /// <summary>
        /// 获取门店要货单列表(GetDeliveryMaster)
        /// </summary>
        public const string GetDeliveryMaster = "GetDeliveryMaster";
        /// <summary>
        ///获取采购单原始单据(GetPurchaseOrderOrilist)
        /// </summary>
        public const string GetPurchaseOrderOrilist = "GetPurchaseOrderOrilist";
        /// <summary>
        ///审核按门店要货单(ApproveRequest)
        /// </summary>
        public const string ApproveRequest = "ApproveRequest";
        /// <summary>
        /// 获取门店退库单列表(GetReceivingReturnList)
        /// </summary>
        public const string GetReceivingReturnList = "GetReceivingReturnList";
        /// <summary>
        ///获取门店退库单详细信息(GetReceivingReturnInfo)
        /// </summary>
        public const string GetReceivingReturnInfo = "GetReceivingReturnInfo";
        /// <summary>
        /// 门店退库单生成(InsertReceivingReturn)
        /// </summary>
        public const string InsertReceivingReturn = "InsertReceivingReturn";
        /// <summary>
        ///获取出库单列表(GetRequestInfo)
        /// </summary>
        public const string GetRequestInfo = "GetRequestInfo";
        /// <summary>
        /// 获取采购单详细信息(GetPurchaseOrderInfo)
        /// </summary>
        public const string GetPurchaseOrderInfo = "GetPurchaseOrderInfo";
        /// <summary>
        /// 出库单生成(InsertTransferOut)
        /// </summary>
        public const string InsertTransferOut = "InsertTransferOut";
        /// <summary>
        ///获取要货单原始单据(GetRequestOrilist)
        /// </summary>
        public const string GetRequestOrilist = "GetRequestOrilist";
        /// <summary>
        /// 查询出货单列表(GetDeliveryList)
        /// </summary>
        public const string GetDeliveryList = "GetDeliveryList";
        /// <summary>
        /// 获取出货单详细信息(GetDeliveryInfo)
        /// </summary>
        public const string GetDeliveryInfo = "GetDeliveryInfo";
        /// <summary>
        /// 获取要货单原始单据(GetReceivingNoteOriinfo)
        /// </summary>
        public const string GetReceivingNoteOriinfo = "GetReceivingNoteOriinfo";
        /// <summary>
        /// 获取门店要货单原始单据(GetReceivingNoteOrilist)
        /// </summary>
        public const string GetReceivingNoteOrilist = "GetReceivingNoteOrilist";
        /// <summary>
        /// 审核门店要货单(ApproveReceivingNote)
        /// </summary>
        public const string ApproveReceivingNote = "ApproveReceivingNote";
        /// <summary>
        ///审核按门店退库单(ApproveReceivingReturn)
        /// </summary>
        public const string ApproveReceivingReturn = "ApproveReceivingReturn";
        /// <summary>
        ///审核按出货单(ApproveDelivery)
        /// </summary>
        public const string ApproveDelivery = "ApproveDelivery";
        /// <summary>
        ///获取出货单原始单据(GetDeliveryOrilist)
        /// </summary>
        public const string GetDeliveryOrilist = "GetDeliveryOrilist";
        /// <summary>
        ///获取门店收货单详细信息(GetDeliveryReceivingInfo)
        /// </summary>
        public const string GetDeliveryReceivingInfo = "GetDeliveryReceivingInfo";
        /// <summary>
        ///2.3.17 获取门店收货单列表(GetDeliveryReceivingList)
        /// </summary>
        public const string GetDeliveryReceivingList = "GetDeliveryReceivingList";
        /// <summary>
        ///2.3.21 审核门店出货单(ApproveDeliveryReceiving)
        /// </summary>
        public const string ApproveDeliveryReceiving = "ApproveDeliveryReceiving";
        /// <summary>
        /// 2.3.22 门店收货单生成(InsertDeliveryReceiving)
        /// </summary>
        public const string InsertDeliveryReceiving = "InsertDeliveryReceiving";
        /// <summary>
        ///获取要货单原始单据(GetCheckInit)
        /// </summary>
        public const string GetCheckInit = "GetCheckInit";
        /// <summary>
        /// 查询移库单详细信息(GetTransferoutInfo)
        /// </summary>
        public const string GetTransferoutInfo = "GetTransferoutInfo";
        /// <summary>
        /// 查询移库单列表(GetTransferoutList)
        /// </summary>
        public const string GetTransferoutList = "GetTransferoutList";
        /// <summary>
        ///获取移库单原始单据(GetTransferoutOrilist)
        /// </summary>
        public const string GetTransferoutOrilist = "GetTransferoutOrilist";
        /// <summary>
        ///审核移库单(ApproveTransferout)
        /// </summary>
        public const string ApproveTransferout = "ApproveTransferout";
        /// <summary>
        /// 2.4.5 获取某个机构出货价格(GetDeliveryspecPrice)
        /// </summary>
        public const string GetDeliveryspecPrice = "GetDeliveryspecPrice";
        /// <summary>
        /// 2.4.6 获取某个机构会员批发毛利率(GetItemdeliveryclasspriceList)
        /// </summary>
        public const string GetItemdeliveryclasspriceList = "GetItemdeliveryclasspriceList";
        /// <summary>
        /// 2.4.7 获取商品出货价格(GetItemdeliverypriceList)
        /// </summary>
        public const string GetItemdeliverypriceList = "GetItemdeliverypriceList";
        /// <summary>
        /// 2.5.2 盘点单生成(InsertStocktaking)
        /// </summary>
        public const string InsertStocktaking = "InsertStocktaking";
        /// <summary>
        /// 2.5.8 获取盘点单详细信息(GetStocktakingInfo)
        /// </summary>
        public const string GetStocktakingInfo = "GetStocktakingInfo";
        /// <summary>
        /// 盘点单列表(GetStocktakingList)
        /// </summary>
        public const string GetStocktakingList = "GetStocktakingList";
        /// <summary>
        /// 入库单生成(InsertTransferIn)
        /// </summary>
        public const string InsertTransferIn = "InsertTransferIn";
        /// <summary>
        ///获取移库单列表(GetTransferinList)
        /// </summary>
        public const string GetTransferinList = "GetTransferinList";
        /// <summary>
        ///获取移库单详细信息GetTransferinInfo
        /// </summary>
        public const string GetTransferinInfo = "GetTransferinInfo";
        /// <summary>
        /// 审核入库单(ApproveTransferin)
        /// </summary>
        public const string ApproveTransferin = "ApproveTransferin";
        /// <summary>
        /// 获取某个商品快速盘点单详细信息(GetFaststocktakingInfo)
        /// </summary>
        public const string GetFaststocktakingInfo = "GetFaststocktakingInfo";
        /// <summary>
        /// 获取快速盘点单列表(GetFaststocktakingList)
        /// </summary>
        public const string GetFaststocktakingList = "GetFaststocktakingList";
        /// <summary>
        /// 快速盘点单生成(InsertFastStocktaking)
        /// </summary>
        public const string InsertFastStocktaking = "InsertFastStocktaking";
        /// <summary>
        /// 根据业务类型返回相关商品厂家信息(GetSupplierListQuery)
        /// </summary>
        public const string GetSupplierListQuery = "GetSupplierListQuery";
        /// <summary>
        /// 打印单生成(InsertPrintCode)
        /// </summary>
        public const string InsertPrintCode = "InsertPrintCode";
        /// <summary>
        /// 查询某类或某品牌下的商品列表(GetPrintCodeList)
        /// </summary>
        public const string GetPrintCodeList = "GetPrintCodeList";
        /// <summary>
        /// 获取打印单详细信息(GetPrintCodeInfo)
        /// </summary>
        public const string GetPrintCodeInfo = "GetPrintCodeInfo";
        /// <summary>
        /// 获取POS商品明细(GetPosItemDetail)
        /// </summary>
        public const string GetPosItemDetail = "GetPosItemDetail";
        /// <summary>
        /// 审核快速盘点单(ApproveFastStocktaking)
        /// </summary>
        public const string ApproveFastStocktaking = "ApproveFastStocktaking";
        /// <summary>
        /// 查公司内商品(ReportItemspec)
        /// </summary>
        public const string ReportItemspec = "ReportItemspec";
        /// <summary>
        /// POS查询会员明细表(GetPosVipDetail)
        /// </summary>
        public const string GetPosVipDetail = "GetPosVipDetail";
        /// <summary>
        ///获取POS商品明细
        /// </summary>
        public const string ReportIteminfo = "ReportIteminfo";
        /// <summary>
        /// 查询门店库存(ReportItemstockBranch)
        /// </summary>
        public const string ReportItemstockBranch = "ReportItemstockBranch";
        /// <summary>
        /// 查询公司库存(ReportItemstock)
        /// </summary>
        public const string ReportItemstock = "ReportItemstock";
        /// <summary>
        /// POS零售单生成(InsertPosSaleRe)
        /// </summary>
        public const string InsertPosSaleRe = "InsertPosSaleRe";
        /// <summary>
        /// 2.7.15、获取pda配置中心列表(GetItemclsList)
        /// </summary>
        public const string GetItemclsList = "GetItemclsList";
        /// <summary>
        /// 2.7.16、获取预售商品中心信息(GetItemDetailPre)
        /// </summary>
        public const string GetItemDetailPre = "GetItemDetailPre";
        /// <summary>
        /// 2.7.17、POS机获取积分信息(GetVipPayDetail)
        /// </summary>
        public const string GetVipPayDetail = "GetVipPayDetail";
        /// <summary>
        /// 2.7.18、储值单生成(InsertVipCost)
        /// </summary>
        public const string InsertVipCost = "InsertVipCost";
        /// <summary>
        ///过滤会员 
        /// </summary>
        public const string GetCustomerListQuery = "GetCustomerListQuery";
        /// <summary>
        /// PDA配置中心
        /// </summary>
        public const string PdaRestfulConfig = "PdaRestfulConfig";
        /// <summary>
        /// The value must stay identical to the field name, like every other entry in this list.
        /// </summary>
        public const string SheetDelete = "SheetDelete";
        /// <summary>
        /// 4.34   查询可调价机构(GetPriceadjustmentBranchList)
        /// </summary>
        public const string GetPriceadjustmentBranchList = "GetPriceadjustmentBranchList";
        /// <summary>
        /// 4.33 查询调价单详细(GetPriceadjustmentInfo)
        /// </summary>
        public const string GetPriceadjustmentInfo = "GetPriceadjustmentInfo";
        /// <summary>
        /// 4.32 查询调价单(GetPriceadjustmentList)
        /// </summary>
        public const string GetPriceadjustmentList = "GetPriceadjustmentList";
        /// <summary>
        /// 4.31调价单(InsertPriceadjustment)
        /// </summary>
        public const string InsertPriceadjustment = "InsertPriceadjustment";
        /// <summary>
        ///4.35 审核调价单(ApprovePriceadjustment)
        /// </summary>
        public const string ApprovePriceadjustment = "ApprovePriceadjustment";
        /// <summary>
        /// 采购单列表
        /// </summary>
        public const string GetPurchaseOrderList = "GetPurchaseOrderList";
        /// <summary>
        /// 采购单审核
        /// </summary>
        public const string ApprovePurchaseOrder = "ApprovePurchaseOrder";
        /// <summary>
        /// 采购单生成
        /// </summary>
        public const string InsertPurchaseOrder = "InsertPurchaseOrder";
        /// <summary>
        /// 获取收货单原始单据(GetDeliveryReceivingOrilist)
        /// </summary>
        public const string GetDeliveryReceivingOrilist = "GetDeliveryReceivingOrilist";
        /// <summary>
        /// 获取门店退调单详细信息(GetDeliveryReturnInfo)
        /// </summary>
        public const string GetDeliveryReturnInfo = "GetDeliveryReturnInfo";
        /// <summary>
        /// 2.3.28 获取门店退调单列表(GetDeliveryReturnList)
        /// </summary>
        public const string GetDeliveryReturnList = "GetDeliveryReturnList";
        /// <summary>
        /// 获取门店退调单原始单据(GetDeliveryReturnOrilist)
        /// </summary>
        public const string GetDeliveryReturnOrilist = "GetDeliveryReturnOrilist";
        /// <summary>
        /// 2.3.30 获取门店退货单退货验收详细信息(GetDeliveryReturnReceivingInfo)
        /// </summary>
        public const string GetDeliveryReturnReceivingInfo = "GetDeliveryReturnReceivingInfo";
        /// <summary>
        /// 2.3.31获取门店退货验收单列表(GetDeliveryReturnReceivingList)
        /// </summary>
        public const string GetDeliveryReturnReceivingList = "GetDeliveryReturnReceivingList";
        /// <summary>
        /// 2.3.32 门店退货验收单生成(InsertDeliveryReturnReceiving)
        /// </summary>
        public const string InsertDeliveryReturnReceiving = "InsertDeliveryReturnReceiving";
        /// <summary>
        /// 2.3.33 审核门店退调单(ApproveDeliveryReturn)
        /// </summary>
        public const string ApproveDeliveryReturn = "ApproveDeliveryReturn";
        /// <summary>
        /// 2.3.34 审核门店退单验收单(ApproveDeliveryReturnReceiving)
        /// </summary>
        public const string ApproveDeliveryReturnReceiving = "ApproveDeliveryReturnReceiving";

        /// <summary>
        ///处理订单并创建缴款单
        /// </summary>
        public const string InserOrderAndCost = "InserOrderAndCost";
        /// <summary>
        /// 订单详细信息
        /// </summary>
        public const string GetOrderDetail = "GetOrderDetail";
        /// <summary>
        /// 获取打印数据
        /// </summary>
        public const string GetItemPrintData = "GetItemPrintData";
        /// <summary>
        /// 获取打印内容列表
        /// </summary>
        public const string GetItemPrintColumn = "GetItemPrintColumn";

        /// <summary>
        /// 获取购物车详细列表
        /// </summary>
        public const string GetShoppingCartList = "GetShoppingCartList";
        #region 2.9 后台基本资料维护


        /// <summary>
        /// 2.9.18判断用户是否有权限
        /// </summary>
        public const string CheckGrantState = "CheckGrantState";

        /// <summary>
        /// 2.9.19获取供应商列表
        /// </summary>
        public const string GetSupList = "GetSupList";
        /// <summary>
        /// 2.9.20编辑供应商信息
        /// </summary>
        public const string UpdateSupInfo = "UpdateSupInfo";

        /// <summary>
        /// 2.9.21获取供应商信息
        /// </summary>
        public const string GetSupDetail = "GetSupDetail";
        /// <summary>
        /// 2.9.22编辑商品分类信息
        /// </summary>
        public const string UpdateItemClsInfo = "UpdateItemClsInfo";

        /// <summary>
        /// 2.9.23获取收银员
        /// </summary>
        public const string GetCashierByCashierNo = "GetCashierByCashierNo";

        /// <summary>
        /// 2.9.24获取操作员
        /// </summary>
        public const string GetOperatorById = "GetOperatorById";
        /// <summary>
        /// 2.9.25 获取商品状态列表
        /// </summary>
        public const string GetItemStatusList = "GetItemStatusList";
        /// <summary>
        /// 2.9.26 获取商品品牌列表
        /// </summary>
        public const string GetItemBrandList = "GetItemBrandList";
        /// <summary>
        /// 2.9.27 获取商品分类列表
        /// </summary>
        public const string GetItemClsList2 = "GetItemClsList2";
        /// <summary>
        /// 2.9.28 添加/编辑商品基本信息
        /// </summary>
        public const string InsertOrUpdateItemInfo = "InsertOrUpdateItemInfo";
        /// <summary>
        /// 2.9.29 获取分销商品列表
        /// </summary>
        public const string GetItemList2 = "GetItemList2";

        /// <summary>
        /// 条码查询：无条码，完全匹配，模糊匹配 
        /// </summary>
        public const string GetAppDBStatus = "GetAppDBStatus";
        /// <summary>
        /// 2.9.34 获取门店商品日志查询列表(GetItemStockInfo)
        /// </summary>
        public const string GetItemStockInfo = "GetItemStockInfo";
        #endregion

        #region 2.10 app操作员缴款接口
        /// <summary>
        /// 3.45.app操作员缴款    GetOperBatchSum
        /// </summary>
        public const string GetOperBatchSum = "GetOperBatchSum";
        /// <summary>
        /// 3.46.查看收银员缴款单     GetOperBatchsumCashierList
        /// </summary>
        public const string GetOperBatchsumCashierList = "GetOperBatchsumCashierList";
        #endregion

        #region 2.11 按单付款接口
        /// <summary>
        /// 2.11.1POS机编辑支付零售单   InsertPosSaleRe1
        /// </summary>
        public const string InsertPosSaleRe1 = "InsertPosSaleRe1";

        /// <summary>
        /// 2.11.2POS机编辑支付零售单  InsertPosSaleRe2
        /// </summary>
        public const string InsertPosSaleRe2 = "InsertPosSaleRe2";
        #endregion

        #region 采购计划
        /// <summary>
        /// 3.49.采购计划报表：GetPurchaseOrderPlanList
        /// </summary>
        public const string GetPurchaseOrderPlanList = "GetPurchaseOrderPlanList";
        /// <summary>
        /// 3.50.采购计划修改：InsertPurchaseOrderPlan
        /// </summary>
        public const string InsertPurchaseOrderPlan = "InsertPurchaseOrderPlan";
        /// <summary>
        /// 3.51.查看采购计划：GetPurchaseOrderPlanInfo
        /// </summary>
        public const string GetPurchaseOrderPlanInfo = "GetPurchaseOrderPlanInfo";
        /// <summary>
        /// 3.52.采购计划转采购订单：InsertPurchaseOrderPlanTransfer
        /// </summary>
        public const string InsertPurchaseOrderPlanTransfer = "InsertPurchaseOrderPlanTransfer";
        /// <summary>
        /// 3.53.过对应门店的要货单信息：GetRequestItemSum
        /// </summary>
        public const string GetRequestItemSum = "GetRequestItemSum";
        /// <summary>
        /// 3.54.盟店商品库存和指定配货中心或门店库
        /// </summary>
        public const string GetDcBranchItemQty = "GetDcBranchItemQty";
        /// <summary>
        /// The value must match the field name. It is grouped under the purchasing-plan region only
        /// by its position in the file.
        /// </summary>
        public const string GetLeagueBranchCredit = "GetLeagueBranchCredit";
        #endregion

        #region 会员管理
        /// <summary>
        /// 3.55.会员信息录入：InsertVipInfo
        /// </summary>
        public const string InsertVipInfo = "InsertVipInfo";
        /// <summary>
        /// 3.56.查看会员信息：GetVipDetail
        /// </summary>
        public const string GetVipDetail = "GetVipDetail";
        /// <summary>
        /// 3.57.获取会员类型：GetVipType
        /// </summary>
        public const string GetVipType = "GetVipType";
        /// <summary>
        /// 3.58.会员列表查询：GetVipList
        /// </summary>
        public const string GetVipList = "GetVipList";
        #endregion

        #region 促销单
        /// <summary>
        /// 3.59.查询促销单列表：GetCounterList
        /// </summary>
        public const string GetCounterList = "GetCounterList";
        /// <summary>
        /// 3.60.查看促销详细内容：GetCounterDetail
        /// </summary>
        public const string GetCounterDetail = "GetCounterDetail";
        /// <summary>
        /// 3.61.新增和编辑促销单：InsertCounterInfo
        /// </summary>
        public const string InsertCounterInfo = "InsertCounterInfo";
        #endregion

        #region app登陆
        /// <summary>
        /// 3.62.登录输入门店时，点击配货中心编辑框获取门店列表：GetBranchList2
        /// </summary>
        public const string GetBranchList2 = "GetBranchList2";
        /// <summary>
        /// 3.63.配货中心要货 通过烟草编码/条形码查询商品 GetPosItemDetailList
        /// </summary>
        public const string GetPosItemDetailList = "GetPosItemDetailList";
        #endregion
        #region 商品管理
        /// <summary>
        /// 3.64商品：获取单位&&查看单位：GetItemUnitList2
        /// </summary>
        public const string GetItemUnitList2 = "GetItemUnitList2";
        /// <summary>
        /// 3.65批次管理单品详情：GetItemSubnoList
        /// </summary>
        public const string GetItemSubnoList = "GetItemSubnoList";
        /// <summary>
        /// 3.66获取采购员：GetClerList
        /// </summary>
        public const string GetClerList = "GetClerList";
        /// <summary>
        /// 3.67商品：编辑单位：UpdateItemUnit
        /// </summary>
        public const string UpdateItemUnit = "UpdateItemUnit";
        /// <summary>
        /// 3.68获取商品修改提交条件列表：GetItemInfo2
        /// </summary>
        public const string GetItemInfo2 = "GetItemInfo2";
        #endregion


        /// <summary>
        /// 3.69退货里面已付款的订单退出了，缓存里的商品也要释放。UpdateWPTOrderStatus
        /// </summary>
        public const string UpdateWPTOrderStatus = "UpdateWPTOrderStatus";


        /// <summary>
        /// 3.70促销单编辑时获取当前清单GetCounterItemList
        /// </summary>
        public const string GetCounterItemList = "GetCounterItemList";

        /// <summary>
        /// 3.71查看对应配货中心或门店权限和资料GetCounterGrant
        /// </summary>
        public const string GetCounterGrant = "GetCounterGrant";

        #region 盘点模块
        /// <summary>
        /// 4.10保质期使用单列表查询GetUseBillList
        /// </summary>
        public const string StockGetUseBillList = "StockGetUseBillList";
        /// <summary>
        /// 4.11查看保质期使用单详细GetUseBillInfo
        /// </summary>
        public const string StockGetUseBillInfo = "StockGetUseBillInfo";
        /// <summary>
        /// 4.12保质期使用生成InsertUseBill
        /// </summary>
        public const string StockInsertUseBill = "StockInsertUseBill";
        /// <summary>
        /// 4.13已报损单列表查询GetReportBadBillList
        /// </summary>
        public const string StockGetReportBadBillList = "StockGetReportBadBillList";
        /// <summary>
        ///4.14查看已报损单详细GetReportBadBillInfo
        /// </summary>
        public const string StockGetReportBadBillInfo = "StockGetReportBadBillInfo";
        /// <summary>
        /// 4.15已报损单生成InsertReportBadBill
        /// </summary>
        public const string StockInsertReportBadBill = "StockInsertReportBadBill";
        /// <summary>
        /// 4.16数量调整及调价列表查询GetOtherBillList4
        /// </summary>
        public const string StockGetOtherBillList = "StockGetOtherBillList";
        /// <summary>
        /// 4.17查看数量调整及调价单详细GetOtherBillInfo4
        /// </summary>
        public const string StockGetOtherBillInfo = "StockGetOtherBillInfo";
        /// <summary>
        /// 4.18数量调整及调价生成InsertOtherBill4
        /// </summary>
        public const string StockInsertOtherBill = "StockInsertOtherBill";
        /// <summary>
        /// 4.19单据审批StockApproveBill
        /// </summary>
        public const string StockApproveBill = "StockApproveBill";
        #endregion

        /// <summary>
        /// 3.75退货单
        /// </summary>
        public const string Refund1 = "Refund1";

        /// <summary>
        /// 3.76退货单
        /// </summary>
        public const string Refund2 = "Refund2";

        /// <summary>
        /// 3.84各类单据列表
        /// </summary>
        public const string StockSheetBriefList = "StockSheetBriefList";


        #region 增加系统收银台
        /// <summary>
        /// This entry has no summary, and the value follows the same name-equals-value rule as the
        /// others.
        /// </summary>
        public const string GetReturnBillDetail = "GetReturnBillDetail";
        /// <summary>
        /// 3.71 查询退单详情
        /// </summary>
        public const string GetReturnBill = "GetReturnBill";
        /// 3.72. 查询零售暂存单中间表单
        public const string GetSaleTicketPay = "GetSaleTicketPay";
        /// 3.73.pda新增 调用生鲜接口
        public const string InsertSaleTicketPay1 = "InsertSaleTicketPay1";
        /// 3.74.pda新增 调用零售接口
        public const string InsertSaleTicketPay2 = "InsertSaleTicketPay2";
        /// 3.75.条码查询无营业品类权限
        public const string GetItemSupListNew = "GetItemSupListNew";
        /// 3.76.商品条码查询零售商品售价
        public const string GetDownStampNew = "GetDownStampNew";

        #endregion

        #region 盟店
        /// <summary>
        /// 配送盟店-获取转单信息
        /// </summary>
        public const string GetSaleTicketPayBill = "GetSaleTicketPayBill";
        /// <summary>
        /// 生鲜请货-数量建议:获取门店毛利库信息
        /// </summary>
        public const string GetFreashPrBill = "GetFreashPrBill";

        /// <summary>
        /// 订单管理-查询 
        /// </summary>
        public const string GetFreashPrBillBranch = "GetFreashPrBillBranch";
        /// <summary>
        /// 订单管理-查询 查询下拉状态
        /// </summary>
        public const string GetFreashPrBillStatus = "GetFreashPrBillStatus";

        /// <summary>
        /// 订单管理-编辑 读取请货单详情
        /// </summary>
        public const string GetFreashPrBillPsBranch = "GetFreashPrBillPsBranch";

        /// <summary>
        /// 订单管理-编辑 读取请货单明细表
        /// </summary>
        public const string GetFreashPrBillPrDetail = "GetFreashPrBillPrDetail";
        /// <summary>
        /// 订单管理-编辑 修改请货单明细表
        /// </summary>
        public const string InsertFreashPrBillPrDetail = "InsertFreashPrBillPrDetail";


        /// <summary>
        /// 订单管理-查看入库作业订单 读取入库作业单明细表 
        /// </summary>
        public const string GetFreashPrBillPiDetail = "GetFreashPrBillPiDetail";
        /// <summary>
        /// 订单管理- 修改入库作业单明细表 
        /// </summary>
        public const string InsertFreashPrBillPiDetail = "InsertFreashPrBillPiDetail";
        /// <summary>
        /// 订单管理-编辑 修改单体下门店表 
        /// </summary>
        public const string UpdateFreashPrBillBranchDetail = "UpdateFreashPrBillBranchDetail";
        /// <summary>
        /// 订单管理-编辑 读取建议订购量明细表 
        /// </summary>
        public const string GetFreashPrBillPsDetail = "GetFreashPrBillPsDetail";

        /// <summary>
        /// 订单管理-订单转发 读取采购单 
        /// </summary>
        public const string GetFreashPrBillPurchaseBill = "GetFreashPrBillPurchaseBill";
        /// <summary>
        /// 订单管理-获取采购单订单 
        /// </summary>
        public const string GetFreashPrBillPurchaseOrder = "GetFreashPrBillPurchaseOrder";

        /// <summary>
        /// 订单管理-获取入库采购明细订单
        /// </summary>
        public const string GetFreashPrBillPipsOrder = "GetFreashPrBillPipsOrder";
        /// <summary>
        /// 订单管理-插入生鲜请货单
        /// </summary>
        public const string InsertFreashPrBillPr = "InsertFreashPrBillPr";
        /// <summary>
        /// 订单管理-插入生鲜入库单
        /// </summary>
        public const string InsertFreashPrBillPips = "InsertFreashPrBillPips";

        /// <summary>
        /// 请货单-统计报表 获取请货单量信息
        /// </summary>
        public const string GetFreashPrBillCpReport = "GetFreashPrBillCpReport";
        /// <summary>
        /// 流程状态
        /// </summary>
        public const string UpdateFreashPrBillStatus = "UpdateFreashPrBillStatus";
        /// <summary>
        /// 订单管理-统计列表
        /// </summary>
        public const string GetFreashPrBillCpReportList = "GetFreashPrBillCpReportList";

        /// <summary>
        /// 获取门店订单分摊系数
        /// </summary>
        public const string GetBillShare = "GetBillShare";
        /// <summary>
        /// 获取请货单信息
        /// </summary>
        public const string GetFreashPrBillCpReportBill = "GetFreashPrBillCpReportBill";
        /// <summary>
        /// /mcancheck
        /// </summary>
        public const string CheckItemSubno = "CheckItemSubno";
        #endregion

        /// <summary>
        /// 3.66	门店获取付款方式
        /// </summary>
        public const string GetPaymentListsPay = "GetPaymentListsPay";
        /// <summary>
        /// 3.67.付款接口订单详情
        /// </summary>
        public const string PayOrder1 = "PayOrder1";
        /// <summary>
        /// 3.68.获取订单详情
        /// </summary>
        public const string PayOrder2 = "PayOrder2";
        /// <summary>
        /// 3.69.支付后调用积分入账，修改支付状态、修改缓存中的商品
        /// </summary>
        public const string VipIntegralPay = "VipIntegralPay";

        /// <summary>
        /// 3.70该完整盘点上传时的判断
        /// </summary>
        public const string InsertFastStocktaking2 = "InsertFastStocktaking2";

        /// <summary>
        ///3.7.104 盘点单生成
        /// </summary>
        public const string InsertStocktaking2 = "InsertStocktaking2";

        /// <summary>
        /// 3.7.106.获取订单付款结果
        /// </summary>
        public const string GetOrderStateResult = "GetOrderStateResult";

        /// <summary>
        /// 3.108	盘点单生成 （升级版）
        /// </summary>
        public const string InsertStocktaking3 = "InsertStocktaking3";

        /// <summary>
        /// 3.109	快速盘点单生成（升级版）
        /// </summary>
        public const string InsertFastStocktaking3 = "InsertFastStocktaking3";

        /// <summary>
        /// 3.110	配货中心获取采购类型对应的采购员编号
        /// </summary>
        public const string GetFreashPrBillPurchaseBillCls = "GetFreashPrBillPurchaseBillCls";

        #region 模板设置
        /// <summary>
        /// 3.111	模板列表     GetTemplateList
        /// </summary>
        public const string GetTemplateList = "GetTemplateList";
        /// <summary>
        /// 3.112	选择门店时的门店模板列表：GetBranchTemplateList
        /// </summary>
        public const string GetBranchTemplateList = "GetBranchTemplateList";
        /// <summary>
        /// 3.114	选择商品时的商品模板列表：GetItemTemplateList
        /// </summary>
        public const string GetItemTemplateList = "GetItemTemplateList";
        /// <summary>
        /// 3.115	生鲜请货单商品明细输入时的商品单位： GetItemUnitListRe
        /// </summary>
        public const string GetItemUnitListRe = "GetItemUnitListRe";
        #endregion

        #region 门店区域设置
        /// <summary>
        /// 3.128	 插入或者编辑门店区域设置      InsertBranchArea
        /// </summary>
        public const string InsertBranchArea = "InsertBranchArea";
        /// <summary>
        /// 3.129	 获取门店区域设置列表      GetBranchAreaList
        /// </summary>
        public const string GetBranchAreaList = "GetBranchAreaList";
        /// <summary>
        /// 3.130	 获取门店区域设置详情      GetBranchAreaDetail
        /// </summary>
        public const string GetBranchAreaDetail = "GetBranchAreaDetail";
        #endregion
        #region 生鲜波次设置
        /// <summary>
        /// 3.131	 获取门店波次设置列表      GetFreashPrBillWavelist
        /// </summary>
        public const string GetFreashPrBillWavelist = "GetFreashPrBillWavelist";
        /// <summary>
        /// 3.132	 获取门店波次设置详情      GetFreashPrBillWaveDetail
        /// </summary>
        public const string GetFreashPrBillWaveDetail = "GetFreashPrBillWaveDetail";
        /// <summary>
        /// 3.133	 波次插入和编辑      InsertFreashPrBillWave
        /// </summary>
        public const string InsertFreashPrBillWave = "InsertFreashPrBillWave";
        /// <summary>
        /// 3.134	 检查请货表单里有没有当日的表单      GetfreashPrBillCheckNewRequestBill
        /// </summary>
        public const string GetfreashPrBillCheckNewRequestBill = "GetfreashPrBillCheckNewRequestBill";
        /// <summary>
        /// 3.133	 请货 tree条码/商品转单       GetfreashPrBillAddNewRequestBill
        /// </summary>
        public const string GetfreashPrBillAddNewRequestBill = "GetfreashPrBillAddNewRequestBill";
        /// <summary>
        /// 3.136	 选择表单时对应波次单的选择 GetFreashPrBillWaveListChoose
        /// </summary>
        public const string GetFreashPrBillWaveListChoose = "GetFreashPrBillWaveListChoose";
        /// <summary>
        /// 3.137	 选择表单时的按门店商品编码请货 GetFreashPrBillItemCheck
        /// </summary>
        public const string GetFreashPrBillItemCheck = "GetFreashPrBillItemCheck";
        /// <summary>
        ///3.138	 查询参加波次的门店列表 GetFreashPrBillWaveStatus
        /// </summary>
        public const string GetFreashPrBillWaveStatus = "GetFreashPrBillWaveStatus";
        #endregion


        #region 中台批次 优惠券
        /// <summary>
        /// 3.142 预消费优惠券
        /// </summary>
        public const string CyraViaPreConsumeCoupon = "CyraViaPreConsumeCoupon";

        /// <summary>
        /// 3.144 取消预消费优惠券
        /// </summary>
        public const string CyraViaCancelPreConsumeCoupon = "CyraViaCancelPreConsumeCoupon";

        /// <summary>
        /// 3.149 中台收银登录
        /// </summary>
        public const string CyraViaCashierLogin = "CyraViaCashierLogin";
        #endregion


        /// <summary>
        /// 3.150 生鲜请货参数设置GetFreashPrBillSystemSet
        /// </summary>
        public const string GetFreashPrBillSystemSet = "GetFreashPrBillSystemSet";


        /// <summary>
        /// 3.151 插入更新数据库的系统配置UpdateFreashPrBillSystemSet
        /// </summary>
        public const string UpdateFreashPrBillSystemSet = "UpdateFreashPrBillSystemSet";

        /// <summary>
        /// 3.152 调用存储过程的公共接口RunErpProcedureCommonFunc
        /// </summary>
        public const string RunErpProcedureCommonFunc = "RunErpProcedureCommonFunc";

        #region 生鲜仓DC使用货架功能

        /// <summary>
        /// 3.153 获取FreashPrPreCheck单据列表
        /// </summary>
        public const string GetPreCheckLists = "GetPreCheckLists";

        /// <summary>
        /// 3.154 FreashPrPreCheck报备详来及补登记功能
        /// </summary>
        public const string GetPreCheckDetail = "GetPreCheckDetail";

        /// <summary>
        /// 3.155 FreashPrPreCheck报备详情更新
        /// </summary>
        public const string SavePreCheckDetail = "SavePreCheckDetail";

        /// <summary>
        /// 3.156 获取货架
        /// </summary>
        public const string GetPreCheckShelfList = "GetPreCheckShelfList";

        /// <summary>
        /// 3.157 返回汇总需要返回的字段
        /// </summary>
        public const string GetReportGroupSet = "GetReportGroupSet";

        /// <summary>
        /// 3.158 返回汇总需要选择的条件
        /// </summary>
        public const string GetReportGroupCondition = "GetReportGroupCondition";

        /// <summary>
        /// 3.159 获取FreashPrPreCheck单据列表 2017-08-16 stockTaking调用
        /// </summary>
        public const string GetPreCheckListsWhenStockTaking = "GetPreCheckListsWhenStockTaking";

        /// <summary>
        /// 3.160 FreashPrPreCheck报备详来及补登记功能 2017-08-16 stockTaking调用
        /// </summary>
        public const string GetPreCheckDetailWhenStockTaking = "GetPreCheckDetailWhenStockTaking";
        /// <summary>
        /// 3.161 定位进度更新
        /// </summary>
        public const string UpdatePreCheckShelf = "UpdatePreCheckShelf";
        #endregion

    }
}
