/*
 * Reads and changes sales documents (sales sheets, sales orders, returns and their attachment
 * lists) and their ticket payments through a database helper that each subclass supplies. Create
 * picks the subclass from the configured product code, and that subclass's GetDBHelper decides
 * which database every later call reaches. Most methods turn their arguments into VarChar
 * parameters and call a named stored procedure. Ticket payments also go into a backup table
 * ma_t_sales_order_pay_bak with plain SQL. There, rows can be written, checked by sheet number,
 * listed when recent, and deleted by AppNo plus SheetNo.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SalesDI
{
    /// <summary>
    /// 销售 异化类
    /// </summary>
    public class AbsSalesDI
    {

        /// <summary>
        /// Factory for the sales data-access object. CustId is passed on only when the product code
        /// is "15" and is ignored for every other code.
        /// </summary>
        public static AbsSalesDI Create(string CustId)
        {
            AbsSalesDI absSalesDI = null;
            // The switch compares exact strings, so a code with spaces or other padding falls
            // through to the default branch.
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)//子系统类型
            {
                // Only this branch builds a helper that depends on a customer, so CustId has to
                // identify a connection that MELROVANConnHelper can resolve.
                case "15":
                    absSalesDI = new SalesXWZXDI(CustId); 
                    break;
                // All five codes share one implementation.
                case "24":
                case "5":
                case "27":
                case "2":
                case "9":
                        absSalesDI = new SalesYSZYDI();
                        break;
                // Any code not listed above, including one added to configuration later, gets the
                // default helper.
                default:
                    absSalesDI = new SalesDefaultDI();
                    break;
            }

            return absSalesDI;        

        }


        #region 基础
        /// <summary>
        /// 取得系统的DB帮助类
        /// </summary>
        /// <returns></returns>
        public virtual AbsHelper GetDBHelper() {
            // The base returns null, and every query method in this class calls GetDBHelper, so
            // only a subclass that overrides this method can run them. Create never returns a
            // plain AbsSalesDI.
            return null;

        }
        #endregion

        #region 销售业务服务

        /// <summary>
        /// 获取销售详情
        /// </summary>
        /// <param name="SheetNo"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSalesDetailResp>> GetSalesDetail(string SheetNo)
        {
            // A null or whitespace-only sheet number becomes "", so the procedure always gets a
            // non-null parameter.
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@sheet_no",
                      Value=string.IsNullOrWhiteSpace(SheetNo)?"":(SheetNo)},
            };
            // GetRMList maps the procedure's rows onto MaPrGetSalesDetailResp items. The
            // DataSet-returning methods below hand back raw tables instead.
            return GetDBHelper().GetRMList<MaPrGetSalesDetailResp>(ProcessRMType.SqlStore, "ma_pr_get_sales_detail", pars);


        }

        /// <summary>
        /// 获取销售详情
        /// </summary>
        /// <param name="sheetNo">单据号</param>
        /// <returns></returns>
        public ReturnModel<DataSet> GetSalesInfo(string sheetNo)
        {
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@sheet_no",
                      Value=string.IsNullOrWhiteSpace(sheetNo)?"":(sheetNo)},
            };
            // Returns every result set of the procedure as tables of one DataSet. The trailing "0"
            // is passed through unchanged, as in the other DataSet calls.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_sales_info", pars, "0");


        }

        /// <summary>
        /// 获取销售记录列表
        /// </summary>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="operId">操作员</param>
        /// <param name="custNo">客户编号</param>
        /// <param name="payStatus">支付状态</param>
        /// <returns></returns>
        public ReturnModel<DataSet> GetSalesList(string beginDate, string endDate, string operId, string custNo, string payStatus)
        {
            // Built as a List so that the pay-status parameter can be appended after the four
            // filters. The array passed on keeps this order, ending with @PayStatus.
            List<DbPars> Pars = new List<DbPars>{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@begin_date",
                      Value=string.IsNullOrWhiteSpace(beginDate)?"":(beginDate)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@end_date",
                      Value=string.IsNullOrWhiteSpace(endDate)?"":(endDate)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@OperId",
                      Value=string.IsNullOrWhiteSpace(operId)?"":(operId)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@custno",
                      Value=string.IsNullOrWhiteSpace(custNo)?"":(custNo)}
            };
            // Unlike the other filters, a blank pay status becomes "0" rather than "". For
            // example, payStatus = "  " sends "0", while payStatus = "1" is sent as given.
            Pars.Add(new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PayStatus", Value = string.IsNullOrWhiteSpace(payStatus) ? "0" : payStatus });
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_sales_list", Pars.ToArray(), "0");

        }

        /// <summary>
        /// 获取销售订货单详情
        /// </summary>
        /// <param name="req">销售订货单详情Req</param>
        /// <returns></returns>
        public virtual ReturnModel<DataSet> GetSalesOrderInfo(MaPrGetSalesOrderInfoReq req)
        {
            // req.SheetNo is passed as it stands, without the blank-to-empty step the other
            // methods use. A null req fails here, and a null SheetNo reaches the helper as null.
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@sheet_no",
                      Value=req.SheetNo},
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_sales_order_info", pars, "0");


        }

        /// <summary>
        /// 获取销售订货单列表
        /// </summary>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="operId">操作员</param>
        /// <param name="custNo">客户编号</param>
        /// <returns></returns>
        public ReturnModel<DataSet> GetSalesOrderList(string beginDate, string endDate, string operId, string custNo)
        {
            // The customer parameter is named @cust_no here, while the list methods below use
            // @custno. Each name must match its own procedure's declaration.
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@begin_date",
                      Value=string.IsNullOrWhiteSpace(beginDate)?"":(beginDate)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@end_date",
                      Value=string.IsNullOrWhiteSpace(endDate)?"":(endDate)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@OperId",
                      Value=string.IsNullOrWhiteSpace(operId)?"":(operId)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@cust_no",
                      Value=string.IsNullOrWhiteSpace(custNo)?"":(custNo)}
                    
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_sales_order_list", pars, "0");

        }

        /// <summary>
        /// 获取订货附件列表
        /// </summary>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="operId">操作员</param>
        /// <param name="custNo">客户编号</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSalesOrderOriListResp>> GetSalesOrderOriList(string beginDate, string endDate, string operId, string custNo)
        {
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@begin_date",
                      Value=string.IsNullOrWhiteSpace(beginDate)?"":(beginDate)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@end_date",
                      Value=string.IsNullOrWhiteSpace(endDate)?"":(endDate)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@OperId",
                      Value=string.IsNullOrWhiteSpace(operId)?"":(operId)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@custno",
                      Value=string.IsNullOrWhiteSpace(custNo)?"":(custNo)}
            };
            // Same four blank-to-empty filters as the other list methods. Rows are mapped to
            // MaPrGetSalesOrderOriListResp.
            return GetDBHelper().GetRMList<MaPrGetSalesOrderOriListResp>(ProcessRMType.SqlStore, "ma_pr_get_sales_order_orilist", pars);


        }

        /// <summary>
        /// 获取销售附件列表
        /// </summary>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="operId">操作员</param>
        /// <param name="custNo">客户编号</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSalesOriListResp>> GetSalesOriList(string beginDate, string endDate, string operId, string custNo)
        {
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@begin_date",
                      Value=string.IsNullOrWhiteSpace(beginDate)?"":(beginDate)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@end_date",
                      Value=string.IsNullOrWhiteSpace(endDate)?"":(endDate)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@OperId",
                      Value=string.IsNullOrWhiteSpace(operId)?"":(operId)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@custno",
                      Value=string.IsNullOrWhiteSpace(custNo)?"":(custNo)}
            };
            // Rows are mapped to MaPrGetSalesOriListResp. The parameter set is identical to the
            // order-attachment list.
            return GetDBHelper().GetRMList<MaPrGetSalesOriListResp>(ProcessRMType.SqlStore, "ma_pr_get_sales_orilist", pars);


           
            
        }

        /// <summary>
        /// 获取销售退货单详情
        /// </summary>
        /// <param name="sheetNo">单据号</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSalesReturnInfoResp>> GetSalesReturnInfo(string sheetNo)
        {
            // Only the sheet number is sent. Rows of the return sheet are mapped to
            // MaPrGetSalesReturnInfoResp.
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@sheet_no",
                      Value=string.IsNullOrWhiteSpace(sheetNo)?"":(sheetNo)},
            };
            return GetDBHelper().GetRMList<MaPrGetSalesReturnInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_sales_return_info", pars);


           
        }

        /// <summary>
        /// 获取销售退货单列表
        /// </summary>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="operId">操作员</param>
        /// <param name="custNo">客户编号</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSalesReturnListResp>> GetSalesReturnList(string beginDate, string endDate, string operId, string custNo)
        {
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@begin_date",
                      Value=string.IsNullOrWhiteSpace(beginDate)?"":(beginDate)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@end_date",
                      Value=string.IsNullOrWhiteSpace(endDate)?"":(endDate)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@OperId",
                      Value=string.IsNullOrWhiteSpace(operId)?"":(operId)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@custno",
                      Value=string.IsNullOrWhiteSpace(custNo)?"":(custNo)}
            };
            return GetDBHelper().GetRMList<MaPrGetSalesReturnListResp>(ProcessRMType.SqlStore, "ma_pr_get_sales_return_list", pars);


           
            
        }

        /// <summary>
        /// 废弃当前销售订货单
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public ReturnModel<string> DiscardSalesOrder(string operId, string sheetNo)
        {
            // Discard, approve and return-approve all send @OperId followed by @SheetNo, each
            // blank value turned into "".
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@OperId",
                      Value=string.IsNullOrWhiteSpace(operId)?"":(operId)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo",
                      Value=string.IsNullOrWhiteSpace(sheetNo)?"":(sheetNo)}
            };
            // ProcessRM runs the procedure for its effect and yields a ReturnModel<string> rather
            // than rows.
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_discard_sales_order", pars);



        }

        /// <summary>
        /// 审批销售单
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public virtual ReturnModel<string> ApproveSales(string operId, string sheetNo)
        {
            // Virtual, unlike DiscardSalesOrder, so a subclass can change how a sales sheet is
            // approved.
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@OperId",
                      Value=string.IsNullOrWhiteSpace(operId)?"":(operId)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo",
                      Value=string.IsNullOrWhiteSpace(sheetNo)?"":(sheetNo)}
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_sales", pars);



        }
       

       

        /// <summary>
        /// 审批销售订货单
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public virtual ReturnModel<string> ApproveSalesOrder(string operId, string sheetNo)
        {
            // The parameters are the same as in ApproveSales. Only the procedure name differs.
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@OperId",
                      Value=string.IsNullOrWhiteSpace(operId)?"":(operId)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo",
                      Value=string.IsNullOrWhiteSpace(sheetNo)?"":(sheetNo)}

            };
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_sales_order", pars);



        }
        

      

        /// <summary>
        /// 审批销售退货单
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public virtual ReturnModel<string> ApproveSalesReturn(string operId, string sheetNo)
        {
            // The parameters are the same as in ApproveSales. Only the procedure name differs.
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@OperId",
                      Value=string.IsNullOrWhiteSpace(operId)?"":(operId)},
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo",
                      Value=string.IsNullOrWhiteSpace(sheetNo)?"":(sheetNo)}

            };
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_sales_return", pars);



        }
        #endregion

        #region 票据支付
        /// <summary>
        /// 获取提货单的支付信息
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public ReturnModel<DataSet> GetSaleTicketPay(string sheetNo)
        {
            // The parameter here is @SheetNo, while the detail queries use @sheet_no. The name
            // must match this procedure.
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo",
                      Value=string.IsNullOrWhiteSpace(sheetNo)?"":(sheetNo)}
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_saleticket_pay", pars, "0");


        }



        /// <summary>
        ///获取账单列表
        /// </summary>
        /// <param name="req">GetSaleTicketPayBillReq</param>
        /// <returns></returns>
        public ReturnModel<DataSet> GetSaleTicketPayBill(GetSaleTicketPayBillReq req)
        {
            // All four request values are passed as they stand, with no blank-to-empty step. A
            // null req fails before the procedure is reached.
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@startdate",
                      Value=(req.StartDate)},
                       new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@enddate",
                      Value=( req.EndDate)}
                       ,
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@custno",
                      Value=( req.CustNo)},
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@OperId",
                      Value=( req.OperId)}
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_saleticket_paybill", pars, "0");


        }

        /// <summary>
        /// 插入实际支付
        /// </summary>
        /// <param name="req"></param>
        public TransResp1 GetInsertSaleTicketPayParms(InsertSaleTicketPayReq req)
        {
            // PayAmount and DisAmount are sent as Decimal, and the identifiers as VarChar. Nothing
            // is normalized.
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo",
                      Value=req.SheetNo},
                       new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@PayWay",
                      Value=req.PayWay}
                       ,
                    new DbPars{ SqlDbType = SqlDbType.Decimal, Size = 100, ParameterName="@PayAmount",
                      Value=req.PayAmount},
                 new DbPars{ SqlDbType = SqlDbType.Decimal, Size = 100, ParameterName="@DisAmount",
                      Value=req.DisAmount}
                 ,
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@OperId",
                      Value=req.OperId}
                 ,
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@CardId",
                      Value=req.CardId}
                 ,  new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@XddNo",
                      Value=req.XddNo}
                 ,  new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@AppNo",
                      Value=req.AppNo}
            };

            // Nothing runs here. The method only bundles the helper's connection string, the
            // parameters and the procedure name into a TransResp1, and the caller executes it.
            var result = new TransResp1
            {
                CurrentSqlConnStr = this.GetDBHelper().ConnStr,
                Pamrs = pars,
                SqlStore = "ma_pr_insert_saleticket_pay"
            };
            return result;

        }


        /// <summary>
        /// Writes one backup row per call with plain SQL rather than a stored procedure. Nothing
        /// here checks for an existing row with the same SheetNo; IsSaleTicketPayInserted exists
        /// for that check.
        /// </summary>
        public void InsertSaleTicketPayBak(InsertSaleTicketPayReq req)
        {
            StringBuilder strData = new StringBuilder();
            // The column list and the values list must stay in the same order and count. Each
            // @name in the values list must also appear in the parameter array below.
            strData.Append(@"INSERT INTO [ma_t_sales_order_pay_bak]([AppNo],[SheetNo],
                                    [PayWay],[PayAmount],[DisAmount],[OperId],
                                    [CardId],[XddNo],[CreateDate] ,[XqOrderNo],[XqOrderType] ,[EncryptBalance])");
            strData.Append(" values (");
            strData.Append(@"@AppNo,@SheetNo,@PayWay,@PayAmount,
                      @DisAmount, @OperId, @CardId,@XddNo,@CreateDate ,
                      @XqOrderNo , @XqOrderType, @EncryptBalance)");

            // CreateDate is the server's local time, formatted as "yyyy-MM-dd HH:mm:ss" text.
            // GetAllSaleTicketPayBakData later filters on this time.
            DbPars[] pars = new DbPars[]{
                     new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@AppNo",
                      Value=req.AppNo},
                 new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo",
                      Value=req.SheetNo},
                       new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@PayWay",
                      Value=req.PayWay}
                       ,
                    new DbPars{ SqlDbType = SqlDbType.Decimal, Size = 100, ParameterName="@PayAmount",
                      Value=req.PayAmount},
                 new DbPars{ SqlDbType = SqlDbType.Decimal, Size = 100, ParameterName="@DisAmount",
                      Value=req.DisAmount}
                 ,
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@OperId",
                      Value=req.OperId}
                 ,
                    new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@CardId",
                      Value=req.CardId}
                 ,  new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@XddNo",
                      Value=req.XddNo}
                 ,  new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@CreateDate",
                      Value=(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))}
                 ,  new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@XqOrderNo",
                      Value=req.XqOrderNo}
                  ,  new DbPars{ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@XqOrderType",
                      Value=req.XqOrderType}
                 , new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName="@EncryptBalance",
                      Value=req.EncryptBalance}
            };
         // The ProcessRM result is kept in a local variable but not inspected, so the caller is
         // not told whether the row was written.
         var result=   this.GetDBHelper().ProcessRM(ProcessRMType.SQL, strData.ToString(), pars);


        }

        /// <summary>
        /// Reports whether any backup row already exists for the sheet number.
        /// </summary>
        public bool IsSaleTicketPayInserted(string sheetNo)
        {
            DbPars[] pars = new DbPars[]{
                 new DbPars(){SqlDbType = SqlDbType.VarChar,Size=255,ParameterName="@sheetNo",Value=sheetNo}

          };
            // count(1) always yields one row, so the helper's Data carries the count as a scalar.
            var sql = "SELECT count(1) as upflag FROM ma_t_sales_order_pay_bak where SheetNo = @sheetNo ";
            var result = GetDBHelper().Query(ProcessRMType.SQL, sql, pars);
            // A failed query or a blank result counts as not inserted.
            if (result.Success)
            {
                if (!string.IsNullOrWhiteSpace(result?.Data?.ToString()))
                {
                    // The text is trimmed and parsed as an integer. For example, " 2 " parses to 2
                    // and gives true, while "0" gives false.
                    if (Int32.Parse(result?.Data?.ToString()?.Trim()) >= 1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Lists recent backup payment rows, excluding XqOrderType '1'.
        /// </summary>
        public List<InsertSaleTicketPayReq2> GetAllSaleTicketPayBakData()
        {
            try
            {
                StringBuilder strData = new StringBuilder();
                // DateDiff(dd, …) counts the calendar-day boundaries crossed, so <=5 keeps rows
                // created today or on any of the previous five days. Rows whose XqOrderType is
                // NULL also fail the != test and are excluded.
                strData.Append(" select  * from ma_t_sales_order_pay_bak    where     XqOrderType!='1' and   DateDiff(dd,CreateDate,getdate())<=5")
                ;
                // The query has no parameters, but the helper still receives an empty array.
                DbPars[] pars = new DbPars[] { };

                return this.GetDBHelper().GetList<InsertSaleTicketPayReq2>(ProcessRMType.SQL, strData.ToString(), pars);
            }
            catch (Exception ex)
            {
                // The error text, with its stack trace, is written under the Pda log type.
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText(Common.Component.SupportComponet.Model.AllowLogType.Pda, "GetAllSaleTicketPayBakData", "GetAllSaleTicketPayBakData：" + ex.Message + ex.StackTrace);

                // On failure the caller gets null instead of an empty list, so callers must check
                // for null before iterating.
                return null;
            }
        }

        /// <summary>
        /// Deletes the backup rows that match both AppNo and SheetNo. The pair works as the key, so
        /// every row that shares it is removed.
        /// </summary>
        public void DeleteSaleTicketPayBakData(string appNo, string sheetNo)
        {
            try
            {
                StringBuilder strData = new StringBuilder();
                strData.Append(@" delete from ma_t_sales_order_pay_bak    where AppNo=@AppNo and SheetNo=@SheetNo")
                ;
                DbPars[] pars = new DbPars[]{

                    new DbPars(){SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName ="@AppNo",Value = appNo},
                    new DbPars(){SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName ="@SheetNo",Value = sheetNo}

                };


                // The DELETE statement goes through GetList, and the returned list is discarded.
                this.GetDBHelper().GetList<InsertSaleTicketPayReq2>(ProcessRMType.SQL, strData.ToString(), pars);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller sees no exception when the delete
                // fails.
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText(Common.Component.SupportComponet.Model.AllowLogType.Pda, "DeleteSaleTicketPayBakData", "DeleteSaleTicketPayBakData：" + ex.Message + ex.StackTrace);
            }


        }

        #endregion


    }
}
