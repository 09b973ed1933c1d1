/*
 * Routes each call of the PDA service contract to a matching remote class and hands that class's
 * result straight back, usually as a Stream. Most methods build a new remote object per call and
 * the class has no fields, so no state is shared between calls or threads here. Downloads mostly
 * go through a remote GetList and uploads through Upload; some methods call a differently named
 * remote method instead. GetAllItemInfoList picks a remote by a category string. VipPayRecordSync
 * builds its response body itself by serializing a result model to JSON in memory.
 */
using JalvaRen.WCF.Contract;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    /// <summary>
    /// Implements the IPDAService contract, so the methods that serve it must keep the signatures
    /// the contract declares. The virtual members can be overridden by a subclass that wants to
    /// change one route while keeping all the others.
    /// </summary>
    public class RemoteCommonBLL : IPDAService
    {
        /// <summary>
        /// 进行时间戳比对
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetRowVersion(DownStampRequset req)
        {
            // A new DownStampRemote is created for this call. The timestamp comparison and the
            // content of the returned stream are decided inside that remote, not here.
            var remote = new DownStampRemote();
            return remote.GetRowVersion(req);
        }

        /// <summary>
        /// Second form of the timestamp check. It takes DownStampRequset2 and calls GetRowVersion2
        /// on its own new DownStampRemote, so the two forms can change independently of each other.
        /// </summary>
        public System.IO.Stream GetRowVersion2(DownStampRequset2 req)
        {
            var remote = new DownStampRemote();
            return remote.GetRowVersion2(req);
        }

        /// <summary>
        /// 获取limit分页查询后分店列
        /// </summary>
        /// <param name="req">获取分店的req</param>
        /// <returns></returns>
        public Stream GetBitBranchInfoList(BitBranchInfoRequest req)
        {
            // The paged branch list comes straight from BitBranchInfoRemote.GetList.
            // GetBitBranchInfoListSelfBuy takes the same path with the same request type, so a
            // change to that remote changes both entry points.
            var remote = new BitBranchInfoRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 客户列表
        /// </summary>
        /// <param name="req">客户信息列表同步数据协议数据</param>
        /// <returns>客户列表</returns>
        public Stream GetBitClientInfoList(BitClientInfoRequest req)
        {
            // BitClientInfoRemote serves both this download and ClientInfoUpload, through GetList
            // and Upload respectively.
            var remote = new BitClientInfoRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 客户品牌价格表
        /// </summary>
        /// <param name="req">客户信息列表品牌价格同步数据协议</param>
        /// <returns>客户品牌价格列表</returns>
        public Stream GetBitCustPriceList(BitCustPriceRequest req)
        {
            // BitCustPriceRemote is also used by GetCustPriceListForMeltaZo, which calls
            // GetListForMeltaZo rather than GetList with the same request type.
            var remote = new BitCustPriceRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 商品品规对照列表
        /// </summary>
        /// <param name="req">商品品规数据全量同步协议</param>
        /// <returns>商品品规数据列表</returns>
        public Stream GetBitItemBarcodeList(BitItemBarcodeRequest req)
        {
            // The plain barcode request goes to GetList. The "barcode" branch of
            // GetAllItemInfoList uses a separate request type and calls GetAllItemList on its own
            // instance.
            var remote = new BitItemBarcodeRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 商品信息列表
        /// </summary>
        /// <param name="req">商品信息列表同步请求协议</param>
        /// <returns>商品信息列表响应</returns>
        public Stream GetBitItemInfoList(BitItemInfoRequest req)
        {
            // This route calls GetItemList, not GetList. The same remote class also serves the
            // "item" branch of GetAllItemInfoList, GetItemListByItemNo and GetItemCount.
            var remote = new BitItemInfoRemote();
            return remote.GetItemList(req);
        }

        /// <summary>
        /// 获取商品全数据列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetAllItemInfoList(ItemInfoRequest req)
        {
            // Matching uses the lower-cased category, so "Item" and "ITEM" both select "item".
            // ToLower follows the current culture. A null category throws NullReferenceException
            // before any remote is created.
            switch (req.category.ToLower())
            {
                case "item":
                    // For the item, unit and barcode cases only currpageindex, pagesize and sig
                    // are copied into the typed request. branch_no is carried over only in the
                    // price and sup cases below.
                    BitItemInfoRequest2 req2 = new BitItemInfoRequest2
                    {
                        currpageindex = req.currpageindex,
                        pagesize = req.pagesize,
                        sig = req.sig
                    };
                    // The item remote's full list is reached through GetAllItemInfoList, while the
                    // unit and barcode remotes use GetAllItemList.
                    return new BitItemInfoRemote().GetAllItemInfoList(req2);
                case "unit":
                    BitItemUnitRequest2 req3 = new BitItemUnitRequest2
                    {
                        currpageindex = req.currpageindex,
                        pagesize = req.pagesize,
                        sig = req.sig
                    };
                    // Unit rows are paged with the same currpageindex and pagesize the caller
                    // sent, with no defaulting here.
                    return new BitItemUnitRemote().GetAllItemList(req3);
                case "barcode":
                    BitItemBarcodeRequest2 req4 = new BitItemBarcodeRequest2
                    {
                        currpageindex = req.currpageindex,
                        pagesize = req.pagesize,
                        sig = req.sig
                    };
                    return new BitItemBarcodeRemote().GetAllItemList(req4);
                case "price":
                    // Example: category "Price" with currpageindex 2, pagesize 50 and a branch_no
                    // becomes a BitItemPriceRequest2 carrying those same three values plus sig. It
                    // then goes to BitItemPriceRemote.GetAllList.
                    BitItemPriceRequest2 req5 = new BitItemPriceRequest2
                    {
                        currpageindex = req.currpageindex,
                        pagesize = req.pagesize,
                        branch_no = req.branch_no,
                        sig = req.sig
                    };
                    return new BitItemPriceRemote().GetAllList(req5);
                case "sup":
                    // Same shape as the price case, including branch_no, sent to
                    // BitItemSupRemote.GetAllList.
                    BitItemSupRequest2 req6 = new BitItemSupRequest2
                    {
                        currpageindex = req.currpageindex,
                        pagesize = req.pagesize,
                        branch_no = req.branch_no,
                        sig = req.sig
                    };
                    return new BitItemSupRemote().GetAllList(req6);
            }
            // A category that matches no case, such as "stock", falls out of the switch and the
            // method returns null instead of a stream. Callers of this route must handle a null
            // result.
            return null;
        }

        /// <summary>
        /// 符合本分店的商品价格表
        /// </summary>
        /// <param name="req">商品价格表同步请求协议</param>
        /// <returns>商品价格表</returns>
        public Stream GetBitItemPriceList(BitItemPriceRequest req)
        {
            // The branch-filtered price list uses GetList. The "price" case of GetAllItemInfoList
            // uses GetAllList on the same remote class.
            var remote = new BitItemPriceRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 商品会员折扣信息
        /// </summary>
        /// <param name="req">商品会员折扣信息全量同步协议</param>
        /// <returns>商品会员折扣列表</returns>
        public Stream GetBitItemSmpriceList(BitItemSmpriceRequest req)
        {
            // Member discount rows come from BitItemSmpriceRemote. No filtering or paging is
            // applied at this layer.
            var remote = new BitItemSmpriceRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 商品分店对照表同步
        /// </summary>
        /// <param name="req">商品分店对照表同步请求协议</param>
        /// <returns>符合本分店的商品分店对照表后分页的列表</returns>
        public Stream GetBitItemStockList(BitItemStockRequest req)
        {
            // BitItemStockRemote is a different class from ItemStockRemote, which serves the
            // real-time stock route GetItemStockList.
            var remote = new BitItemStockRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 商品指定供应商
        /// </summary>
        /// <param name="req">商品指定供应商协议</param>
        /// <returns>商品指定供应商列表</returns>
        public Stream GetBitItemSupList(BitItemSupRequest req)
        {
            // BitItemSupRemote handles this list and the "sup" case of GetAllItemInfoList.
            // ItemSupRemote, used by GetItemSup and GetItemSupCount, is a separate class.
            var remote = new BitItemSupRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 商品单位同步到手机
        /// </summary>
        /// <param name="req">手机端商品单位协议</param>
        /// <returns></returns>
        public Stream GetBitItemUnitList(BitItemUnitRequest req)
        {
            // The unit list uses GetList here, while the "unit" case of GetAllItemInfoList calls
            // GetAllItemList.
            var remote = new BitItemUnitRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 支付信息
        /// </summary>
        /// <param name="req">支付信息协议</param>
        /// <returns>支付列表</returns>
        public Stream GetBitPaymentInfoList(BitPaymentInfoRequest req)
        {
            var remote = new BitPaymentInfoRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 区域列表
        /// </summary>
        /// <param name="req">区域请求协议</param>
        /// <returns>区域列表</returns>
        public Stream GetBitRegionInfoList(BitRegionInfoRequest req)
        {
            var remote = new BitRegionInfoRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 门店供应商客户列表
        /// </summary>
        /// <param name="req">门店供应商客户请求协议</param>
        /// <returns>门店供应商客户列表</returns>
        public Stream GetBitSupcustInfoList(BitSupcustInfoRequest req)
        {
            var remote = new BitSupcustInfoRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 采购询价单明细
        /// </summary>
        /// <param name="req">采购询价单明细请求协议</param>
        /// <returns>采购询价单明细列表</returns>
        public Stream GetCotPurchaseOrderDetailList(CotPurchaseOrderDetailRequest req)
        {
            // Purchase detail and master lists use separate remotes and separate requests. Nothing
            // at this layer links a detail page to its master rows.
            var remote = new CotPurchaseOrderDetailRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 采购询价单主表同步
        /// </summary>
        /// <param name="req">采购询价单主表同步</param>
        /// <returns>采购询价单主表列表</returns>
        public Stream GetCotPurchaseOrderMasterList(CotPurchaseOrderMasterRequest req)
        {
            var remote = new CotPurchaseOrderMasterRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 批发商订单明细表
        /// </summary>
        /// <param name="req">批发商订单明细表协议</param>
        /// <returns>批发商订单明细表协议</returns>
        public Stream GetCotSalesOrderOriDetailList(CotSalesOrderOriDetailRequest req)
        {
            // Wholesaler order detail and master are likewise fetched through two independent
            // remotes.
            var remote = new CotSalesOrderOriDetailRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 批发商订单主表
        /// </summary>
        /// <param name="req">批发商订单主表协议</param>
        /// <returns>批发商订单主表协议</returns>
        public Stream GetCotSalesOrderOriMasterList(CotSalesOrderOriMasterRequest req)
        {
            var remote = new CotSalesOrderOriMasterRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 盘点初表 
        /// </summary>
        /// <param name="req">盘点初表协议</param>
        /// <returns>盘点初表列表</returns>
        public Stream GetIctCheckInitList(IctCheckInitRequest req)
        {
            var remote = new IctCheckInitRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 配送主表
        /// </summary>
        /// <param name="req">配送主表协议</param>
        /// <returns>验收明细表列表</returns>
        public Stream GetIctDeliveryMasterList(IctDeliveryMasterRequest req)
        {
            // Delivery master and delivery detail come from IctDeliveryMasterRemote and
            // IctDeliveryDetailRemote respectively, each with its own request.
            var remote = new IctDeliveryMasterRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 配送验收明细表
        /// </summary>
        /// <param name="req">配送验收明细表接口协议</param>
        /// <returns>配送验收明细表列表</returns>
        public Stream GetIctDeliveryDetailList(IctDeliveryDetailRequest req)
        {
            var remote = new IctDeliveryDetailRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 商品调拨出入库记录明细表
        /// </summary>
        /// <param name="req">商品调拨出入库记录明细表协议</param>
        /// <returns>商品调拨出入库记录明细表</returns>
        public Stream GetIctTransferOutOriDetailList(IctTransferOutOriDetailRequest req)
        {
            // Transfer-out records are read here through two remotes, one for detail and one for
            // master. Uploads go through IctTransferOutUpload.
            var remote = new IctTransferOutOriDetailRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 商品调拨出入库记录主表
        /// </summary>
        /// <param name="req">商品调拨出入库记录主表协议</param>
        /// <returns>商品调拨出入库记录主表</returns>
        public Stream GetIctTransferOutOriMasterList(IctTransferOutOriMasterRequest req)
        {
            var remote = new IctTransferOutOriMasterRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 获取商品特价表
        /// </summary>
        /// <param name="req">商品特价表请求协议</param>
        /// <returns>商品特价表</returns>
        public Stream GetPostSpecPriceList(PostSpecPriceRequest req)
        {
            var remote = new PostSpecPriceRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 操作员列表
        /// </summary>
        /// <param name="req">操作员协议</param>
        /// <returns>操作员列表</returns>
        public Stream GetSatOperatorList(SatOperatorRequest req)
        {
            // SatOperatorRemote serves this list and GetSatOperator. The token lookup uses the
            // separate SatOperatorRequest1 type and method.
            var remote = new SatOperatorRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 通过token获取操作员信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSatOperator(SatOperatorRequest1 req)
        {
            var remote = new SatOperatorRemote();
            return remote.GetSatOperator(req);
        }

        /// <summary>
        /// 操作员权限列表
        /// </summary>
        /// <param name="req">操作员权限接口协议</param>
        /// <returns>操作员权限列表</returns>
        public Stream GetSatOperGrantList(SatOperGrantRequest req)
        {
            // Operator grants come from SatOperGrantRemote, separate from the operator list
            // itself.
            var remote = new SatOperGrantRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 系统类型列表
        /// </summary>
        /// <param name="req">系统类型接口协议</param>
        /// <returns>系统类型列表</returns>
        public virtual Stream GetSystSystemList(SystSystemRequest req)
        {
            // Virtual, like the other members declared virtual below, so a subclass can replace
            // this single route.
            var remote = new SystSystemRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 客户信息列表上传
        /// </summary>
        /// <param name="req">客户信息列表上传协议</param>
        /// <returns>客户信息列表上传响应协议</returns>
        public virtual Stream ClientInfoUpload(BitClientInfo_InsertRequest req)
        {
            // Upload goes through the same remote class that serves GetBitClientInfoList, using
            // its Upload method.
            var remote = new BitClientInfoRemote();
            return remote.Upload(req);
        }

        /// <summary>
        /// 入库单上传
        /// </summary>
        /// <param name="req">入库单上传协议</param>
        /// <returns>入库单上传响应协议</returns>
        public virtual Stream IctReceivingNoteUpload(IctReceivingNoteRequest req)
        {
            // Receiving notes are uploaded through IctReceivingNoteRemote. The two read routes
            // below use the separate master and detail Ori remotes.
            var remote = new IctReceivingNoteRemote();
            return remote.Upload(req);
        }

        /// <summary>
        /// 商品实时库存信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual Stream GetItemStockList(ItemStockRequest req)
        {
            // Real-time stock calls GetItemStockList on ItemStockRemote rather than a GetList
            // method.
            var remote = new ItemStockRemote();
            return remote.GetItemStockList(req);
        }

        /// <summary>
        /// 采购入库单主表
        /// </summary>
        /// <param name="req">采购入库单主表类请求协议</param>
        /// <returns>采购入库单主表</returns>
        public virtual Stream GetIctReceivingNoteMasterOriList(IctReceivingNoteMasterOriRequest req)
        {
            var remote = new IctReceivingNoteMasterOriRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 采购入库单明细表
        /// </summary>
        /// <param name="req">采购入库单明细表类请求协议</param>
        /// <returns>采购入库单明细表</returns>
        public virtual Stream GetIctReceivingNoteDetailOriList(IctReceivingNoteDetailOriRequest req)
        {
            var remote = new IctReceivingNoteDetailOriRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// Print codes are uploaded through IctPrintCodeRemote.Upload, and its stream is returned
        /// unchanged.
        /// </summary>
        public virtual Stream IctPrintCodeUpload(IctPrintCodeRequest req)
        {
            var remote = new IctPrintCodeRemote();
            return remote.Upload(req);
        }

        public virtual Stream GetItemvipSpecPriceList(ItemvipSpecPriceRequest req)
        {
            var remote = new ItemvipSpecPriceRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 获取PDA版本列表
        /// </summary>
        /// <param name="req">PDA版本列表请求协议</param>
        /// <returns>PDA版本列表</returns>
        public virtual Stream GetPdaInfoList(PdaInfoRequest req)
        {
            // PdaInfoRemote serves both version routes, GetList here and GetList2 in
            // GetPdaInfoList2, with different request types.
            var remote = new PdaInfoRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 获取APP最新版本信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual Stream GetPdaInfoList2(PdaInfoRequest2 req)
        {
            var remote = new PdaInfoRemote();
            return remote.GetList2(req);
        }

        /// <summary>
        /// Sales ticket detail and master are read through two separate remotes. Cancelling goes
        /// through CanceltSalesTicketUpload.
        /// </summary>
        public Stream GetSmtSalesTicketOriDetailList(SmtSalesTicketOriDetailRequest req)
        {
            var remote = new SmtSalesTicketOriDetailRemote();
            return remote.GetList(req);
        }

        public Stream GetSmtSalesTicketOriMasterList(SmtSalesTicketOriMasterRequest req)
        {
            var remote = new SmtSalesTicketOriMasterRemote();
            return remote.GetList(req);
        }

        public Stream CanceltSalesTicketUpload(CanceltSalesTicketRequest req)
        {
            var remote = new CanceltSalesTicketRemote();
            return remote.Upload(req);
        }

        /// <summary>
        /// 取sqlServer时间
        /// </summary>
        /// <returns></returns>
        public Stream GetSqlServerTime()
        {
            // The only route here without a request parameter. Everything comes from
            // SqlServerTimeRemote.GetSqlServerTime.
            var remote = new SqlServerTimeRemote();
            return remote.GetSqlServerTime();
        }

        /// <summary>
        /// Master and detail for this pair use the remotes BitFhMasterRemote and BitFhDetailRemote,
        /// one for each request type.
        /// </summary>
        public Stream GetBitFhMasterList(BitFhMasterRequest req)
        {
            var remote = new BitFhMasterRemote();
            return remote.GetList(req);
        }

        public Stream GetBitFhDetailList(BitFhDetailRequest req)
        {
            var remote = new BitFhDetailRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 配送验收单上传
        /// </summary>
        /// <param name="req">MES配送验收单上传服务集成</param>
        /// <returns>MES配送验收单上传响应</returns>
        public Stream IctDeliveryReceivingUpload(IctDeliveryReceivingRequest req)
        {
            // Delivery receiving uploads go to IctDeliveryReceivingRemote.Upload.
            var remote = new IctDeliveryReceivingRemote();
            return remote.Upload(req);
        }

        /// <summary>
        /// 获取手机的机器码-需要REST服务请求
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetMachineCode(DeviceInfoRequest req)
        {
            // GetMachineCodeSelfBuy takes this same path with the same request type, so the two
            // cannot differ unless one is changed.
            var remote = new DeviceImeiRemote();
            return remote.GetMachineCode(req);
        }

        /// <summary>
        /// PDA获取调拨申请单主表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCotTransferMasterList(CotTransferRequestMasterRequest req)
        {
            // Master and detail both use CotTransferRequestRemote, each on a new instance. That
            // class is distinct from TransferRequestRemote used further down.
            var remote = new CotTransferRequestRemote();
            return remote.GetCotTransferMasterList(req);
        }

        public Stream GetCotTransferDetailList(CotTransferRequestDetailRequest req)
        {
            var remote = new CotTransferRequestRemote();
            return remote.GetCotTransferDetailList(req);
        }

        /// <summary>
        /// Fast stocktaking and normal stocktaking uploads go through two different remote classes.
        /// </summary>
        public virtual Stream IctFastStocktakingUpload(IctFastStocktakingRequest req)
        {
            var remote = new IctFastStocktakingRemote();
            return remote.Upload(req);
        }

        public virtual Stream IctStocktakingUpload(IctStocktakingRequest req)
        {
            var remote = new IctStocktakingRemote();
            return remote.Upload(req);
        }

        /// <summary>
        /// Both sales ticket uploads use SmtSalesTicketRemote. This one calls WholeSales_Upload and
        /// the next calls WholeSalesOrder_Upload, each with its own request type.
        /// </summary>
        public virtual Stream SmtSalesTicketUpload(SmtSalesTicketRequest req)
        {
            var remote = new SmtSalesTicketRemote();
            return remote.WholeSales_Upload(req);
        }

        public Stream SmtSalesTicketWholesaleUpload(SmtSalesWholeSalesOrderTicketRequest req)
        {
            var remote = new SmtSalesTicketRemote();
            return remote.WholeSalesOrder_Upload(req);
        }

        /// <summary>
        /// Transfer-out and transfer-in uploads are handled by separate remotes,
        /// IctTransferOutRemote and IctTransferInRemote.
        /// </summary>
        public Stream IctTransferOutUpload(IctTransferOutRequest req)
        {
            var remote = new IctTransferOutRemote();
            return remote.Upload(req);
        }

        public Stream IctTransferInUpload(IctTransferInRequest req)
        {
            var remote = new IctTransferInRemote();
            return remote.Upload(req);
        }

        /// <summary>
        /// Adding a transfer request is an upload through CotTransferRequestAddRemote, not the
        /// CotTransferRequestRemote used for reading.
        /// </summary>
        public Stream CotTransferRequestAddUpload(CotTransferRequestAddRequest req)
        {
            var remote = new CotTransferRequestAddRemote();
            return remote.Upload(req);
        }

        public virtual Stream IctCancelOrderUpload(IctCancelOrderRequest req)
        {
            var remote = new IctCancelOrderRemote();
            return remote.Upload(req);
        }

        /// <summary>
        /// The access token is fetched through ApiAccessTokenRemote.GetList. The same request type
        /// is passed to ForceUserOffline.
        /// </summary>
        public virtual Stream GetAccessToken(ApiAccessTokenRequest req)
        {
            var remote = new ApiAccessTokenRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// Unbinding and the app user list share AppUserRemote, each on a new instance.
        /// </summary>
        public virtual Stream Unbind(UnbindRequest req)
        {
            var remote = new AppUserRemote();
            return remote.Unbind(req);
        }

        public virtual Stream GetAppUserList(AppUserRequest req)
        {
            var remote = new AppUserRemote();
            return remote.GetAppUserList(req);
        }

        /// <summary>
        /// SsPrPickSaleRemote also serves GetOrderTicketNumber and GetSsPrPickSale2 through other
        /// methods.
        /// </summary>
        public virtual Stream GetSsPrPickSale(SsPrPickSaleRequest req)
        {
            var remote = new SsPrPickSaleRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// GetItemInfos, GetItemDetail and GetItemDetailSelfBuy all pass the same request type to
        /// SsPrGetItemDetailRemote.GetList, so their results come from one code path.
        /// </summary>
        public virtual Stream GetItemInfos(SsPrGetItemDetailRequest req)
        {
            var remote = new SsPrGetItemDetailRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// The whole list of requests is handed to the remote's GetItemList in one call. Per-item
        /// handling happens there.
        /// </summary>
        public Stream GetItemList(System.Collections.Generic.List<SsPrGetItemDetailRequest> req)
        {
            var remote = new SsPrGetItemDetailRemote();
            return remote.GetItemList(req);
        }

        public virtual Stream InsertRetail(PosTSalessRequest req)
        {
            REST.Util.ReturnModel<Model.PDA.SsPrInsertPosSaleRe> rg = new REST.Util.ReturnModel<Model.PDA.SsPrInsertPosSaleRe>();
            var remote = new SsPrInsertPosSaleReRemote();
            // LingShouKaiDanUpload also fills an out ReturnModel. Only the returned stream is
            // passed back to the caller.
            return remote.LingShouKaiDanUpload(req, out rg);
        }

        public virtual Stream GetItemDetail(SsPrGetItemDetailRequest req)
        {
            var remote = new SsPrGetItemDetailRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// GetVipDetailSelfBuy below follows this exact route with the same request type.
        /// </summary>
        public virtual Stream GetVipDetail(SsPrGetVipDetailRequest req)
        {
            var remote = new SsPrGetVipDetailRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// Cashier lookup has two forms on SsPrGetCashierRemote: this one by SsPrGetCashierRequest,
        /// the next by cashier number with SsPrGetCashierRequest1.
        /// </summary>
        public virtual Stream GetCashier(SsPrGetCashierRequest req)
        {
            var remote = new SsPrGetCashierRemote();
            return remote.GetCashier(req);
        }

        public virtual Stream GetCashierByCashierNo(SsPrGetCashierRequest1 req)
        {
            var remote = new SsPrGetCashierRemote();
            return remote.GetCashierByCashierNo(req);
        }

        /// <summary>
        /// Registering the cash ticket goes through the remote's GetList. RegeditCashSelfBuy uses
        /// the same remote and method.
        /// </summary>
        public virtual Stream RegeditCash(SsPrRegeditCashRequest req)
        {
            var remote = new SsPrRegeditCashRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// PayAccountRemote serves two routes: GetPayAccount here and GetPayAccountSelfBuy further
        /// down.
        /// </summary>
        public virtual Stream GetPayAccount(PayAccountRequest req)
        {
            var remote = new PayAccountRemote();
            return remote.GetPayAccount(req);
        }
     
        /// <summary>
        /// The cashier list uses SsPrGetCashierListRemote, a different class from the
        /// single-cashier lookups above.
        /// </summary>
        public virtual Stream GetCashierList(SsPrGetCashierListRequest req)
        {
            var remote = new SsPrGetCashierListRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// Despite the Get name, this route calls the remote's Upload method.
        /// </summary>
        public virtual Stream GetItemDetailPre(SsPrGetItemDetailPreRequest req)
        {
            var remote = new SsPrGetItemDetailPreRemote();
            return remote.Upload(req);
        }

        public virtual Stream SsPrGetCashlist(SsPrGetCashlistRequest req)
        {
            var remote = new SsPrGetCashlistRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// Recheck status refresh is done by SsPrRefreshRecheckStatusRemote.Process.
        /// </summary>
        public Stream SsPrRefreshRecheckStatus(SsPrRefreshRecheckStatusRequest req)
        {
            var remote = new SsPrRefreshRecheckStatusRemote();
            return remote.Process(req);
        }

        /// <summary>
        /// MiniProgram serves this route directly. Order and payment information are returned
        /// together in one stream.
        /// </summary>
        public Stream GetOrderInfoAndPayInfo(MiniProgramRequest req)
        {
            var remote = new MiniProgram();
            return remote.GetOrderInfoAndPayInfo(req);
        }

        /// <summary>
        /// Lookup by item number and the item count both reuse BitItemInfoRemote, each on a new
        /// instance.
        /// </summary>
        public Stream GetItemListByItemNo(BitItemInfoRequest3 req)
        {
            var remote = new BitItemInfoRemote();
            return remote.GetItemListByItemNo(req);
        }

        public Stream GetItemCount(BitItemInfoRequest4 req)
        {
            var remote = new BitItemInfoRemote();
            return remote.GetItemCount(req);
        }

        /// <summary>
        /// 取价格表查询总数
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetWarehouseItemPriceCount(WarehouseItemPriceCountRequest req)
        {
            // The count and the page of warehouse prices are two separate remote calls. A caller
            // wanting both must call both routes.
            var remote = new WarehouseItemPriceRemote();
            return remote.GetCount(req);
        }

        /// <summary>
        /// 查询自行购价格表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetWarehouseItemPrice(WarehouseItemPriceRequest req)
        {
            var remote = new WarehouseItemPriceRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// Like the warehouse price pair, ItemSupRemote provides GetList here and GetCount for
        /// GetItemSupCount.
        /// </summary>
        public Stream GetItemSup(ItemSupRequest req)
        {
            var remote = new ItemSupRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 取指定供应商查询总数
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemSupCount(ItemSupCountRequest req)
        {
            var remote = new ItemSupRemote();
            return remote.GetCount(req);
        }

        public Stream GetVipDetailSelfBuy(SsPrGetVipDetailRequest req)
        {
            var remote = new SsPrGetVipDetailRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 自行购扫码
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemDetailSelfBuy(SsPrGetItemDetailRequest req)
        {
            var remote = new SsPrGetItemDetailRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 自行购上传数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertRetailSelfBuy(PosTSalessRequest req)
        {
            // InsertRetailSelfBuy2 calls this same ZiZhuGouUpload with the same request type.
            // InsertRetailSelfBuy1 uses ZiZhuGouUpload1 with a different request.
            var remote = new SsPrInsertPosSaleReRemote();
            return remote.ZiZhuGouUpload(req);
        }

        /// <summary>
        /// 手机开始填写小票
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream RegeditCashSelfBuy(SsPrRegeditCashRequest req)
        {
            var remote = new SsPrRegeditCashRemote();
            return remote.GetList(req);
        }

        public Stream GetMachineCodeSelfBuy(DeviceInfoRequest req)
        {
            var remote = new DeviceImeiRemote();
            return remote.GetMachineCode(req);
        }

        public Stream GetBitBranchInfoListSelfBuy(BitBranchInfoRequest req)
        {
            // Same route as GetBitBranchInfoList.
            var remote = new BitBranchInfoRemote();
            return remote.GetList(req);
        }

        /// <summary>
        /// 获取网站自定义可选商品规则
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBagsiteminfo(JalvaRenTBagsiteminfoRequest req)
        {
            // Both site configuration reads go through ZzgConfigInfoRemote, one for item rules and
            // one for parameters by id.
            var zzgconfiginforemote = new ZzgConfigInfoRemote();
            return zzgconfiginforemote.GetBagsiteminfo(req);
        }

        /// <summary>
        /// 获取网站参数
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSysConfigById(JalvaRenTSysConfigRequest req)
        {
            var zzgconfiginforemote = new ZzgConfigInfoRemote();
            return zzgconfiginforemote.GetSysConfigById(req);
        }

        /// <summary>
        /// 取离线授权分店信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetOfflineBranchInfo(SsPrGetBranchInfoRequest req)
        {
            // Offline branch authorization data comes from SsPrGetBranchInfoRemote.GetList.
            var remote = new SsPrGetBranchInfoRemote();
            return remote.GetList(req);
        }

        public Stream GetVipTypeList(SsPrGetVipTypeListRequest req)
        {
            var remote = new SsPrGetVipTypeListRemote();
            return remote.GetList(req);
        }

        public Stream GetNewVip(SsPrNewVipRequest req)
        {
            // New member creation is reached through the remote's Get method.
            var remote = new SsPrNewVipRemote();
            return remote.Get(req);
        }

        /// <summary>
        /// 取APP版本状态
        /// </summary>
        /// <returns></returns>
        public Stream GetAppVersionStatus(AppVersionStatusRequest req)
        {
            // App version status comes from AppVersionStatusRemote with the request passed
            // through.
            var remote = new AppVersionStatusRemote();
            return remote.GetAppVersionStatus(req);
        }

        /// <summary>
        /// 用户注销
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream UserOffline(UserLoginStatusRequest req)
        {
            // UserLoginStatusRemote handles logout, the online user list and forced logout, each
            // on a new instance.
            var remote = new UserLoginStatusRemote();
            return remote.UserOffline(req);
        }

        /// <summary>
        /// 取在线用户列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetOnlineUserList(UserOnlineStatusRequest1 req)
        {
            var remote = new UserLoginStatusRemote();
            return remote.GetOnlineUserList(req);
        }

        /// <summary>
        /// 强制用户下线
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ForceUserOffline(ApiAccessTokenRequest req)
        {
            // Forced logout takes an ApiAccessTokenRequest, the same type GetAccessToken uses.
            var remote = new UserLoginStatusRemote();
            return remote.ForceUserOffline(req);
        }

        /// <summary>
        /// 自购取支付账户
        /// </summary>
        /// <returns></returns>
        public Stream GetPayAccountSelfBuy(PayAccountRequest req)
        {
            var remote = new PayAccountRemote();
            return remote.GetPayAccountSelfBuy(req);
        }

        #region PDAService2

        /// <summary>
        /// 取网站配置的PDAService的服务地址信息(IP和端口)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPDAServiceIPAndPort(PDAServiceRequest req)
        {
            var remote = new PdaRestfulConfigRemote();
            return remote.GetPDAServiceIPAndPort();
        }

        public Stream GetPDAServiceIPAndPort2(PDAServiceRequest req)
        {
            // Unlike the method above, this one forwards the request to the remote's second form.
            var remote = new PdaRestfulConfigRemote();
            return remote.GetPDAServiceIPAndPort2(req);
        }

        /// <summary>
        /// 取自购单页面相关的必须的信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSelfBuyBasicNecessaryInfo(SelfBuyBasicNecessaryInfoRequest req)
        {
            // All information needed by the self-buy page is gathered by one call to
            // SelfBuyBasicNecessaryInfoRemote.
            var remote = new SelfBuyBasicNecessaryInfoRemote();
            return remote.GetSelfBuyBasicNecessaryInfo(req);
        }

        /// <summary>
        /// 取调拨单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetTransferRequestMasterList(TransferRequestMasterRequest req)
        {
            // TransferRequestRemote serves master list, detail list and upload through three
            // different methods.
            var remote = new TransferRequestRemote();
            return remote.GetMasterList(req);
        }

        public Stream GetTransferRequestDetailList(TransferRequestDetailRequest req)
        {
            var remote = new TransferRequestRemote();
            return remote.GetDetailList(req);
        }

        /// <summary>
        /// 调拨上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream TransferRequestUpload(TransferRequestRequest req)
        {
            var remote = new TransferRequestRemote();
            return remote.Upload(req);
        }

        /// <summary>
        /// 取要货单主表列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBegGoodsFormMasterList(BegGoodsFormRequest req)
        {
            // Master and detail both take BegGoodsFormRequest, so the one request type carries the
            // filters for either list.
            var remote = new BegGoodsFormRemote();
            return remote.GetMasterList(req);
        }

        /// <summary>
        /// 取要货单明细列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBegGoodsFormDetailList(BegGoodsFormRequest req)
        {
            var remote = new BegGoodsFormRemote();
            return remote.GetDetailList(req);
        }

        /// <summary>
        /// 取挂单单号
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetOrderTicketNumber(SsPrPickSaleRequest req)
        {
            // The suspended-order number comes from SsPrPickSaleRemote.GetOrderTicketNumber rather
            // than its list methods.
            var remote = new SsPrPickSaleRemote();
            return remote.GetOrderTicketNumber(req);
        }

        /// <summary>
        /// 取自购紧凑单打印信息
        /// </summary>
        /// <returns></returns>
        public Stream GetPrintSettingSelfBuy(PrintTmpSettingRequest req)
        {
            // PrintSettingRemote serves three print templates, each through its own method and
            // with the same request type.
            var remote = new PrintSettingRemote();
            return remote.GetPrintSettingSelfBuy(req);
        }

        /// <summary>
        /// 取扫码出货单打印信息
        /// </summary>
        /// <returns></returns>
        public Stream GetPrintSettingScanQRBuy(PrintTmpSettingRequest req)
        {
            var remote = new PrintSettingRemote();
            return remote.GetPrintSettingScanQRBuy(req);
        }

        /// <summary>
        /// 取零售开单紧凑单打印信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPrintSettingLingShouKaiDan(PrintTmpSettingRequest req)
        {
            var remote = new PrintSettingRemote();
            return remote.GetPrintSettingLingShouKaiDan(req);
        }

        /// <summary>
        /// 取特价信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCustPriceListForMeltaZo(BitCustPriceRequest req)
        {
            // Uses the customer price remote with GetListForMeltaZo, not the GetList used by
            // GetBitCustPriceList.
            var remote = new BitCustPriceRemote();
            return remote.GetListForMeltaZo(req);
        }

        /// <summary>
        /// 取挂单单主表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSsPrPickSale2(SsPrPickSaleRequest req)
        {
            // The suspended-order master list uses GetList2, while GetSsPrPickSale calls GetList
            // on the same remote class.
            var remote = new SsPrPickSaleRemote();
            return remote.GetList2(req);
        }

        /// <summary>
        /// 取会员充值金额明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetVipPayDetail(VipPayRequest req)
        {
            // VipPayForDWTRemote returns a ready stream here. VipPayRecordSync below serializes
            // its own result.
            var remote = new VipPayForDWTRemote();
            return remote.GetVipPayDetail(req);
        }

        public Stream VipPayRecordSync(VipPayInfoRequest req)
        {
            var remote = new VipPayForDWTRemote();
            REST.Util.ReturnModel<string> returnInfo = new REST.Util.ReturnModel<string> { };
            // ToInsertVipCost returns a ReturnModel<string> rather than a stream, so the JSON body
            // is built in this method.
            returnInfo = remote.ToInsertVipCost(req);
            Newtonsoft.Json.Converters.IsoDateTimeConverter dtConverter = new Newtonsoft.Json.Converters.IsoDateTimeConverter();
            // Dates in the result are written as yyyy-MM-dd HH:mm:ss with a 24-hour clock and no
            // time zone, instead of Json.NET's default ISO form.
            dtConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            // Indented output adds line breaks and spaces to the body. The converter array applies
            // only to this serialization.
            string strJson = Newtonsoft.Json.JsonConvert.SerializeObject(returnInfo, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonConverter[] { dtConverter });
            // GetBytes writes UTF-8 with no byte-order mark. The new MemoryStream starts at
            // position zero, so the host reads the JSON from its start.
            return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strJson));
        }

        

        public Stream GetSectorAndPwd(SectorAndPwdRequest req)
        {
            var remote = new SectorAndPwdRemote();
            return remote.GetSectorAndPwd(req);
        }

        public Stream GetRefundGoodsLst(RefundGoodsRequest req)
        {
            // Refund goods lookup is served by the same remote that handles the retail and
            // self-buy uploads.
            var remote = new SsPrInsertPosSaleReRemote();
            return remote.GetRefundGoodsLst(req);
        }

        public Stream SsPrUpdateVipOpenid(SsPrUpdateVipOpenidRequest req)
        {
            // Updating a member's openid goes through SsPrUpdateVipOpenidRemote.Update.
            var remote = new SsPrUpdateVipOpenidRemote();
            return remote.Update(req);
        }

        public Stream GetPromotion(Model.PDA.SalePromotion.RequestDTO.ItemPriceReq req)
        {
            Remote.SalePromotionRemote spr = new Remote.SalePromotionRemote();
            // The promotion stream is returned as the remote produced it.
            Stream str = spr.GetPromotion(req);
            return str;
        }

        public Stream InserOrderAndCost(Model.MerchantAssistant.ReqDTO.MaPrVipCostAndPayReq req)
        {
            // Member cost together with order data is uploaded through VipCostZiZhuGouUpload.
            var remote = new SsPrInsertPosSaleReRemote();
            return remote.VipCostZiZhuGouUpload(req);
        }

        public REST.Util.ReturnModel<Model.Data.Promotion.PromotionModel> GetNewPromotion(Model.PDA.SalePromotion.RequestDTO.ItemPriceReq2 req)
        {
            Remote.SalePromotionRemote spr = new Remote.SalePromotionRemote();
            // Returns the remote's ReturnModel<PromotionModel> itself, not a Stream, so
            // serializing it is left to the caller.
            return spr.GetNewPromotion(req);
        }

        public Stream InsertRetailSelfBuy1(PosTSalessFirstRequest req)
        {
            // First-stage self-buy upload, with PosTSalessFirstRequest and ZiZhuGouUpload1.
            var remote = new SsPrInsertPosSaleReRemote();
            return remote.ZiZhuGouUpload1(req);
        }

        public Stream InsertRetailSelfBuy2(PosTSalessRequest req)
        {
            var remote = new SsPrInsertPosSaleReRemote();
            return remote.ZiZhuGouUpload(req);
        }

        /// <summary>
        /// 获取储值卡余额
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCardBalanch(GetCardbalanchReq req)
        {
            // Stored-value card balance comes from SsPrDvippayRemote.GetCardBalanch.
            var remote = new SsPrDvippayRemote();
            return remote.GetCardBalanch(req);
        }

        /// <summary>
        /// 优惠券预定
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream CyraViaPreConsumeCoupon(PreConsumeCouponReqeust req)
        {
            var remote = new CyraViaLogicRemote();
            // Pre-consuming a coupon reserves it. CyraViaCancelPreConsumeCoupon below releases
            // that reservation through the same remote.
            return remote.CyraViaPreConsumeCoupon(req);
        }

        /// <summary>
        /// 优惠券取消预定
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream CyraViaCancelPreConsumeCoupon(CancelPreConsumeCouponReqeust req)
        {
            var remote = new CyraViaLogicRemote();
            return remote.CyraViaCancelPreConsumeCoupon(req);
        }

        public Stream MiniProgramCloudOrder(Model.Data.Boss.MPCloudOrderModel cloudOrderModel)
        {
            return null;
        }

        /// <summary>
        /// erp系统统一调用存储过程服务
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream RunErpProcedureCommonFunc(Model.MerchantAssistant.ReqDTO.MerchantAssistant2.RunErpProcedureCommonFuncReq req)
        {
            return null;
        }
        #endregion
    }
}
