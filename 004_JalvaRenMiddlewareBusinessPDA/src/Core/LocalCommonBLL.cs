/*
 * Implements IPDAService by handing each incoming request to a per-feature handler object and
 * returning that handler's result unchanged. Nearly every method builds a fresh handler with new,
 * calls one method on it with the request and returns the Stream it produces, so nothing is kept
 * between calls and no call order is required. GetAllItemInfoList is the one dispatcher: it picks
 * a handler from a category string and copies the paging fields into that handler's own request
 * type. MiniProgramCloudOrder is the only method that builds its response itself, logging input
 * and output and turning any exception into a JSON error body. ValidateAccessToken reads the shop
 * key from global settings before delegating.
 */
using JalvaRen.WCF.Contract;
using JalvaRen.Middleware.Business.PDA;
using JalvaRen.Middleware.Business.PDA.Local;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    /// <summary>
    /// Has no fields, so an instance carries nothing from one call to the next. The methods marked
    /// virtual, from GetBitSupcustInfoList through GetSystSystemList, are the only ones a derived
    /// class can override; calls made through IPDAService on a derived instance then reach the
    /// override.
    /// </summary>
    public class LocalCommonBLL : IPDAService 
    {
        /// <summary>
        /// 获取时间戳（获取数据命令参数：“DownStamp”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetRowVersion(DownStampRequset req)
        {
            // A new DownStampLocal is created on every call, as in most methods here.
            // GetRowVersion2 uses the same handler class with its own request type and method, so
            // a change to DownStampLocal can affect both endpoints.
            DownStampLocal bll = new DownStampLocal();
            return bll.GetRowVersion(req);
        }

        /// <summary>
        ///  获取时间戳（只查询数据）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetRowVersion2(DownStampRequset2 req)
        {
            // Same handler class as GetRowVersion, but DownStampRequset2 goes to GetRowVersion2.
            // The two entry points differ only in which handler method receives the request.
            DownStampLocal bll = new DownStampLocal();
            return bll.GetRowVersion2(req);
        }

        /// <summary>
        /// 门店信息（获取数据命令参数：“BitBranchInfo”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitBranchInfoList(BitBranchInfoRequest req)
        {
            // The request is passed through untouched. GetBitBranchInfoListSelfBuy makes the
            // identical call, so both endpoints return the same thing for the same request.
            BitBranchInfoLocal bll = new BitBranchInfoLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 客户信息（获取数据命令参数：“BitClientInfo”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitClientInfoList(BitClientInfoRequest req)
        {
            // BitClientInfoLocal also serves ClientInfoUpload through its Upload method. Only its
            // GetList read path is used here.
            BitClientInfoLocal bll = new BitClientInfoLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 大客户价格（获取数据命令参数：“BitCustPrice”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitCustPriceList(BitCustPriceRequest req)
        {
            // BitCustPriceRequest goes to GetList here. GetCustPriceListForMeltaZo sends the same
            // request type to GetListForMeltaZo on the same handler class.
            BitCustPriceLocal bll = new BitCustPriceLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 商品条码表（获取数据命令参数：“BitItemBarcode”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitItemBarcodeList(BitItemBarcodeRequest req)
        {
            // The barcode branch of GetAllItemInfoList uses this same handler class. That branch
            // calls GetAllItemList with a BitItemBarcodeRequest2 instead of GetList with the full
            // request.
            BitItemBarcodeLocal bll = new BitItemBarcodeLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 商品基本信息（获取数据命令参数：“BitItemInfo”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitItemInfoList(BitItemInfoRequest req)
        {
            // Calls GetItemList, not GetList. BitItemInfoLocal also sits behind the item branch of
            // GetAllItemInfoList, GetItemListByItemNo and GetItemCount, so edits to that class
            // reach all four endpoints.
            BitItemInfoLocal bll = new BitItemInfoLocal();
            return bll.GetItemList(req);
        }

        /// <summary>
        /// 专用-商品资料（获取数据命令参数：“dataList”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetAllItemInfoList(ItemInfoRequest req)
        {
            // The handler is chosen from req.category after it is lowered, so "Item", "ITEM" and
            // "item" all reach the same branch. The category must not be null, because ToLower is
            // called on it directly and would throw NullReferenceException. Each branch builds a
            // new handler-specific request, so any field of req that is not copied is never seen
            // by the handler.
            switch (req.category.ToLower())
            {
                // Worked example: category "Item" with currpageindex 2 and pagesize 500 gives a
                // BitItemInfoRequest2 holding 2, 500 and the caller's sig. branch_no is not copied
                // in this branch.
                case "item": //商品基本信息
                    var Item = new BitItemInfoLocal();
                    return Item.GetAllItemInfoList(new BitItemInfoRequest2
                    {
                        currpageindex = req.currpageindex,
                        pagesize = req.pagesize,
                        sig = req.sig
                    });
                // As in the item branch, only currpageindex, pagesize and sig are carried over,
                // and branch_no is dropped. The unit rows come from
                // BitItemUnitLocal.GetAllItemList.
                case "unit": //商品计量单位表
                    var Unit = new BitItemUnitLocal();
                    return Unit.GetAllItemList(new BitItemUnitRequest2
                    {
                        currpageindex = req.currpageindex,
                        pagesize = req.pagesize,
                        sig = req.sig
                    });
                // Uses the same three-field copy as the item and unit branches. The request is
                // delivered to BitItemBarcodeLocal.GetAllItemList, not to the GetList used by
                // GetBitItemBarcodeList.
                case "barcode": //商品条码表
                    var Barcode = new BitItemBarcodeLocal();
                    return Barcode.GetAllItemList(new BitItemBarcodeRequest2
                    {
                        currpageindex = req.currpageindex,
                        pagesize = req.pagesize,
                        sig = req.sig
                    });
                // This branch also copies branch_no, unlike the item, unit and barcode branches.
                // For category "price", the BitItemPriceRequest2 carries whatever branch_no the
                // caller sent on to GetAllList, together with the paging values and sig.
                case "price": //商场销售商品价格
                    var Price = new BitItemPriceLocal();
                    return Price.GetAllList(new BitItemPriceRequest2
                    {
                        currpageindex = req.currpageindex,
                        pagesize = req.pagesize,
                        branch_no = req.branch_no,
                        sig = req.sig
                    });
                // This and the price branch are the two that forward branch_no. The other copied
                // fields are the same as in the price branch, and the target is
                // BitItemSupLocal.GetAllList.
                case "sup": //商品供应商档案.
                    var Sup = new BitItemSupLocal();
                    return Sup.GetAllList(new BitItemSupRequest2
                    {
                        currpageindex = req.currpageindex,
                        pagesize = req.pagesize,
                        branch_no = req.branch_no,
                        sig = req.sig
                    });
                // Any other category, such as a misspelt "items", lands here. The method then
                // returns null instead of a stream, so whoever consumes the result has to cope
                // with null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// 商场销售商品价格（获取数据命令参数：“BitItemPrice”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitItemPriceList(BitItemPriceRequest req)
        {
            // Takes the full BitItemPriceRequest unchanged. The price branch of GetAllItemInfoList
            // reaches the same handler class through GetAllList with a reduced request.
            BitItemPriceLocal bll = new BitItemPriceLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 会员活动表（获取数据命令参数：“BitItemSmprice”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitItemSmpriceList(BitItemSmpriceRequest req)
        {
            // Plain pass-through to BitItemSmpriceLocal.GetList. No other method here uses this
            // handler class.
            BitItemSmpriceLocal bll = new BitItemSmpriceLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 商品库存（获取数据命令参数：“BitItemStock”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitItemStockList(BitItemStockRequest req)
        {
            // BitItemStockLocal is used only here. The separate GetItemStockList endpoint goes
            // through ItemStockLocal instead.
            BitItemStockLocal bll = new BitItemStockLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 商品供应商档案（获取数据命令参数：“BitItemSup”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitItemSupList(BitItemSupRequest req)
        {
            // Shares BitItemSupLocal with the sup branch of GetAllItemInfoList. GetItemSup and
            // GetItemSupCount use a different class, ItemSupLocal.
            BitItemSupLocal bll = new BitItemSupLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 商品计量单位表（新）（获取数据命令参数：“BitItemUnit”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitItemUnitList(BitItemUnitRequest req)
        {
            // The unit branch of GetAllItemInfoList also reaches this handler class, but through
            // GetAllItemList and a BitItemUnitRequest2.
            BitItemUnitLocal bll = new BitItemUnitLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 付款方式（获取数据命令参数：“BitPaymentInfo”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitPaymentInfoList(BitPaymentInfoRequest req)
        {
            // Pass-through to BitPaymentInfoLocal. GetPayAccount and GetPayAccountSelfBuy read
            // through PayAccountLocal, not through this handler.
            BitPaymentInfoLocal bll = new BitPaymentInfoLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 区域性档案（获取数据命令参数：“BitRegionInfo”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitRegionInfoList(BitRegionInfoRequest req)
        {
            // Forwards the request unchanged to BitRegionInfoLocal.GetList and returns its Stream
            // as-is.
            BitRegionInfoLocal bll = new BitRegionInfoLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 供应商客户定义表（获取数据命令参数：“BitSupcustInfo”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetBitSupcustInfoList(BitSupcustInfoRequest req)
        {
            // The base version only forwards to BitSupcustInfoLocal. A derived service can
            // override this virtual method to replace the lookup.
            BitSupcustInfoLocal bll = new BitSupcustInfoLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 中央工作室采购订单明细表（获取数据命令参数：“CotPurchaseOrderDetail”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetCotPurchaseOrderDetailList(CotPurchaseOrderDetailRequest req)
        {
            // Detail rows come from their own handler, and the matching master rows come from
            // GetCotPurchaseOrderMasterList. The two calls share no object or state.
            CotPurchaseOrderDetailLocal bll = new CotPurchaseOrderDetailLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 中央工作室采购订单主表（获取数据命令参数：“CotPurchaseOrderMaster”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetCotPurchaseOrderMasterList(CotPurchaseOrderMasterRequest req)
        {
            // Master half of the purchase order pair, forwarded unchanged to
            // CotPurchaseOrderMasterLocal.GetList.
            CotPurchaseOrderMasterLocal bll = new CotPurchaseOrderMasterLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 中央工作室销售原单明细表（获取数据命令参数：“CotSalesOrderOriDetail”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetCotSalesOrderOriDetailList(CotSalesOrderOriDetailRequest req)
        {
            // Detail half of the original sales order pair. It has its own handler, separate from
            // the master endpoint below.
            CotSalesOrderOriDetailLocal bll = new CotSalesOrderOriDetailLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 中央工作室销售原单主表（获取数据命令参数：“CotSalesOrderOriMaster”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetCotSalesOrderOriMasterList(CotSalesOrderOriMasterRequest req)
        {
            // Master half of the original sales order pair, forwarded unchanged to
            // CotSalesOrderOriMasterLocal.GetList.
            CotSalesOrderOriMasterLocal bll = new CotSalesOrderOriMasterLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 盘点明细表（获取数据命令参数：“IctCheckInit”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetIctCheckInitList(IctCheckInitRequest req)
        {
            // Pass-through to IctCheckInitLocal.GetList. The stocktaking uploads further down use
            // other handler classes.
            IctCheckInitLocal bll = new IctCheckInitLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 发货单主表（获取数据命令参数：“IctDeliveryMaster”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetIctDeliveryMasterList(IctDeliveryMasterRequest req)
        {
            // Delivery master rows come from IctDeliveryMasterLocal. Detail rows come from a
            // separate call and a separate handler.
            IctDeliveryMasterLocal bll = new IctDeliveryMasterLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 发货单明细表（获取数据命令参数：“IctDeliveryDetail”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetIctDeliveryDetailList(IctDeliveryDetailRequest req)
        {
            // Delivery detail rows, forwarded unchanged to IctDeliveryDetailLocal.GetList.
            IctDeliveryDetailLocal bll = new IctDeliveryDetailLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 配货通知单明细表（获取数据命令参数：“IctTransferOutOriDetail”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetIctTransferOutOriDetailList(IctTransferOutOriDetailRequest req)
        {
            // Transfer-out notice detail rows come from IctTransferOutOriDetailLocal. The master
            // rows are served by the next method.
            IctTransferOutOriDetailLocal bll = new IctTransferOutOriDetailLocal();
            return bll.GetList(req);
        }

        /// <summary>
        ///  配货通知单主表（获取数据命令参数：“IctTransferOutOriMaster”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetIctTransferOutOriMasterList(IctTransferOutOriMasterRequest req)
        {
            // Transfer-out notice master rows, forwarded unchanged to
            // IctTransferOutOriMasterLocal.GetList.
            IctTransferOutOriMasterLocal bll = new IctTransferOutOriMasterLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 特性价格（获取数据命令参数：“PostSpecPrice”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetPostSpecPriceList(PostSpecPriceRequest req)
        {
            // Pass-through to PostSpecPriceLocal.GetList. No other endpoint here uses this
            // handler.
            PostSpecPriceLocal bll = new PostSpecPriceLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 操作员表（获取数据命令参数：“SatOperator”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetSatOperatorList(SatOperatorRequest req)
        {
            // SatOperatorLocal also backs GetSatOperator. That method takes SatOperatorRequest1
            // and calls GetSatOperator instead of GetList.
            SatOperatorLocal bll = new SatOperatorLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 获取操作员信息（获取数据命令参数：“getOperaterInfo”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetSatOperator(SatOperatorRequest1 req)
        {
            // Same handler class as GetSatOperatorList, but with its own request type and handler
            // method.
            SatOperatorLocal bll = new SatOperatorLocal();
            return bll.GetSatOperator(req);
        }

        /// <summary>
        /// 功能授权表（获取数据命令参数：“SatOperGrant”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetSatOperGrantList(SatOperGrantRequest req)
        {
            // Pass-through to SatOperGrantLocal.GetList with the request unchanged.
            SatOperGrantLocal bll = new SatOperGrantLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 系统参数设置表（获取数据命令参数：“SystSystem”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual System.IO.Stream GetSystSystemList(SystSystemRequest req)
        {
            // Pass-through to SystSystemLocal.GetList. It is the last of the virtual methods in
            // the class.
            SystSystemLocal bll = new SystSystemLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 客户购物记录（上传身份证图片到中央系统）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream ClientInfoUpload(BitClientInfo_InsertRequest req)
        {
            // Write path of BitClientInfoLocal. The insert request goes to Upload, and that
            // method's Stream is returned as-is.
            BitClientInfoLocal bll = new BitClientInfoLocal();
            return bll.Upload(req);
        }

        /// <summary>
        /// 门店收货单临时表（总部通知单的收货）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream IctReceivingNoteUpload(IctReceivingNoteRequest req)
        {
            // IctReceivingNoteLocal is used only for this upload. Receiving notes are read through
            // the MasterOri and DetailOri handlers below.
            IctReceivingNoteLocal bll = new IctReceivingNoteLocal();
            return bll.Upload(req);
        }

        /// <summary>
        /// 获取所有的库存
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetItemStockList(ItemStockRequest req)
        {
            // Forwards to ItemStockLocal.GetItemStockList. This is a different handler class from
            // the one behind GetBitItemStockList.
            ItemStockLocal bll = new ItemStockLocal();
            return bll.GetItemStockList(req);
        }

        /// <summary>
        /// 门店收货单临时表（获取数据命令参数：“IctReceivingNoteMasterOri”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetIctReceivingNoteMasterOriList(IctReceivingNoteMasterOriRequest req)
        {
            // Master rows of receiving notes, forwarded unchanged to
            // IctReceivingNoteMasterOriLocal.GetList.
            IctReceivingNoteMasterOriLocal bll = new IctReceivingNoteMasterOriLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 门店收货单临时表（获取数据命令参数：“IctReceivingNoteDetailOri”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetIctReceivingNoteDetailOriList(IctReceivingNoteDetailOriRequest req)
        {
            // Detail rows of receiving notes, served by their own handler class.
            IctReceivingNoteDetailOriLocal bll = new IctReceivingNoteDetailOriLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 获取数据命令参数：“IctPrintCodeUpload”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream IctPrintCodeUpload(IctPrintCodeRequest req)
        {
            // Although its summary reads like a query, the request is handed to
            // IctPrintCodeLocal.Upload.
            IctPrintCodeLocal bll = new IctPrintCodeLocal();
            return bll.Upload(req);
        }

        /// <summary>
        /// 获取vip商品专码价格（获取数据命令参数：“ItemvipSpecPrice”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetItemvipSpecPriceList(ItemvipSpecPriceRequest req)
        {
            // Pass-through to ItemvipSpecPriceLocal.GetList with the request unchanged.
            ItemvipSpecPriceLocal bll = new ItemvipSpecPriceLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 获取PDA管理信息列表（获取数据命令参数：“PdaInfo”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetPdaInfoList(PdaInfoRequest req)
        {
            // PdaInfoLocal also serves GetPdaInfoList2. Here the plain GetList is used.
            PdaInfoLocal bll = new PdaInfoLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 获取PDA管理信息列表（获取数据命令参数：“PdaInfo”）
        /// 如果查出来多条数据，以最新的版本信息为准
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetPdaInfoList2(PdaInfoRequest2 req)
        {
            // Same handler class as GetPdaInfoList, but the request goes to GetList2. Any
            // narrowing of several matching rows happens inside GetList2, not here.
            PdaInfoLocal bll = new PdaInfoLocal();
            return bll.GetList2(req);
        }

        /// <summary>
        /// 零售单明细表原单（获取数据命令参数：“SmtSalesTicketOriDetail”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetSmtSalesTicketOriDetailList(SmtSalesTicketOriDetailRequest req)
        {
            // Retail ticket detail rows, forwarded unchanged to
            // SmtSalesTicketOriDetailLocal.GetList.
            SmtSalesTicketOriDetailLocal bll = new SmtSalesTicketOriDetailLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 零售单主表原单（获取数据命令参数：“SmtSalesTicketOriMaster”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetSmtSalesTicketOriMasterList(SmtSalesTicketOriMasterRequest req)
        {
            // Retail ticket master rows, served by a separate handler from the detail rows.
            SmtSalesTicketOriMasterLocal bll = new SmtSalesTicketOriMasterLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 零售单取消状态更改（单据取消）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream CanceltSalesTicketUpload(CanceltSalesTicketRequest req)
        {
            // Pass-through to CanceltSalesTicketLocal.Upload. The Stream it returns is handed back
            // unchanged.
            CanceltSalesTicketLocal bll = new CanceltSalesTicketLocal();
            return bll.Upload(req);
        }

        /// <summary>
        /// 获取SqlServer服务器时间（用于更新时间戳）
        /// </summary>
        /// <returns></returns>
        public System.IO.Stream GetSqlServerTime()
        {
            // Takes no request at all, so the result depends only on SqlServerTimeLocal.
            SqlServerTimeLocal bll = new SqlServerTimeLocal();
            return bll.GetSqlServerTime();
        }

        /// <summary>
        /// 获取调拨单信息（获取数据命令参数：“BitFhMaster”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitFhMasterList(BitFhMasterRequest req)
        {
            // Transfer master rows, forwarded unchanged to BitFhMasterLocal.GetList.
            BitFhMasterLocal bll = new BitFhMasterLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 获取调拨单明细信息（获取数据命令参数：“BitFhDetail”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitFhDetailList(BitFhDetailRequest req)
        {
            // Transfer detail rows, served by BitFhDetailLocal, which is separate from the master
            // handler.
            BitFhDetailLocal bll = new BitFhDetailLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 调拨单收货（数据命令参数:“IctDeliveryReceiving”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream IctDeliveryReceivingUpload(IctDeliveryReceivingRequest req)
        {
            // Receiving against a transfer is forwarded unchanged to
            // IctDeliveryReceivingLocal.Upload.
            IctDeliveryReceivingLocal bll = new IctDeliveryReceivingLocal();
            return bll.Upload(req);

        }

        /// <summary>
        /// 根据设备IMEI获取机器码（获取命令参数：“GetMachineCode”）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetMachineCode(DeviceInfoRequest req)
        {
            // GetMachineCodeSelfBuy makes this same call with the same DeviceInfoRequest, so the
            // two endpoints behave alike.
            DeviceImeiLocal bll = new DeviceImeiLocal();
            return bll.GetMachineCode(req);
        }

        /// <summary>
        /// 调入申请单主表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetCotTransferMasterList(CotTransferRequestMasterRequest req)
        {
            // One CotTransferRequestLocal class serves both the master and the detail query, but
            // each call builds its own instance.
            CotTransferRequestLocal bll = new CotTransferRequestLocal();
            return bll.GetCotTransferMasterList(req);
        }

        /// <summary>
        /// 调入申请单明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetCotTransferDetailList(CotTransferRequestDetailRequest req)
        {
            // Detail half of the transfer-in request, sent to GetCotTransferDetailList on a fresh
            // CotTransferRequestLocal.
            CotTransferRequestLocal bll = new CotTransferRequestLocal();
            return bll.GetCotTransferDetailList(req);
        }

        /// <summary>
        /// 快速盘点（仅盘点本地库存不足的商品）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream IctFastStocktakingUpload(IctFastStocktakingRequest req)
        {
            // Pass-through to IctFastStocktakingLocal.Upload. The full stocktaking endpoint below
            // uses a different handler class.
            IctFastStocktakingLocal bll = new IctFastStocktakingLocal();
            return bll.Upload(req);
        }

        /// <summary>
        /// 盘点
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream IctStocktakingUpload(IctStocktakingRequest req)
        {
            // Full stocktaking upload, forwarded unchanged to IctStocktakingLocal.Upload.
            IctStocktakingLocal bll = new IctStocktakingLocal();
            return bll.Upload(req);
        }

        /// <summary>
        /// Retail ticket upload that calls WholeSales_Upload on SmtSalesTicketLocal. The wholesale
        /// order endpoint below uses the same class with WholeSalesOrder_Upload.
        /// </summary>
        public System.IO.Stream SmtSalesTicketUpload(SmtSalesTicketRequest req)
        {
            SmtSalesTicketLocal bll = new SmtSalesTicketLocal();
            return bll.WholeSales_Upload(req);
        }

        /// <summary>
        /// 批发销售单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream SmtSalesTicketWholesaleUpload(SmtSalesWholeSalesOrderTicketRequest req)
        {
            // Differs from SmtSalesTicketUpload only in its request type and in calling
            // WholeSalesOrder_Upload.
            SmtSalesTicketLocal bll = new SmtSalesTicketLocal();
            return bll.WholeSalesOrder_Upload(req);
        }

        /// <summary>
        /// Transfer-out upload, forwarded unchanged to IctTransferOutLocal.Upload. Its counterpart,
        /// IctTransferInUpload, uses IctTransferInLocal.
        /// </summary>
        public System.IO.Stream IctTransferOutUpload(IctTransferOutRequest req)
        {
            IctTransferOutLocal bll = new IctTransferOutLocal();
            return bll.Upload(req);
        }

        /// <summary>
        /// 调入
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream IctTransferInUpload(IctTransferInRequest req)
        {
            // Transfer-in upload, forwarded unchanged to IctTransferInLocal.Upload.
            IctTransferInLocal bll = new IctTransferInLocal();
            return bll.Upload(req);
        }

        /// <summary>
        /// 调入申请单新增
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream CotTransferRequestAddUpload(CotTransferRequestAddRequest req)
        {
            // New transfer-in requests go to CotTransferRequestAddLocal. Reading existing requests
            // goes through CotTransferRequestLocal instead.
            CotTransferRequestAddLocal bll = new CotTransferRequestAddLocal();
            return bll.Upload(req);
        }

        /// <summary>
        /// 调入确认
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream IctCancelOrderUpload(IctCancelOrderRequest req)
        {
            // Pass-through to IctCancelOrderLocal.Upload with the request unchanged.
            IctCancelOrderLocal bll = new IctCancelOrderLocal();
            return bll.Upload(req);
        }

        /// <summary>
        /// access_token接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetAccessToken(ApiAccessTokenRequest req)
        {
            // Tokens come from ApiAccessTokenLocal.GetList. ForceUserOffline accepts the same
            // ApiAccessTokenRequest type but sends it to UserLoginStatusLocal.
            ApiAccessTokenLocal bll = new ApiAccessTokenLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 解绑
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream Unbind(JalvaRen.Middleware.Model.PDA.RequestDTO.UnbindRequest req)
        {
            // The fully qualified parameter type selects UnbindRequest from the PDA RequestDTO
            // namespace. AppUserLocal also serves GetAppUserList.
            AppUserLocal bll = new AppUserLocal();
            return bll.Unbind(req);
        }

        /// <summary>
        /// 获取用户列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetAppUserList(AppUserRequest req)
        {
            // Same handler class as Unbind, called through GetAppUserList with a fresh instance.
            AppUserLocal bll = new AppUserLocal();
            return bll.GetAppUserList(req);
        }

        /// <summary>
        /// 获取需要提货的订单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetSsPrPickSale(SsPrPickSaleRequest req)
        {
            // GetSsPrPickSale2 sends the same SsPrPickSaleRequest type to GetList2, so the two
            // endpoints differ only in which handler method selects the orders.
            SsPrPickSaleLocal bll = new SsPrPickSaleLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 获取需要提货的订单列表(只过滤子品)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetSsPrPickSale2(SsPrPickSaleRequest req)
        {
            // Same handler class and request type as GetSsPrPickSale, routed to GetList2.
            SsPrPickSaleLocal bll = new SsPrPickSaleLocal();
            return bll.GetList2(req);
        }

        /// <summary>
        /// 获取批量商品明细数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetItemInfos(SsPrGetItemDetailRequest req)
        {
            // SsPrGetItemDetailLocal.GetList is also behind GetItemDetail and
            // GetItemDetailSelfBuy, so these three endpoints give the same result for the same
            // request.
            SsPrGetItemDetailLocal bll = new SsPrGetItemDetailLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 批量获取商品明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemList(List<SsPrGetItemDetailRequest> req)
        {
            // Batch form: the whole list goes to GetItemList in one call rather than one GetList
            // call per element. Any per-item handling lives in the handler.
            SsPrGetItemDetailLocal bll = new SsPrGetItemDetailLocal();
            return bll.GetItemList(req);
        }

        /// <summary>
        /// 零售开单(普通销售)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream InsertRetail(PosTSalessRequest req)
        {
            // Ordinary retail orders go to LingShouKaiDanUpload. SsPrInsertPosSaleReLocal also
            // handles the self-service, takeaway, refund and member-cost uploads through other
            // methods.
            SsPrInsertPosSaleReLocal bll = new SsPrInsertPosSaleReLocal();
            return bll.LingShouKaiDanUpload(req);
        }

        /// <summary>
        /// 获取商品明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetItemDetail(SsPrGetItemDetailRequest req)
        {
            // Identical call to GetItemInfos and GetItemDetailSelfBuy: same handler class, method
            // and request type.
            SsPrGetItemDetailLocal bll = new SsPrGetItemDetailLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetVipDetail(SsPrGetVipDetailRequest req)
        {
            // SsPrGetVipDetailLocal.GetList is also what GetVipDetailSelfBuy calls, with the same
            // request type.
            SsPrGetVipDetailLocal bll = new SsPrGetVipDetailLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 获取员工信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetCashier(SsPrGetCashierRequest req)
        {
            // Forwards to SsPrGetCashierLocal.GetCashier and returns its Stream unchanged.
            SsPrGetCashierLocal bll = new SsPrGetCashierLocal();
            return bll.GetCashier(req);
        }

        /// <summary>
        /// 收银
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream RegeditCash(SsPrRegeditCashRequest req)
        {
            // Uses SsPrRegeditCashLocal, whereas RegeditCashSelfBuy passes the same
            // SsPrRegeditCashRequest type to SsPrRegeditCashSelfBuyLocal. The endpoint, not the
            // request type, decides which handler runs.
            SsPrRegeditCashLocal bll = new SsPrRegeditCashLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 读取支付方式
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPayAccount(PayAccountRequest req)
        {
            // PayAccountLocal serves both this method and the self-service variant, each through a
            // differently named method.
            PayAccountLocal bll = new PayAccountLocal();
            return bll.GetPayAccount(req);
        }

        /// <summary>
        /// 读取支付方式(自助购)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPayAccountSelfBuy(PayAccountRequest req)
        {
            // Same handler class and request type as GetPayAccount, but routed to
            // GetPayAccountSelfBuy.
            PayAccountLocal bll = new PayAccountLocal();
            return bll.GetPayAccountSelfBuy(req);
        }

        /// <summary>
        /// 提货(查询提货明细)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetCashierList(SsPrGetCashierListRequest req)
        {
            // Pass-through to SsPrGetCashierListLocal.GetList with the request unchanged.
            SsPrGetCashierListLocal bll = new SsPrGetCashierListLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 附加自助购获取指定商品信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetItemDetailPre(SsPrGetItemDetailPreRequest req)
        {
            // The request goes to Upload on SsPrGetItemDetailPreLocal even though the endpoint
            // name reads like a query. That result is returned as-is.
            SsPrGetItemDetailPreLocal bll = new SsPrGetItemDetailPreLocal();
            return bll.Upload(req);
        }

        /// <summary>
        /// 查询收银预付信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream SsPrGetCashlist(SsPrGetCashlistRequest req)
        {
            // Pass-through to SsPrGetCashlistLocal.GetList with the request unchanged.
            SsPrGetCashlistLocal bll = new SsPrGetCashlistLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 刷新支付状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream SsPrRefreshRecheckStatus(SsPrRefreshRecheckStatusRequest req)
        {
            // Calls Process rather than GetList or Upload, and returns the Stream it gives back
            // unchanged.
            SsPrRefreshRecheckStatusLocal bll = new SsPrRefreshRecheckStatusLocal();
            return bll.Process(req);
        }

        /// <summary>
        /// 私有方法
        /// 按商品货号查询chk后的商品基本信息和最低价格
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemListByItemNo(BitItemInfoRequest3 req)
        {
            // BitInfoRequest3 goes to GetItemListByItemNo on the same BitItemInfoLocal class used
            // by GetBitItemInfoList.
            BitItemInfoLocal bll = new BitItemInfoLocal();
            return bll.GetItemListByItemNo(req);
        }

        /// <summary>
        /// 按照指定商品货号数量批量查询bit_item_info数据判断数量是否正确
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemCount(BitItemInfoRequest4 req)
        {
            // Another BitItemInfoLocal entry point: BitItemInfoRequest4 goes to GetItemCount.
            BitItemInfoLocal bll = new BitItemInfoLocal();
            return bll.GetItemCount(req);
        }

        /// <summary>
        /// 批量查询批发折扣/价格单数量是否正确
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetWarehouseItemPriceCount(WarehouseItemPriceCountRequest req)
        {
            // WarehouseItemPriceLocal serves both this count and GetWarehouseItemPrice. The count
            // and the fetch are separate calls with separate handler instances.
            WarehouseItemPriceLocal bll = new WarehouseItemPriceLocal();
            return bll.GetCount(req);
        }

        /// <summary>
        /// 按照传过来的商品条码对应的最新时间戳获取从该时间戳至今的批发价格
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetWarehouseItemPrice(WarehouseItemPriceRequest req)
        {
            // Same handler class as GetWarehouseItemPriceCount, called through GetList.
            WarehouseItemPriceLocal bll = new WarehouseItemPriceLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 商品供应商档案查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemSup(ItemSupRequest req)
        {
            // ItemSupLocal, not BitItemSupLocal, backs this query and its count endpoint.
            ItemSupLocal bll = new ItemSupLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 获取商品供应商档案查询数量
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemSupCount(ItemSupCountRequest req)
        {
            // Count companion to GetItemSup, sent to GetCount on a fresh ItemSupLocal.
            ItemSupLocal bll = new ItemSupLocal();
            return bll.GetCount(req);
        }

        /// <summary>
        /// 获取会员信息(自助购)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetVipDetailSelfBuy(SsPrGetVipDetailRequest req)
        {
            // Identical to GetVipDetail: same handler class, method and request type.
            SsPrGetVipDetailLocal bll = new SsPrGetVipDetailLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 获取商品明细(自助购)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetItemDetailSelfBuy(SsPrGetItemDetailRequest req)
        {
            // Identical call to GetItemDetail and GetItemInfos.
            SsPrGetItemDetailLocal bll = new SsPrGetItemDetailLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 零售开单(自助购)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream InsertRetailSelfBuy(PosTSalessRequest req)
        {
            // Self-service orders go to ZiZhuGouUpload. InsertRetailSelfBuy2 makes the same call
            // with the same PosTSalessRequest type.
            SsPrInsertPosSaleReLocal bll = new SsPrInsertPosSaleReLocal();
            return bll.ZiZhuGouUpload(req);
        }

        /// <summary>
        /// 自助购生成自助购订单【生成自助购订单，获取微信二维码URL】 2.0   第四步 缴款
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream RegeditCashSelfBuy(SsPrRegeditCashRequest req)
        {
            // Same request type as RegeditCash but a separate handler class,
            // SsPrRegeditCashSelfBuyLocal.
            SsPrRegeditCashSelfBuyLocal bll = new SsPrRegeditCashSelfBuyLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 根据设备IMEI获取机器码(自助购)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetMachineCodeSelfBuy(DeviceInfoRequest req)
        {
            // Same call as GetMachineCode: DeviceImeiLocal.GetMachineCode with the same request
            // type.
            DeviceImeiLocal bll = new DeviceImeiLocal();
            return bll.GetMachineCode(req);
        }

        /// <summary>
        /// 门店信息（自助购）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBitBranchInfoListSelfBuy(BitBranchInfoRequest req)
        {
            // Same call as GetBitBranchInfoList: BitBranchInfoLocal.GetList with the same request
            // type.
            BitBranchInfoLocal bll = new BitBranchInfoLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 获取JalvaRen_T_BAGSITEMINFO表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetBagsiteminfo(JalvaRenTBagsiteminfoRequest req)
        {
            // ZzgConfigInfoLocal serves both this lookup and GetSysConfigById.
            ZzgConfigInfoLocal bll = new ZzgConfigInfoLocal();
            return bll.GetBagsiteminfo(req);
        }

        /// <summary>
        /// 获取PDA自助购系统配置本地接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetSysConfigById(JalvaRenTSysConfigRequest req)
        {
            // Same handler class as GetBagsiteminfo, called through GetSysConfigById.
            ZzgConfigInfoLocal bll = new ZzgConfigInfoLocal();
            return bll.GetSysConfigById(req);
        }

        /// <summary>
        /// Forwards to Get on SsPrNewVipLocal. It is the only handler call here whose method is
        /// named just Get.
        /// </summary>
        public System.IO.Stream GetNewVip(SsPrNewVipRequest req)
        {
            SsPrNewVipLocal bll = new SsPrNewVipLocal();
            return bll.Get(req);
        }

        /// <summary>
        /// 获取会员卡类型
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetVipTypeList(SsPrGetVipTypeListRequest req)
        {
            // Pass-through to SsPrGetVipTypeListLocal.GetList with the request unchanged.
            SsPrGetVipTypeListLocal bll = new SsPrGetVipTypeListLocal();
            return bll.GetList(req);
        }

        /// <summary>
        /// 获取inhouse部版本状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetAppVersionStatus(AppVersionStatusRequest req)
        {
            // Forwards to AppVersionStatusLocal.GetAppVersionStatus and returns its Stream
            // unchanged.
            AppVersionStatusLocal bll = new AppVersionStatusLocal();
            return bll.GetAppVersionStatus(req);
        }

        /// <summary>
        /// 用户下线
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream UserOffline(UserLoginStatusRequest req)
        {
            // UserLoginStatusLocal backs UserOffline, ForceUserOffline and GetOnlineUserList, each
            // with its own request type and method.
            UserLoginStatusLocal bll = new UserLoginStatusLocal();
            return bll.UserOffline(req);
        }

        /// <summary>
        /// 顶替掉线(URL中的Access_Token为被限制的Access_Token,system_username）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ForceUserOffline(ApiAccessTokenRequest req)
        {
            // Takes ApiAccessTokenRequest, the same type GetAccessToken uses, but hands it to
            // UserLoginStatusLocal.ForceUserOffline.
            UserLoginStatusLocal bll = new UserLoginStatusLocal();
            return bll.ForceUserOffline(req);
        }

        /// <summary>
        /// 读取用户在线状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetOnlineUserList(UserOnlineStatusRequest1 req)
        {
            // Third UserLoginStatusLocal endpoint, reading through GetOnlineUserList.
            UserLoginStatusLocal bll = new UserLoginStatusLocal();
            return bll.GetOnlineUserList(req);
        }

        /// <summary>
        /// 自助购订单查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetOrderInfoAndPayInfo(MiniProgramRequest req)
        {
            // Unlike the Local handlers, this creates a MiniProgram object from the Remote
            // namespace, named in full, and returns its result directly.
            return new JalvaRen.Middleware.Business.PDA.Remote.MiniProgram().GetOrderInfoAndPayInfo(req);
        }

        /// <summary>
        /// 获取配置的PDA服务接口IP和端口（微服务）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPDAServiceIPAndPort(PDAServiceRequest req)
        {
            // PdaRestfulConfigLocal is built inline and left unreferenced after the call.
            // GetPDAServiceIPAndPort2 takes the same request type.
            return new PdaRestfulConfigLocal().GetPDAServiceIPAndPort(req);
        }

        /// <summary>
        /// 获取配置的PDA服务接口IP和端口(本系统服务)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPDAServiceIPAndPort2(PDAServiceRequest req)
        {
            // Same handler class and request type as GetPDAServiceIPAndPort, routed to the method
            // with the 2 suffix.
            return new PdaRestfulConfigLocal().GetPDAServiceIPAndPort2(req);
        }

        /// <summary>
        ///  自助购基本必须的信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSelfBuyBasicNecessaryInfo(SelfBuyBasicNecessaryInfoRequest req)
        {
            // Built inline like the PDA service lookups, and forwards to
            // GetSelfBuyBasicNecessaryInfo.
            return new SelfBuyBasicNecessaryInfoLocal().GetSelfBuyBasicNecessaryInfo(req);
        }

        /// <summary>
        /// 调拨申请单 -主表查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetTransferRequestMasterList(TransferRequestMasterRequest req)
        {
            // TransferRequestLocal covers the master query, the detail query and
            // TransferRequestUpload, and each call makes its own instance.
            TransferRequestLocal bll = new TransferRequestLocal();
            return bll.GetMasterList(req);
        }

        /// <summary>
        /// 调拨申请单 -明细查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetTransferRequestDetailList(TransferRequestDetailRequest req)
        {
            // Detail query on a fresh TransferRequestLocal, sent to GetDetailList.
            TransferRequestLocal bll = new TransferRequestLocal();
            return bll.GetDetailList(req);
        }

        /// <summary>
        /// 调拨申请单新增
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream TransferRequestUpload(TransferRequestRequest req)
        {
            // Write path of TransferRequestLocal, which calls Upload with the request unchanged.
            TransferRequestLocal bll = new TransferRequestLocal();
            return bll.Upload(req);
        }

        /// <summary>
        /// 查询要货单主表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBegGoodsFormMasterList(BegGoodsFormRequest req)
        {
            // BegGoodsFormRequest serves both the master and the detail query. The handler method,
            // not the request type, picks which rows come back.
            BegGoodsFormLocal bll = new BegGoodsFormLocal();
            return bll.GetMasterList(req);
        }

        /// <summary>
        /// 查询要货单明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBegGoodsFormDetailList(BegGoodsFormRequest req)
        {
            // Same request type as GetBegGoodsFormMasterList, sent to GetDetailList.
            BegGoodsFormLocal bll = new BegGoodsFormLocal();
            return bll.GetDetailList(req);
        }

        /// <summary>
        /// 获取可打印的机器信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPrintSettingSelfBuy(PrintTmpSettingRequest req)
        {
            // PrintSettingLocal is reached by three endpoints that take the same
            // PrintTmpSettingRequest type, each calling a differently named method.
            PrintSettingLocal bll = new PrintSettingLocal();
            return bll.GetPrintSettingSelfBuy(req);
        }

        /// <summary>
        /// Scan-to-buy variant: same request type and handler class as GetPrintSettingSelfBuy,
        /// routed to GetPrintSettingScanQRBuy.
        /// </summary>
        public Stream GetPrintSettingScanQRBuy(PrintTmpSettingRequest req)
        {
            PrintSettingLocal bll = new PrintSettingLocal();
            return bll.GetPrintSettingScanQRBuy(req);
        }

        /// <summary>
        /// Retail order variant of the print setting lookup, routed to
        /// GetPrintSettingLingShouKaiDan.
        /// </summary>
        public Stream GetPrintSettingLingShouKaiDan(PrintTmpSettingRequest req)
        {
            PrintSettingLocal bll = new PrintSettingLocal();
            return bll.GetPrintSettingLingShouKaiDan(req);
        }

        /// <summary>
        /// 查询大客户专项价格（大商客）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCustPriceListForMeltaZo(BitCustPriceRequest req)
        {
            // Same BitCustPriceLocal class and request type as GetBitCustPriceList, but routed to
            // GetListForMeltaZo.
            BitCustPriceLocal bll = new BitCustPriceLocal();
            return bll.GetListForMeltaZo(req);
        }

        #region 会员还款

        /// <summary>
        /// 查询会员还款明细信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetVipPayDetail(VipPayRequest req)
        {
            // VipPayForDWTLocal serves both the detail query and VipPayRecordSync in this region.
            VipPayForDWTLocal bll = new VipPayForDWTLocal();
            return bll.GetVipPayDetail(req);
        }

        /// <summary>
        /// 同步会员还款记录
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream VipPayRecordSync(VipPayInfoRequest req)
        {
            // Same handler class as GetVipPayDetail, called through VipPayRecordSync.
            VipPayForDWTLocal bll = new VipPayForDWTLocal();
            return bll.VipPayRecordSync(req);
        }

        /// <summary>
        /// 获取扇区和明文密码
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSectorAndPwd(SectorAndPwdRequest req)
        {
            // SectorAndPwdLocal is used only here, and the Stream it produces is returned without
            // inspection.
            SectorAndPwdLocal bll = new SectorAndPwdLocal();
            return bll.GetSectorAndPwd(req);
        }

        #endregion 会员还款

        /// <summary>
        /// 退货提交
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetRefundGoodsLst(RefundGoodsRequest req)
        {
            // Refund submission reuses SsPrInsertPosSaleReLocal, the class behind the retail and
            // self-service order uploads, through GetRefundGoodsLst.
            SsPrInsertPosSaleReLocal bll = new SsPrInsertPosSaleReLocal();
            return bll.GetRefundGoodsLst(req);
        }

        /// <summary>
        /// 获取更新会员openid
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream SsPrUpdateVipOpenid(SsPrUpdateVipOpenidRequest req)
        {
            // Calls Update on SsPrUpdateVipOpenidLocal and returns its Stream unchanged.
            SsPrUpdateVipOpenidLocal bll = new SsPrUpdateVipOpenidLocal();
            return bll.Update(req);
        }

        /// <summary>
        /// 获取品代码促销情况
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPromotion(JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO.ItemPriceReq req)
        {
            // GetSingleItemPromotion makes this same GetPromotion call with the same ItemPriceReq
            // type.
            SalePromotionLocal bll = new SalePromotionLocal();
            return bll.GetPromotion(req);
        }

        /// <summary>
        /// 获取单品代码促销情况
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSingleItemPromotion(JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO.ItemPriceReq req)
        {
            //单品代码查询不需要代表折
            SalePromotionLocal bll = new SalePromotionLocal();
            // Forwards exactly as GetPromotion does, with the same handler method and the same
            // request type.
            return bll.GetPromotion(req);
        }

        /// <summary>
        /// 商里通提交下单、会员卡充值(在自助购基础上调整,修改：提交到微信的金额,生成中台记录:實際金額、修改：當前金額，支付方式&第三方微信支付對象字段)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InserOrderAndCost(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrVipCostAndPayReq req)
        {
            // Member cost and order submission goes to VipCostZiZhuGouUpload. The request type
            // comes from the MerchantAssistant model namespace rather than the PDA one.
            SsPrInsertPosSaleReLocal bll = new SsPrInsertPosSaleReLocal();
            return bll.VipCostZiZhuGouUpload(req);
        }

        /// <summary>
        /// Unlike the other promotion endpoints, this returns a typed
        /// ReturnModel&lt;PromotionModel&gt; rather than a Stream, so callers receive an object
        /// instead of an encoded body.
        /// </summary>
        public ReturnModel<JalvaRen.Middleware.Model.Data.Promotion.PromotionModel> GetNewPromotion(JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO.ItemPriceReq2 req)
        {
            SalePromotionLocal bll = new SalePromotionLocal();
            return bll.GetNewPromotion(req);
        }

        #region 自助销售（外卖下单,创建微信订单,返回中台订单和微信url）

        /// <summary>
        /// 获得微信url
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertRetailSelfBuy1(PosTSalessFirstRequest req)
        {
            // First takeaway step: PosTSalessFirstRequest goes to ZiZhuGouUpload1.
            SsPrInsertPosSaleReLocal bll = new SsPrInsertPosSaleReLocal();
            return bll.ZiZhuGouUpload1(req);
        }

        /// <summary>
        /// 自助购下单(外卖)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertRetailSelfBuy2(PosTSalessRequest req)
        {
            // Takeaway order submission uses the same ZiZhuGouUpload call and request type as
            // InsertRetailSelfBuy.
            SsPrInsertPosSaleReLocal bll = new SsPrInsertPosSaleReLocal();
            return bll.ZiZhuGouUpload(req);
        }

        #endregion 自助销售

        /// <summary>
        /// 获取会员额度余额
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCardBalanch(GetCardbalanchReq req)
        {
            // Forwards to SsPrDvippayLocal.GetCardBalanch and returns its Stream unchanged.
            SsPrDvippayLocal bll = new SsPrDvippayLocal();
            return bll.GetCardBalanch(req);
        }

        /// <summary>
        /// 防迷二维码预生成
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream CyraViaPreConsumeCoupon(PreConsumeCouponReqeust req)
        {
            // The coupon pre-consume call goes to the remote CyraViaLogicRemote handler.
            return new JalvaRen.Middleware.Business.PDA.Remote.CyraViaLogicRemote().CyraViaPreConsumeCoupon(req);
        }

        /// <summary>
        /// 中台卡券预取消
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream CyraViaCancelPreConsumeCoupon(CancelPreConsumeCouponReqeust req)
        {
            // This uses the same remote handler type as CyraViaPreConsumeCoupon.
            return new JalvaRen.Middleware.Business.PDA.Remote.CyraViaLogicRemote().CyraViaCancelPreConsumeCoupon(req);
        }

        /// <summary>
        /// 获取智云果微信小程序信息
        /// </summary>
        /// <param name="cloudOrderModel"></param>
        /// <returns></returns>
        public Stream MiniProgramCloudOrder(MPCloudOrderModel cloudOrderModel)
        {
            // The try covers logging, the factory call and encoding. An exception in any of them,
            // not only in DataCall, produces the JSON error body instead of propagating.
            try
            {
                // The incoming model is turned into JSON only for the debug log. DataCall receives
                // the model object itself, not this text.
                LogWriter.Current.WriteText(Common.Component.SupportComponet.Model.AllowLogType.Debug, "Rest_QueryMPCloudOrder数据接口接入传递参数", Common.Component.Common.Imp.JsonHelper.JsonConvertSerialize(cloudOrderModel));
                var businessMPCloudOrder = string.Empty;
                // BusinessFactory.CreateMPCloudOrder supplies the worker object. DataCall receives
                // the model, with null as its second argument, and returns the response as a
                // string.
                businessMPCloudOrder = JalvaRen.Middleware.Business.Data.Factory.BusinessFactory.CreateMPCloudOrder().DataCall(cloudOrderModel, null);
                // Logged before encoding, so the log holds the exact string that is sent back.
                LogWriter.Current.WriteText(Common.Component.SupportComponet.Model.AllowLogType.Debug, "Rest_QueryMPCloudOrder数据接口接入返回值", businessMPCloudOrder);
                // The string is encoded as UTF-8 into a new MemoryStream, which starts at position
                // 0. The receiver can therefore read the whole body without rewinding.
                return new MemoryStream(Encoding.UTF8.GetBytes(businessMPCloudOrder));
            }
            catch (Exception ex)
            {
                // On failure, the full exception is logged at error level before the error
                // response is built.
                LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "调用Wcf_QueryMPCloudOrder数据接口异常", ex);
                // Builds an error result with the DataExceptionGranted code and an empty string as
                // the second Error argument. Its msg is then replaced with the exception message.
                var result = new Common.Component.Common.Model.WCFResult<string>().Error(Common.Component.Common.Model.KmWCFError.DataExceptionGranted, "");
                result.msg = ex.Message;
                // Serialized with ToJson and encoded the same way as the success path, so a Stream
                // comes back whether the call succeeded or failed.
                return new MemoryStream(Encoding.UTF8.GetBytes(result.ToJson()));
            }
        }

        #region 成都商业街的接口，测试环境还没开启

        /// <summary>
        /// 执行ERP功能方法
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream RunErpProcedureCommonFunc(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.RunErpProcedureCommonFuncReq req)
        {
            return null;
        }

        #endregion 成都商业街的接口，测试环境还没开启

        /// <summary>
        /// Returns a typed ReturnModel&lt;string&gt; rather than a Stream. The token is passed
        /// through as received, together with the shop key.
        /// </summary>
        public ReturnModel<string> ValidateAccessToken(string access_token)
        {
            // Each ?. stops at a null link. If the current settings, the settings model or the
            // shop info is missing, ShopKey becomes null instead of an exception being thrown, and
            // that null is passed on.
            var ShopKey = Common.Imp.Sys.SystemSetConfigHelper.Current?.SystemSetModel?.ShopInfo?.ShopKey;

            // A new ApiAccessToken from the PDA HttpRequest namespace performs the check, given
            // the raw token and the shop key read just above.
            return new JalvaRen.Middleware.Data.PDA.HttpRequest.ApiAccessToken().AccessTokenValidate(access_token, ShopKey);
        }
    }

}
