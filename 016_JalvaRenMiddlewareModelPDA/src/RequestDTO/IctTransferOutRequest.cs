using System;
using System.Collections.Generic;
using JalvaRen.Middleware.Model.Data.Promotion;

namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 商品调出
    /// </summary>
    public class IctTransferOutDetailRequest
    {
        /// <summary>
        /// 流水
        /// </summary>
        public virtual decimal flow_id { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public virtual string item_no { get; set; }
        /// <summary>
        /// 商品属性
        /// </summary>
        public virtual string item_subno { get; set; }
        /// <summary>
        /// 业务单位
        /// </summary>
        public virtual string unit_no { get; set; }
        /// <summary>
        /// 业务系数
        /// </summary>
        public virtual decimal unit_factor { get; set; }
        /// <summary>
        /// 原成本价
        /// </summary>
        public virtual decimal original_price { get; set; }
        /// <summary>
        /// 原数量
        /// </summary>
        public virtual decimal original_qty { get; set; }
        /// <summary>
        /// 实际单价
        /// </summary>
        public virtual decimal actual_price { get; set; }
        /// <summary>
        /// 实际数量
        /// </summary>
        public virtual decimal actual_qty { get; set; }
        /// <summary>
        /// 实际金额
        /// </summary>
        public virtual decimal sub_amt { get; set; }

    }

    /// <summary>
    /// Upload envelope for one transfer-out sheet. It has the same shape as the transfer-in
    /// envelope, except that detail is declared before master.
    /// </summary>
    public class IctTransferOutRequest
    {
        /// <summary>
        /// 商品调出单明细表
        /// </summary>
        public List<IctTransferOutDetailRequest> detail { get; set; }

        /// <summary>
        /// 商品调出单主表
        /// </summary>
        public IctTransferOutMasterRequest master { get; set; }

        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }

    /// <summary>
    /// Master record of a transfer-out sheet. Compared with the transfer-in master, it adds
    /// trans_no and otherwise keeps the same fields and Y/N flag conventions.
    /// </summary>
    public class IctTransferOutMasterRequest
    {
        /// <summary>
        /// 编号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 移库单号
        /// </summary>
        public virtual string voucher_no { get; set; }
        /// <summary>
        /// 本部ID
        /// </summary>
        public virtual string branch_no { get; set; }
        /// <summary>
        /// Second branch number next to branch_no, with no summary. Its meaning is not stated in
        /// the shown code.
        /// </summary>
        public virtual string d_branch_no { get; set; }
        /// <summary>
        /// 上位代码
        /// </summary>
        public virtual string oper_id { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public virtual string oper_date { get; set; }
        /// <summary>
        /// 调出员
        /// </summary>
        public virtual string order_man { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public virtual decimal total_amt { get; set; }
        /// <summary>
        /// 批复人
        /// </summary>
        public virtual string approve_oper { get; set; }
        /// <summary>
        /// 批复日期
        /// </summary>
        public virtual string approve_date { get; set; }
        /// <summary>
        /// 审核标志Y:已审核; N:未审核
        /// </summary>
        public virtual string approve_flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string memo { get; set; }
        /// <summary>
        /// 上载标志Y:已上载;N:未上载
        /// </summary>
        public virtual string up_flag { get; set; }
        /// <summary>
        /// 内部配送业务单号
        /// </summary>
        public virtual string trans_no { get; set; }
        /// <summary>
        /// 仓库编号
        /// </summary>
        public virtual string wh_no { get; set; }
    }
    /// <summary>
    /// 查询商品信息请求参数模型
    /// </summary>
    public class ItemInfoRequest
    {
        /// <summary>
        /// Paging inputs arrive as strings, not ints. Whoever reads them must parse them and handle
        /// empty or non-numeric values.
        /// </summary>
        public string currpageindex { get; set; }
        /// <summary>
        /// Page size as text. Like currpageindex, it has no numeric range enforced here.
        /// </summary>
        public string pagesize { get; set; }
        /// <summary>
        /// 分类编号（分类编号为3位数）
        /// </summary>
        public string category { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }

    }
    /// <summary>
    /// 查询商品及库存信息请求参数模型
    /// </summary>
    public class ItemStockRequest
    {
        /// <summary>
        /// 查询商品编号/条码
        /// </summary>
        public string select_content { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 查询商品及特价请求参数模型
    /// </summary>
    public class ItemvipSpecPriceRequest
    {
        /// <summary>
        /// 查询商品编号/条码
        /// </summary>
        public string select_content { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 会员
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 用户登录请求参数模型
    /// </summary>
    public class ApiAccessTokenRequest
    {
        /// <summary>
        /// 客户ID
        /// </summary>
        public string custid { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branchno { get; set; }
        /// <summary>
        /// 设备串号
        /// </summary>
        public string imei { get; set; }
        /// <summary>
        /// 登录账号
        /// </summary>
        public string userno { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string password { get; set; }
        /// <summary>
        /// 登入设备类型，1：PDA，3：POS
        /// </summary>
        public int producttype { get; set; }
        /// <summary>
        /// granttype
        /// </summary>
        public string granttype { get; set; }
        /// <summary>
        /// productmodel
        /// </summary>
        public string productmodel { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// Request that carries only the access_token and sig pair, with no other inputs.
    /// </summary>
    public class PdaInfoRequest
    {
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// Same as PdaInfoRequest plus row_version, which serves as an incremental-sync marker.
    /// </summary>
    public class PdaInfoRequest2
    {
        /// <summary>
        /// Sync marker carried as a string. Other requests with this field document that the app
        /// sends it empty on the first page.
        /// </summary>
        public string row_version { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// Retail sale upload. It groups one master, its item lines and its payment lines under one
    /// request, identified by xq_orderno and xq_ordertype.
    /// </summary>
    public class PosTSalessRequest
    {
        /// <summary>
        /// Only the token is carried here; unlike most requests in this file, this one has no sig
        /// field.
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// Order number supplied with the upload. PosTSalessXqOrdernoReq pairs a value under this
        /// name with a sheet number.
        /// </summary>
        public string xq_orderno { get; set; }
        /// <summary>
        /// Order type that travels together with xq_orderno.
        /// </summary>
        public string xq_ordertype { get; set; }
        /// <summary>
        /// Source tag for the order, a free string with no set of values defined here.
        /// </summary>
        public string order_source { get; set; }
        /// <summary>
        /// Sale header. Its sale_amt is nullable, unlike the decimal used in
        /// PosTSalessMasterBakRequest.
        /// </summary>
        public PosTSalessMasterRequest salesmaster { get; set; }

        /// <summary>
        /// Item lines. Each line repeats sheet_no and carries its own flow_id as a string.
        /// </summary>
        public List<PosTSalessDetailRequest> salesdetail { get; set; }

        /// <summary>
        /// Payment lines of the sale. Several rows can together make up the total paid.
        /// </summary>
        public List<PosTPayssDetailRequest> salespaydetail { get; set; }

        /// <summary>
        /// Payment flag kept as free text. Its allowed values are not defined in this file.
        /// </summary>
        public string PayFlag { get; set; }
        /// <summary>
        /// Non-nullable amount, so a request that leaves it out arrives as 0.
        /// </summary>
        public decimal ReduceAmount { get; set; }
    }
    /// <summary>
    /// Sale header for PosTSalessRequest. Money fields are nullable decimals, so a missing amount
    /// stays null instead of becoming 0.
    /// </summary>
    public class PosTSalessMasterRequest
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 零售总额
        /// </summary>
        public decimal? sale_amt { get; set; }
        /// <summary>
        /// 收银员编码
        /// </summary>
        public string cashier_no { get; set; }
        /// <summary>
        /// 零售日期时间
        /// </summary>
        public string oper_date { get; set; }
        /// <summary>
        /// 收银机编号
        /// </summary>
        public string cash_no { get; set; }
        /// <summary>
        /// 上载标志，手工上载，不需要每次后台重新判断
        /// </summary>
        public string up_flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 销售方式
        /// </summary>
        public string sale_way { get; set; }
        /// <summary>
        /// 原始单据编号
        /// </summary>
        public string source_sheetno { get; set; }
        /// <summary>
        /// 登录用户ID
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string oper_num { get; set; }
        /// <summary>
        /// 订单金额
        /// </summary>
        public string item_sprice { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string create_time { get; set; }
        /// <summary>
        /// 点滴会员openid
        /// </summary>
        public string open_id { get; set; }
        /// <summary>
        /// 优惠码赠分
        /// </summary>
        public int newJf { get; set; }
    }
    /// <summary>
    /// One sold item line. All price, quantity and discount fields are nullable, so consumers must
    /// treat null separately from zero.
    /// </summary>
    public class PosTSalessDetailRequest
    {
        /// <summary>
        /// Sheet number repeated on each line to tie it to its master.
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// Line sequence number, held as a string here, whereas the transfer detail rows use a
        /// decimal.
        /// </summary>
        public string flow_id { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 商品属性
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 原始单价
        /// </summary>
        public decimal? source_price { get; set; }
        /// <summary>
        /// 标准售价
        /// </summary>
        public decimal? sale_price { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal? sale_qty { get; set; }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal? sale_amt { get; set; }
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? deduct_rate { get; set; }
        /// <summary>
        /// 特价标志
        /// </summary>
        public string spec_flag { get; set; }
        /// <summary>
        /// 特价流水号
        /// </summary>
        public string spec_flowid { get; set; }
        /// <summary>
        /// 商品类型
        /// </summary>
        public string item_clsno { get; set; }
        /// <summary>
        /// 退货流水号
        /// </summary>
        public string res_item { get; set; }
        /// <summary>
        /// 折让金额
        /// </summary>
        public decimal? deduct_amt { get; set; }
        /// <summary>
        /// 扣减积分
        /// </summary>
        public decimal? deduct_jf { get; set; }
        /// <summary>
        /// 特价积分
        /// </summary>
        public decimal? spec_jf { get; set; }
        /// <summary>
        /// 特价类型
        /// </summary>
        public string spec_type { get; set; }
        /// <summary>
        /// 促销编号
        /// </summary>
        public string fpromote_no { get; set; }
        /// <summary>
        /// 促销编号
        /// </summary>
        public string fpromote2_no { get; set; }
        /// <summary>
        /// 促销编号
        /// </summary>
        public string fpromote3_no { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal? ffav_amt { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal? ffav2_amt { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal? ffav3_amt { get; set; }
        /// <summary>
        /// 商品优惠券抵扣金额
        /// </summary>
        public decimal? couponDeductionMoneyDouble { get; set; }
    }
    /// <summary>
    /// One payment line of a sale. The shop and platform discount fields mirror XQPayInfoResp, but
    /// ShopAmount and UserAmount are decimals here and strings there.
    /// </summary>
    public class PosTPayssDetailRequest
    {
        /// <summary>
        /// Sheet number of the sale this payment belongs to.
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// Payment line sequence, as a string.
        /// </summary>
        public string flow_id { get; set; }
        /// <summary>
        /// 支付类型
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal? pay_amt { get; set; }
        /// <summary>
        /// 外币编号
        /// </summary>
        public string coin_no { get; set; }
        /// <summary>
        /// 销售方式
        /// </summary>
        public string sell_way { get; set; }
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string trade_no { get; set; }
        /// <summary>
        /// 内部员工标志
        /// </summary>
        public string free_flag { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 门店返利
        /// </summary>
        public decimal? ShopDiscountAmount { get; set; }
        /// <summary>
        /// 门店扣费备注
        /// </summary>
        public string ShopDiscountAmountDesc { get; set; }
        /// <summary>
        /// 平台补贴
        /// </summary>
        public decimal? PlatformDiscountAmount { get; set; }
        /// <summary>
        /// 平台扣费备注
        /// </summary>
        public string PlatformDiscountAmountDesc { get; set; }
        /// <summary>
        /// 实际补贴(已废弃，使用 商品优惠券表：deductMoney)
        /// </summary>
        public decimal? ShopAmount { get; set; }
        /// <summary>
        /// 用户被扣费
        /// </summary>
        public decimal? UserAmount { get; set; }
        /// <summary>
        /// 抵扣商品小类
        /// </summary>
        public string ReduceApplyItemSubNos { get; set; }
    }

    /// <summary>
    /// Sale upload variant that uses PosTSalessMasterBakRequest as its header. It has no
    /// order_source, PayFlag or ReduceAmount.
    /// </summary>
    public class PosTSalessFirstRequest
    {
        public string access_token { get; set; }
        public string xq_orderno { get; set; }
        public string xq_ordertype { get; set; }
        /// <summary>
        /// Header whose sale_amt is a non-nullable decimal, so an omitted total deserialises to 0.
        /// </summary>
        public PosTSalessMasterBakRequest salesmaster { get; set; }

        /// <summary>
        /// Item lines share the same line model as PosTSalessRequest.
        /// </summary>
        public List<PosTSalessDetailRequest> salesdetail { get; set; }

        /// <summary>
        /// Payment lines share the same payment model as PosTSalessRequest.
        /// </summary>
        public List<PosTPayssDetailRequest> salespaydetail { get; set; }

    }
    /// <summary>
    /// Sale header used by PosTSalessFirstRequest. It swaps userId and newJf for xq_ordertype and
    /// xq_branch_login_number, and it makes sale_amt non-nullable.
    /// </summary>
    public class PosTSalessMasterBakRequest
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 零售总额
        /// </summary>
        public decimal sale_amt { get; set; }
        /// <summary>
        /// 收银员编码
        /// </summary>
        public string cashier_no { get; set; }
        /// <summary>
        /// 零售日期时间
        /// </summary>
        public string oper_date { get; set; }
        /// <summary>
        /// 收银机编号
        /// </summary>
        public string cash_no { get; set; }
        /// <summary>
        /// 上载标志，手工上载，不需要每次后台重新判断
        /// </summary>
        public string up_flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 销售方式
        /// </summary>
        public string sale_way { get; set; }
        /// <summary>
        /// 原始单据编号
        /// </summary>
        public string source_sheetno { get; set; }
        /// <summary>
        /// 客户端ID
        /// </summary>
        public string xq_ordertype { get; set; }
        /// <summary>
        /// 客户端登录账号
        /// </summary>
        public string xq_branch_login_number { get; set; }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string oper_num { get; set; }
        /// <summary>
        /// 订单金额
        /// </summary>
        public string item_sprice { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string create_time { get; set; }
        /// <summary>
        /// 点滴会员openid
        /// </summary>
        public string open_id { get; set; }
    }
    /// <summary>
    /// Refund lookup input: one sheet number plus the access token, with no sig.
    /// </summary>
    public class RefundGoodsRequest
    {
        /// <summary>
        /// Sheet number of the sale to refund, in PascalCase, unlike the snake_case fields of most
        /// requests.
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// Access token for the refund lookup.
        /// </summary>
        public string access_token { get; set; }
    }
    /// <summary>
    /// Wrapper that carries a single sheet number.
    /// </summary>
    public class SheetNos
    {
        /// <summary>
        /// Sheet number held by the wrapper.
        /// </summary>
        public string SheetNo { get; set; }
    }
    /// <summary>
    /// One refundable item line. Prices and quantities are preformatted strings, so callers must
    /// parse them before doing any arithmetic.
    /// </summary>
    public class RefundGoodsResponse
    {
        /// <summary>
        /// Item code of the refundable line.
        /// </summary>
        public string Item_subno { get; set; }
        /// <summary>
        /// Item name, for display.
        /// </summary>
        public string Item_name { get; set; }
        /// <summary>
        /// Unit of measure for the line.
        /// </summary>
        public string Unit_no { get; set; }
        /// <summary>
        /// Item size, as text.
        /// </summary>
        public string Item_size { get; set; }
        /// <summary>
        /// Unit sale price, as a string.
        /// </summary>
        public string Sale_price { get; set; }
        /// <summary>
        /// Sold quantity, as a string.
        /// </summary>
        public string Sale_qty { get; set; }
        /// <summary>
        /// Line amount, as a string.
        /// </summary>
        public string Sale_amt { get; set; }
    }
    /// <summary>
    /// Refund summary with its item lines. The list starts out non-null, so a refund with no lines
    /// serialises as an empty array rather than null.
    /// </summary>
    public class RefundGoodsDTO
    {
        /// <summary>
        /// Creates the line list up front, so callers can Add without a null check.
        /// </summary>
        public RefundGoodsDTO()
        {
            // Empty list by default. The setter can still replace it, including with null.
            RefundGoodsLst = new List<RefundGoodsResponse>();
        }
        /// <summary>
        /// Refund total, as a string.
        /// </summary>
        public string RetAmt { get; set; }
        /// <summary>
        /// Transaction number of the original payment.
        /// </summary>
        public string TradeNo { get; set; }
        /// <summary>
        /// Source sheet number of the refunded sale.
        /// </summary>
        public string SourceNo { get; set; }
        /// <summary>
        /// Item lines of the refund. They start empty, via the constructor.
        /// </summary>
        public List<RefundGoodsResponse> RefundGoodsLst { get; set; }
    }
    /// <summary>
    /// Links a sale sheet number to an order number and order type.
    /// </summary>
    public class PosTSalessXqOrdernoReq
    {
        /// <summary>
        /// Sale sheet number.
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// Order number linked to the sheet.
        /// </summary>
        public string XqOrderno { get; set; }
        /// <summary>
        /// Order type that goes with XqOrderno.
        /// </summary>
        public string XqOrdertype { get; set; }
    }

    /// <summary>
    /// Query for the payment details of one order at one branch. CustId is an int here, while
    /// ApiAccessTokenRequest carries the customer id as a string.
    /// </summary>
    public class XQPayInfoReq
    {
        /// <summary>
        /// 点滴客户ID
        /// </summary>
        public int CustId { get; set; }

        /// <summary>
        /// 点滴端订杂单序列号
        /// </summary>
        public string AppToXiangQianOrderNo { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 0：C端用户 1：B端用户
        /// </summary>
        public string Flag { get; set; }
    }
    /// <summary>
    /// Payment detail returned for an order. PayAmt is a non-nullable decimal; ShopAmount and
    /// UserAmount are strings, unlike the decimals in PosTPayssDetailRequest.
    /// </summary>
    public class XQPayInfoResp
    {
        /// <summary>
        /// Currency code of the payment.
        /// </summary>
        public string CoinNo { get; set; }
        /// <summary>
        /// Payment method code.
        /// </summary>
        public string PayWay { get; set; }
        /// <summary>
        /// Amount paid. An absent value becomes 0.
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// Sell-way code of the payment.
        /// </summary>
        public string SellWay { get; set; }
        /// <summary>
        /// Transaction number of the payment.
        /// </summary>
        public string TradeNo { get; set; }
        /// <summary>
        /// Staff flag, as text.
        /// </summary>
        public string FreeFlag { get; set; }
        /// <summary>
        /// 门店返利
        /// </summary>
        public decimal? ShopDiscountAmount { get; set; }
        /// <summary>
        /// 门店扣费备注
        /// </summary>
        public string ShopDiscountAmountDesc { get; set; }
        /// <summary>
        /// 平台补贴
        /// </summary>
        public decimal? PlatformDiscountAmount { get; set; }
        /// <summary>
        /// 平台扣费备注
        /// </summary>
        public string PlatformDiscountAmountDesc { get; set; }
        /// <summary>
        /// 实际补贴
        /// </summary>
        public string ShopAmount { get; set; }
        /// <summary>
        /// 用户被扣费
        /// </summary>
        public string UserAmount { get; set; }
    }
    /// <summary>
    /// Base class that puts an AccessToken field on every request derived from it.
    /// </summary>
    public class DWTAccessToken
    {
        /// <summary>
        /// Token in PascalCase, unlike the snake_case access_token of the other requests.
        /// </summary>
        public string AccessToken { get; set; }
    }
    /// <summary>
    /// 大玩家-预消费请求体
    /// </summary>
    public class PreConsumeCouponReqeust : DWTAccessToken
    {
        /// <summary>
        /// User id sent with the pre-consumption request.
        /// </summary>
        public virtual string userId { get; set; }
        /// <summary>
        /// 商品列表
        /// </summary>
        public virtual List<GoodsItemRequest> goodsItems { get; set; }
        /// <summary>
        /// 收银员工号
        /// </summary>
        public virtual string cashierNo { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string branchNo { get; set; }
        /// <summary>
        /// 是否是多规则抵扣商品C端3单合并真正抵扣标识 Y:真正抵扣，null:不抵扣
        /// </summary>
        public virtual reducecash reducecash { get; set; }
        /// <summary>
        /// 抵扣金额
        /// </summary>
        public virtual decimal reduceAmount { get; set; }
    }
    /// <summary>
    /// 取消大玩家-预消费请求体
    /// </summary>
    public class CancelPreConsumeCouponReqeust : DWTAccessToken
    {
        //对应大玩家-预消费响应体中的第三方订单流水
        public virtual string thirdOrderId { get; set; }
        /// <summary>
        /// User id for the cancellation.
        /// </summary>
        public virtual string userId { get; set; }
        /// <summary>
        /// Member number. It is the only member of this class that is not virtual.
        /// </summary>
        public string vipNo { get; set; }
        /// <summary>
        /// 券信息
        /// </summary>
        public virtual List<ZTCoupon> coupons { get; set; }
        /// <summary>
        /// 收银员编码
        /// </summary>
        public virtual string cashierNo { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string branchNo { get; set; }
    }
    /// <summary>
    /// 商品信息
    /// </summary>
    public class GoodsItemRequest
    {
        /// <summary>
        /// 行号
        /// </summary>
        public int? lineNumber { get; set; }
        /// <summary>
        /// 购买数量
        /// </summary>
        public decimal? quantity { get; set; }
        /// <summary>
        /// 商品UPC
        /// </summary>
        public string upc { get; set; }
        /// <summary>
        /// 折扣后单价，小类+1
        /// </summary>
        public int? salePrice
        {
            // Read-only property with no setter. A deserialiser cannot fill it, so input must go
            // through salePriceApp. It is computed fresh on every read.
            get
            {
                // Converts yuan to an integer count of cents. Convert.ToInt32 on a decimal rounds
                // half to even: 12.34 gives 1234, and 0.125 gives 12.5, which becomes 12. A price
                // of 21474836.48 or more overflows int and throws OverflowException.
                return Convert.ToInt32(this.salePriceApp * 100);
            }
        }
        /// <summary>
        /// Unit price in yuan as the app supplies it. salePrice is derived from this value.
        /// </summary>
        public decimal salePriceApp { get; set; }
        /// <summary>
        /// 是否特价
        /// </summary>
        public int? isSpecProduct { get; set; }
    }
    /// <summary>
    /// 取消预消费优惠券模型
    /// </summary>
    public class ZTCoupon
    {
        /// <summary>
        /// 返回消费券预占额度结果信息中的pCouponUseInfo中的serialID
        /// </summary>
        public int? couponId { get; set; }
    }
    /// <summary>
    /// 优惠券响应模型
    /// </summary>
    public class ZTCouponResponse : ZTCoupon
    {
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string couponName { get; set; }
        //我方自定义转化后 0：优惠券 1：代金券 2:兑换券 3:单品代金券
        public string couponType { get; set; }
        /// <summary>
        /// Display name derived from couponType. Any code other than "0" to "3", including null,
        /// yields an empty string, never null.
        /// </summary>
        public string couponTypeName
        {
            // Computed on every read; the switch has no default case.
            get
            {
                // Starts empty, so unknown codes fall through to "".
                string name = "";
                // Matches exact strings only. Codes with padding or extra characters do not match.
                switch (this.couponType)
                {
                    // Code for the store-wide discount coupon.
                    case "0":
                        name = "全场折扣券";
                        break;
                    // Code for the store-wide cash voucher.
                    case "1":
                        name = "全场代金券";
                        break;
                    // Code for the gift exchange coupon.
                    case "2":
                        name = "礼品兑换券";
                        break;
                    // Code for the single-item voucher.
                    case "3":
                        name = "单品代金券";
                        break;
                }
                // Returns the mapped name, or "" when the code is not mapped.
                return name;
            }
        }
        /// <summary>
        /// 折扣，90则代表9折
        /// </summary>
        public int? discount { get; set; }
        /// <summary>
        /// Turns the discount integer into a fraction: 90 becomes 0.90 and 85 becomes 0.85. A
        /// missing discount yields 0, not null, even though the type is nullable.
        /// </summary>
        public decimal? discountForApp
        {
            // The int is multiplied by the double 0.01 before the cast to decimal, then rounded to
            // 2 places with midpoints away from zero.
            get
            {
                // Null discount falls through to 0.0.
                if (this.discount.HasValue)
                    return Math.Round((decimal)(this.discount.Value * 0.01), 2, MidpointRounding.AwayFromZero);
                // Returned when discount is null.
                return 0.0m;
            }
        }
        /// <summary>
        /// 兑换券适用门店人数
        /// </summary>
        public int? lessCustomer { get; set; }
    }
    /// <summary>
    /// 预消费商品优惠明细模型
    /// </summary>
    public class ConsumeCouponGoodsDetails
    {
        /// <summary>
        /// 行号
        /// </summary>
        public int? lineNumber { get; set; }
        /// <summary>
        /// 购买数量
        /// </summary>
        public int? quantity { get; set; }
        /// <summary>
        /// 商品UPC
        /// </summary>
        public string upc { get; set; }
        /// <summary>
        /// 折扣后单价，小类+1
        /// </summary>
        public int? salePrice { get; set; }
        /// <summary>
        /// Converts salePrice from cents to yuan: 1234 becomes 12.34. A null salePrice yields 0,
        /// not null.
        /// </summary>
        public decimal? salePriceForApp
        {
            // Goes through double arithmetic, then is rounded to 2 places with midpoints away from
            // zero.
            get
            {
                // Null salePrice falls through to 0.0.
                if (this.salePrice.HasValue)
                    return Math.Round((decimal)(this.salePrice.Value * 0.01), 2, MidpointRounding.AwayFromZero);
                // Returned when salePrice is null.
                return 0.0m;
            }
        }
        /// <summary>
        /// 抵扣金额，小类+1
        /// </summary>
        public int? couponDeductionMoney { get; set; }
        /// <summary>
        /// Converts the deduction from cents to yuan: 250 becomes 2.50. A null deduction yields 0.
        /// </summary>
        public decimal? couponDeductionMoneyForApp
        {
            // Rounded the same way as salePriceForApp.
            get
            {
                // Null couponDeductionMoney falls through to 0.0.
                if (this.couponDeductionMoney.HasValue)
                    return Math.Round((decimal)(this.couponDeductionMoney.Value * 0.01), 2, MidpointRounding.AwayFromZero);
                // Returned when couponDeductionMoney is null.
                return 0.0m;
            }
        }
        /// <summary>
        /// 优惠券唯一编码，在该消费请求中唯一不重复、确保与其他优惠券编码互不摻​入
        /// </summary>
        public int? couponId { get; set; }
    }
    /// <summary>
    /// 预消费响应体
    /// </summary>
    public class ConsumeCouponResponse
    {
        /// <summary>
        /// Coupons returned by the pre-consumption call.
        /// </summary>
        public List<ZTCouponResponse> coupon { get; set; }
        /// <summary>
        /// Per-item deduction lines. Their amounts are in cents, and the ForApp properties expose
        /// them in yuan.
        /// </summary>
        public List<ConsumeCouponGoodsDetails> goodsDetails { get; set; }
        /// <summary>
        /// Shop admin id from the response.
        /// </summary>
        public int? shopAdminId { get; set; }
        /// <summary>
        /// Status code from the response. Its values are not defined here.
        /// </summary>
        public int? status { get; set; }
        /// <summary>
        /// Goods deduction total, as a decimal. Nothing here says whether it is in cents or yuan.
        /// </summary>
        public decimal? goodsReduceAmount { get; set; }
        /// <summary>
        /// Order total, as a nullable decimal.
        /// </summary>
        public decimal? totalAmount { get; set; }
    }
    /// <summary>
    /// 门店收银员注册请求体
    /// </summary>
   public class CashierRegisterZT:DWTAccessToken
    {
        /// <summary>
        /// 收银员工号(我方PDA登录用户Number)
        /// </summary>
        public string cashierNo { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branchNo { get; set; }
        /// <summary>
        /// 收银员姓名(我方PDA登录用户Name)
        /// </summary>
        public string cashierName { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branchName { get; set; }
    }

    /// <summary>
    /// Generic envelope that pairs a method name with a typed payload.
    /// </summary>
    public class RequestModel<T>
    {
        /// <summary>
        /// Method name sent with the payload.
        /// </summary>
        public string method { get; set; }

        /// <summary>
        /// Payload whose type is fixed by T.
        /// </summary>
        public T parm { get; set; }

    }
    /// <summary>
    /// Request keyed by branch only, with sig and no access token.
    /// </summary>
    public class SatOperGrantRequest
    {
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// Signature value, with no summary.
        /// </summary>
        public string sig { get; set; }


    }
    /// <summary>
    /// 批发销售明细
    /// </summary>
    public class SmtSalesTicketWholeSalesOrderDetailRequest
    {

        /// <summary>
        /// Sheet number repeated on each wholesale detail row.
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public virtual string item_no { get; set; }
        /// <summary>
        /// 颜色编号
        /// </summary>
        public virtual string item_subno { get; set; }
        /// <summary>
        /// 计量单位
        /// </summary>
        public virtual string unit_no { get; set; }
        /// <summary>
        /// 进货业务系数
        /// </summary>
        public virtual decimal unit_factor { get; set; }
        /// <summary>
        /// 原进货价
        /// </summary>
        public virtual decimal actural_price { get; set; }
        /// <summary>
        /// 实际数量
        /// </summary>
        public virtual decimal actural_qty { get; set; }
        /// <summary>
        /// 子金额
        /// </summary>
        public virtual decimal sub_amt { get; set; }
        /// <summary>
        /// Line sequence number, as a string, declared last in the row.
        /// </summary>
        public virtual string flow_id { get; set; }


    }
    /// <summary>
    /// 零售销售明细模型
    /// </summary>
    public class SmtSalesTicketDetailRequest
    {
        /// <summary>
        /// Sheet number repeated on each retail detail row.
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public virtual string item_no { get; set; }
        /// <summary>
        /// 颜色编号
        /// </summary>
        public virtual string item_subno { get; set; }
        /// <summary>
        /// 计量单位
        /// </summary>
        public virtual string unit_no { get; set; }
        /// <summary>
        /// 进货业务系数
        /// </summary>
        public virtual decimal unit_factor { get; set; }
        /// <summary>
        /// 原进货价
        /// </summary>
        public virtual decimal original_price { get; set; }
        /// <summary>
        /// 原始进货数量
        /// </summary>
        public virtual decimal original_qty { get; set; }
        /// <summary>
        /// 调出单价
        /// </summary>
        public virtual decimal actual_price { get; set; }
        /// <summary>
        /// 实际调出数量
        /// </summary>
        public virtual decimal actual_qty { get; set; }
        /// <summary>
        /// 调出金额
        /// </summary>
        public virtual decimal sub_amt { get; set; }
        /// <summary>
        /// 对应的批发进货单明细流程序号
        /// </summary>
        public virtual string old_flowId { get; set; }
        /// <summary>
        /// Line sequence number, as a string.
        /// </summary>
        public virtual string flow_id { get; set; }
        /// <summary>
        /// Decimal count with no summary. It is the only field besides old_flowId that the
        /// wholesale detail row lacks.
        /// </summary>
        public virtual decimal presentcount { get; set; }


    }
    /// <summary>
    /// 批发销售订单批发单/零售批发模型主表
    /// </summary>
    public class SmtSalesWholeSalesOrderTicketRequest
    {
        /// <summary>
        /// 批发销售订单明细
        /// </summary>
        public List<SmtSalesTicketWholeSalesOrderDetailRequest> detail { get; set; }
        /// <summary>
        /// 批发销售订单表主表
        /// </summary>
        public SmtSalesTicketWholeSalesOrderMasterRequest master { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 批发销售订单单模型
    /// </summary>
    public class SmtSalesTicketWholeSalesOrderMasterRequest
    {

        /// <summary>
        /// 编号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string branch_no { get; set; }
        /// <summary>
        /// 客户编号
        /// </summary>
        public virtual string cust_no { get; set; }
        /// <summary>
        /// 上位编号
        /// </summary>
        public virtual string oper_id { get; set; }
        /// <summary>
        /// 零售日期
        /// </summary>
        public virtual string oper_date { get; set; }
        /// <summary>
        /// 经办人
        /// </summary>
        public virtual string order_man { get; set; }
        /// <summary>
        /// 零售总额
        /// </summary>
        public virtual string total_amt { get; set; }

        /// <summary>
        /// 上载标志,手工零售上载,不需要后台重新判断
        /// </summary>
        public virtual string up_flag { get; set; }

        /// <summary>
        /// 备注
        /// </summary>		
        public virtual string Memo { get; set; }


    }
    /// <summary>
    /// Upload envelope for a retail sales ticket, made up of one master and its detail rows plus
    /// token and sig.
    /// </summary>
    public class SmtSalesTicketRequest
    {
        /// <summary>
        /// 销售明细
        /// </summary>
        public List<SmtSalesTicketDetailRequest> detail { get; set; }
        /// <summary>
        /// 批发销售模型主表
        /// </summary>
        public SmtSalesTicketMasterRequest master { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 批发销售模型
    /// </summary>
    public class SmtSalesTicketMasterRequest
    {

        /// <summary>
        /// 编号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 零售编码
        /// </summary>
        public virtual string voucher_no { get; set; }
        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string branch_no { get; set; }
        /// <summary>
        /// 客户编号
        /// </summary>
        public virtual string cust_no { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public virtual decimal discount { get; set; }
        /// <summary>
        /// 实际金额
        /// </summary>
        public virtual decimal real_amt { get; set; }
        /// <summary>
        /// 零售总额
        /// </summary>
        public virtual decimal total_amt { get; set; }
        /// <summary>
        /// 付款金额
        /// </summary>
        public virtual decimal paid_amt { get; set; }
        /// <summary>
        /// 上位代码
        /// </summary>
        public virtual string oper_id { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public virtual string oper_date { get; set; }
        /// <summary>
        /// 经办人
        /// </summary>
        public virtual string sale_man { get; set; }
        /// <summary>
        /// 上载标志Y:已上载;N:未上载
        /// </summary>
        public virtual string up_flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>		
        public virtual string memo { get; set; }


    }
    /// <summary>
    /// Query by approval date and branch. Its fields match SmtSalesTicketOriDetailRequest.
    /// </summary>
    public class SmtSalesTicketOriMasterRequest
    {
        /// <summary>
        /// 审核日期
        /// </summary>
        public string approve_date { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// Detail query with the same inputs as the master query: approval date, branch, token and sig.
    /// </summary>
    public class SmtSalesTicketOriDetailRequest
    {
        /// <summary>
        /// 审核日期
        /// </summary>
        public string approve_date { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// Query by branch only, plus token and sig.
    /// </summary>
    public class SsPrGetCashlistRequest
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 电子小票
    /// </summary>
    public class SsPrGetItemDetailPreRequest
    {
        /// <summary>
        /// Sale header reused from PosTSalessMasterRequest.
        /// </summary>
        public PosTSalessMasterRequest master { get; set; }

        /// <summary>
        /// Item lines reused from PosTSalessDetailRequest.
        /// </summary>
        public List<PosTSalessDetailRequest> detail { get; set; }
    }
    /// <summary>
    /// Item price lookup. PriceType selects 1 for adjusted price or 2 for special price, and count
    /// limits how many rows are pulled at once.
    /// </summary>
    public class SsPrGetItemDetailRequest
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string ItemSubNo { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string Vip_No { get; set; }
        /// <summary>
        /// Signature value, with no summary.
        /// </summary>
        public string sig { get; set; }
        /// <summary>
        /// 一次拉取数量
        /// </summary>
        public int count { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 价格类型 1 调价 2 特价
        /// </summary>
        public int PriceType { get; set; }
    }
    /// <summary>
    /// Member lookup by member number.
    /// </summary>
    public class SsPrGetVipDetailRequest
    {
        /// <summary>
        /// 会员编码
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// Request that carries only the access_token and sig pair.
    /// </summary>
    public class SsPrGetVipTypeListRequest
    {
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// Carries sheet number and flow number with the token, and no sig.
    /// </summary>
    public class SsPrInsertPosSaleReRequest
    {
        /// <summary>
        /// 零售单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 流水
        /// </summary>
        public string flow_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
    }
    /// <summary>
    /// New member request. branch_no is the only member without a summary.
    /// </summary>
    public class SsPrNewVipRequest
    {
        /// <summary>
        /// 会员类型
        /// </summary>
        public string vip_type { get; set; }
        /// <summary>
        /// 固定电话
        /// </summary>
        public string tel_phone { get; set; }
        /// <summary>
        /// 损益分摊员工编号
        /// </summary>
        public string ls_exeo { get; set; }
        /// <summary>
        /// 验签码
        /// </summary>
        public string sig { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// Branch number, with no summary.
        /// </summary>
        public string branch_no { get; set; }
    }
    /// <summary>
    /// Pickup query by flow number, with custid as an int.
    /// </summary>
    public class SsPrPickSaleRequest
    {
        /// <summary>
        /// 零售流水号
        /// </summary>
        public string flow_no { get; set; }
        /// <summary>
        /// 客户端ID
        /// </summary>
        public int custid { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// Recheck status refresh by sheet and operator. It carries sig but no access token.
    /// </summary>
    public class SsPrRefreshRecheckStatusRequest
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_no { get; set; }
        /// <summary>
        /// 验签码
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// Register request by ss_no and branch.
    /// </summary>
    public class SsPrRegeditCashRequest
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string ss_no { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// Request that carries only the access_token and sig pair.
    /// </summary>
    public class SystSystemRequest
    {
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 同步批发销售操作员信息接口请求信息
    /// </summary>
    public class SatOperatorRequest
    {
        /// <summary>
        /// 时间戳(app先传空值上来：分页使用)
        /// </summary>
        public string row_version { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// Operator lookup by branch and operator id. It carries sig but no access token.
    /// </summary>
    public class SatOperatorRequest1
    {
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// Signature value, with no summary.
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 零售参考价
    /// </summary>
    public class PostSpecPriceRequest
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 采购退货原始单表模型类
    /// </summary>
    public class IctTransferOutOriMasterRequest
    {
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public string approve_date { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }


    }
    /// <summary>
    /// Detail query with the same inputs as IctTransferOutOriMasterRequest, listed in a different
    /// order.
    /// </summary>
    public class IctTransferOutOriDetailRequest
    {
        /// <summary>
        /// 审核日期
        /// </summary>
        public string approve_date { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 同步配送验货-配送出库原始单表主表接口请求信息
    /// </summary>
    public class IctDeliveryMasterRequest
    {
        /// <summary>
        /// 审核日期
        /// </summary>
        public string approve_date { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 盘点参数数据
    /// </summary>
    public class IctCheckInitRequest
    {
        /// <summary>
        /// Branch number, with no summary.
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 订货原始单表模型类
    /// </summary>
    public class CotSalesOrderOriMasterRequest
    {
        /// <summary>
        /// 审核日期
        /// </summary>
        public string approve_date { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }

    }
    /// <summary>
    /// Detail query with the same inputs as CotSalesOrderOriMasterRequest.
    /// </summary>
    public class CotSalesOrderOriDetailRequest
    {
        /// <summary>
        /// 审核日期
        /// </summary>
        public string approve_date { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 往来订单调用接口传入参数类
    /// </summary>
    public class CotPurchaseOrderMasterRequest
    {
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public string approve_date { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 往来订单调用接口传入参数类
    /// </summary>
    public class CotPurchaseOrderDetailRequest
    {
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public string approve_date { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 往来客户服务类
    /// </summary>
    public class BitSupcustInfoRequest
    {
        /// <summary>
        /// 时间戳(app先传空值上来：分页使用)
        /// </summary>
        public string row_version { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 往来区域表接入类
    /// </summary>
    public class BitRegionInfoRequest
    {
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 付款方式服务类
    /// </summary>
    public class BitPaymentInfoRequest
    {
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }
    /// <summary>
    /// 商品计量接口传入类
    /// </summary>
    public class BitItemUnitRequest
    {
        /// <summary>
        /// 时间戳(app先传空值上来：分页使用)
        /// </summary>
        public string row_version { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// 公共访问Token参数
        /// </summary>
        public string sig { get; set; }
    }

}
