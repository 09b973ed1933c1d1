/*
 * Runs the database work for receiving notes and supplier return sheets: list and detail lookups,
 * generating a sheet from a sheet number, inserting master and detail rows, and approval. Create
 * picks the concrete instance from the configured product code, and callers then use the shared
 * methods on whatever it returns. Each data method turns its arguments into DbPars, usually
 * swapping blank strings for "", "0" or null depending on the field. It then hands them to the
 * helper from GetDBHelper, either as a stored procedure name with ProcessRMType.SqlStore or as
 * INSERT text with ProcessRMType.SQL. No state is kept between calls; apart from the arguments,
 * the only value that steers the code is Product.Code from SystemSetConfigHelper.Current.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI
{
    /// <summary>
    /// Base type for receiving data access. GetReceivingReturnList, InsertReceivingNoteDetail and
    /// both approval methods are virtual, so a subclass returned by Create can replace them. All
    /// the other methods run the same way for every product.
    /// </summary>
    public class AbsReceivingDI : DeleteBaseDI
    {
        /// <summary>
        /// Factory that reads Product.Code on every call rather than caching it. CustId is used
        /// only when the code is "15", where it goes to the ReceivingXWZXDI constructor; for any
        /// other code it is ignored. Example: with code "15", Create("C01") returns a
        /// ReceivingXWZXDI built with "C01"; with code "18" it returns a ReceivingDefaultDI and
        /// "C01" is dropped.
        /// </summary>
        public static AbsReceivingDI Create(string CustId)
        {
            // Starts as null, but both branches below assign it, so the method never returns null.
            AbsReceivingDI service = null;
            // String equality here is an exact ordinal match, so values such as " 15" or "015"
            // fall through to the default branch.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                // This is the one path that keeps the customer id.
                service = new ReceivingXWZXDI(CustId);
            }
            else
            {
                // Every product code other than "15" lands here, including an empty code.
                service = new ReceivingDefaultDI();
            }
            return service;
        }

        /// <summary>
        /// 收货验收单流水明细信息
        /// </summary>
        /// <param name="SheetNo">单号    不得为空</param>
        /// <returns></returns> 
        public ReturnModel<List<MaPrGetReceivingNoteInfoResp>> GetReceivingNoteInfo(string SheetNo)
        {
            // The sheet number is the only input. A null, empty or whitespace value is sent as ""
            // rather than null, so the procedure still runs and gets an empty sheet number instead
            // of the call failing here.
            DbPars[] itemPara ={
                                                          new DbPars()
                                                          {
                                                              SqlDbType=SqlDbType.VarChar,
                                                              Size=500,
                                                              ParameterName="@sheet_no",
                                                              Value=string.IsNullOrWhiteSpace(SheetNo)?"":SheetNo,
                                                          }
                                                      };
            // Asks the helper for a typed list of MaPrGetReceivingNoteInfoResp built from the
            // procedure's output, wrapped in a ReturnModel. This method passes that result back
            // without inspecting it.
            return this.GetDBHelper().GetRMList<MaPrGetReceivingNoteInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_receiving_note_info", itemPara);
        }

        /// <summary>
        /// 获取验收单列表
        /// </summary>
        /// <param name="BeginDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="OperId">是否审核    1：审核  2：未审核  3：全部</param>
        /// <param name="SupNo">供应商编号</param>
        /// <returns></returns>
        public ReturnModel<DataSet> GetReceivingNoteList(string BeginDate, string EndDate, string OperId, string SupNo,string br)
        {
            // Uses a List rather than an array so the branch parameter can be appended after the
            // four filters. Each filter falls back to "" when null or blank, so a caller can leave
            // any of them empty and the procedure receives an empty string for it.
            List<DbPars> pardbs = new List<DbPars>()
                                                          {
                                                               new DbPars()
                                                              {
                                                                  // Dates are sent as VarChar text, not as date
                                                                  // values. Whatever format the caller supplies is
                                                                  // what the procedure has to read; nothing is parsed
                                                                  // or checked here.
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@begin_date",
                                                                  Value=string.IsNullOrWhiteSpace(BeginDate)?"":BeginDate,
                                                              },
                                                              new DbPars()
                                                              {
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@end_date",
                                                                  Value=string.IsNullOrWhiteSpace(EndDate)?"":EndDate,
                                                              },
                                                              new DbPars()
                                                              {
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@OperId",
                                                                  Value=string.IsNullOrWhiteSpace(OperId)?"":OperId,
                                                              },
                                                              new DbPars()
                                                              {
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@sup_no",
                                                                  Value=string.IsNullOrWhiteSpace(SupNo)?"":SupNo,
                                                              }
                                                      };
            // The branch value br is passed exactly as received, without the blank-to-"" fallback
            // that the four filters above get. It is added last, so the parameter array ends with
            // @BranchNo.
            pardbs.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value =br });
            // List queries return a raw DataSet rather than typed objects. Callers read the
            // columns exactly as ma_pr_get_receiving_note_list produces them. The trailing "0"
            // argument is handed to SelectSqlByDataSet unchanged.
            return this.GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_receiving_note_list", pardbs.ToArray(), "0");
        }

        /// <summary>
        /// 收货验收单原始明细信息
        /// </summary>
        /// <param name="SheetNo">单号    不得为空</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetReceivingNoteOriinfoResp>> GetReceivingNoteOriInfo(string SheetNo)
        {
            // Built the same way as in GetReceivingNoteInfo: one sheet number, with a blank
            // becoming "". Only the procedure name and the result type differ.
            DbPars[] itemPara ={
                                                          new DbPars()
                                                          {
                                                              // The parameter name must match the one declared by
                                                              // ma_pr_get_receiving_note_oriinfo, because the
                                                              // value is matched by name and not by position in
                                                              // the procedure text.
                                                              SqlDbType=SqlDbType.VarChar,
                                                              Size=500,
                                                              ParameterName="@sheet_no",
                                                              Value=string.IsNullOrWhiteSpace(SheetNo)?"":SheetNo,
                                                          }
                                                      };
            // Returns a typed list of MaPrGetReceivingNoteOriinfoResp, wrapped in a ReturnModel,
            // for the one sheet number.
            return this.GetDBHelper().GetRMList<MaPrGetReceivingNoteOriinfoResp>(ProcessRMType.SqlStore, "ma_pr_get_receiving_note_oriinfo", itemPara);
        }

        /// <summary>
        /// 获取验收单对应原始单据列表
        /// </summary>
        /// <param name="BeginDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="OperId">是否审核 1：审核  2：未审核  3：全部</param>
        /// <param name="SupNo">供应商编号</param>
        /// <returns></returns>
        public ReturnModel<DataSet> GetReceivingNoteOriList(string BeginDate, string EndDate, string OperId, string SupNo)
        {
            // A fixed array of four filters. Unlike GetReceivingNoteList, no branch value is sent
            // here, so nothing is appended and an array is enough.
            DbPars[] itemPara ={
                                                              new DbPars()
                                                              {
                                                                  // The same blank-to-"" rule applies to all four
                                                                  // filters. An OperId left blank therefore arrives as
                                                                  // "", which is none of the 1, 2 or 3 values listed
                                                                  // in the summary above.
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@begin_date",
                                                                  Value=string.IsNullOrWhiteSpace(BeginDate)?"":BeginDate,
                                                              },
                                                              new DbPars()
                                                              {
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@end_date",
                                                                  Value=string.IsNullOrWhiteSpace(EndDate)?"":EndDate,
                                                              },
                                                              new DbPars()
                                                              {
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@OperId",
                                                                  Value=string.IsNullOrWhiteSpace(OperId)?"":OperId,
                                                              },
                                                              new DbPars()
                                                              {
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@supno",
                                                                  Value=string.IsNullOrWhiteSpace(SupNo)?"":SupNo,
                                                              }
                                                      };
            // The supplier filter is named "@supno" here, while the other list calls use
            // "@sup_no". Each name has to match the parameter of its own procedure, so renaming
            // either side breaks the call.
            return this.GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_receiving_note_orilist", itemPara, "0");
        }

        /// <summary>
        /// 供应商退货单流水明细信息
        /// </summary>
        /// <param name="SheetNo">单号    不得为空</param>
        /// <returns></returns>
        public ReturnModel<DataSet> GetReceivingReturnInfo(string SheetNo)
        {
            // One sheet number, turned into "" when null or blank, the same pattern as the
            // receiving note lookups.
            DbPars[] itemPara ={
                                                          new DbPars()
                                                          {
                                                              // The name "@sheet_no" is shared with the other
                                                              // single-sheet procedures in this class but is bound
                                                              // separately for each call.
                                                              SqlDbType=SqlDbType.VarChar,
                                                              Size=500,
                                                              ParameterName="@sheet_no",
                                                              Value=string.IsNullOrWhiteSpace(SheetNo)?"":SheetNo,
                                                          }
                                                      };
            // Returns a DataSet rather than a typed list, unlike the two receiving note detail
            // lookups. Callers must read the return sheet details by column name from whatever
            // tables the procedure produces.
            return this.GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_receiving_return_info", itemPara, "0");
        }

        /// <summary>
        /// 获取供应商退货单列表
        /// </summary>
        /// <param name="req">开始时间、结束时间、是否审核、供应商编号、单号、门店编号</param>
        /// <returns></returns>
        public virtual ReturnModel<DataSet> GetReceivingReturnList(MaPrGetReceivingReturnListReq req)
        {
            // Reads every filter from req without checking req itself, so passing null throws a
            // NullReferenceException before any database call is made.
            List<DbPars> pardbs = new List<DbPars>()
                                                          {
                                                              new DbPars()
                                                              {
                                                                  // Five filters, each turned into "" when blank. The
                                                                  // sheet number sits alongside the date range,
                                                                  // approval state and supplier as one more filter
                                                                  // value.
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@begin_date",
                                                                  Value=string.IsNullOrWhiteSpace(req.BeginDate)?"":req.BeginDate,
                                                              },
                                                              new DbPars()
                                                              {
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@end_date",
                                                                  Value=string.IsNullOrWhiteSpace(req.EndDate)?"":req.EndDate,
                                                              },
                                                              new DbPars()
                                                              {
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@OperId",
                                                                  Value=string.IsNullOrWhiteSpace(req.OperId)?"":req.OperId,
                                                              },
                                                              new DbPars()
                                                              {
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@sup_no",
                                                                  Value=string.IsNullOrWhiteSpace(req.SupNo)?"":req.SupNo,
                                                              },
                                                              new DbPars()
                                                              {
                                                                  SqlDbType=SqlDbType.VarChar,
                                                                  Size=500,
                                                                  ParameterName="@sheet_no",
                                                                  Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo,
                                                              }
                                                      };
            // BranchNo is appended after the list and sent as received, with no blank fallback, so
            // it is the only one of the six values here that can reach the procedure as null.
            pardbs.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value =req.BranchNo });

            // This base version runs ma_pr_get_receiving_return_list and returns its DataSet.
            // Because the method is virtual, the instance Create returns may use a different query
            // instead.
            return this.GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_receiving_return_list", pardbs.ToArray(), "0");
        }

        /// <summary>
        /// 移动端收货验收生成单据
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertReceivingNoteResp> InsertReceivingNote(string sheetNo)
        {
            // The sheet number is the only input, and a blank becomes "" as elsewhere.
            DbPars[] itemPara = {
                                           new DbPars()
                                          {
                                              // "@sheet_no" must match the parameter declared by
                                              // ma_pr_insert_receiving_note.
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@sheet_no",
                                              Value=string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo,
                                          }
                                      };
            // This GetRM call passes only the name and the parameters, with no ProcessRMType
            // argument, unlike every other helper call in this class. How the name is executed is
            // up to that helper overload. The result is a single MaPrInsertReceivingNoteResp
            // rather than a list.
            return this.GetDBHelper().GetRM<MaPrInsertReceivingNoteResp>("ma_pr_insert_receiving_note", itemPara);
        }
        /// <summary>
        /// 移动端供应商退货生成单据
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertReceivingReturnResp> InsertReceivingReturn(string sheetNo)
        {
            // Same shape as InsertReceivingNote, but for supplier return sheets.
            DbPars[] itemPara = {
                                           new DbPars()
                                          {
                                              // A blank sheet number is sent as "", so the
                                              // procedure decides what an empty sheet means.
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@sheet_no",
                                              Value=string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo,
                                          }
                                      };
            // Also calls GetRM without a ProcessRMType, and returns one
            // MaPrInsertReceivingReturnResp wrapped in a ReturnModel.
            return this.GetDBHelper().GetRM<MaPrInsertReceivingReturnResp>("ma_pr_insert_receiving_return", itemPara);
        }

        /// <summary>
        /// 新增收货验收主表信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertReceivingNoteMaster(MaTReceivingNoteMasterReq req)
        {
            // The builder gets one fixed INSERT string and nothing is appended after it. All
            // values go in through parameters rather than being pasted into the text.
            StringBuilder sbSql = new StringBuilder();
            // Sixteen columns and sixteen @ placeholders, in the same order. Adding a column means
            // editing the column list, the VALUES list and the parameter array below together.
            sbSql.Append(@"
                            INSERT INTO  ma_t_receiving_note_master 
                                       ([Sheetno]
                                       ,[BranchId]
                                       ,[BranchIdDb]
                                       ,[VoucherNo]
                                       ,[CustNo]
                                       ,[SupNo]
                                       ,[OrderType]
                                       ,[Discount]
                                       ,[RealAmt]
                                       ,[PaidAmt]
                                       ,[OperId]
                                       ,[OperDate]
                                       ,[OrderMan]
                                       ,[TotalAmt]
                                       ,[Memo]
                                       ,[UpFlag])
                                 VALUES
                                       (@Sheetno
                                       ,@BranchId
                                       ,@BranchIdDb
                                       ,@VoucherNo
                                       ,@CustNo
                                       ,@SupNo
                                       ,@OrderType
                                       ,@Discount
                                       ,@RealAmt
                                       ,@PaidAmt
                                       ,@OperId
                                       ,@OperDate
                                       ,@OrderMan
                                       ,@TotalAmt
                                       ,@Memo
                                       ,@UpFlag) 
                                ");

            // Defaults depend on the field. Text fields fall back to "", the amounts Discount,
            // RealAmt, PaidAmt and TotalAmt fall back to "0", and OperDate falls back to null.
            // Example: Discount "  " with OperDate "" sends Discount "0" and OperDate null. Values
            // that are not blank are not trimmed, so " 12.5" keeps its leading space.
            DbPars[] parmNames ={
                                           new DbPars()
                                          {
                                              // Every value, amounts included, is declared VarChar
                                              // with size 500. Any conversion to the real column
                                              // types is left to the database.
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@Sheetno",
                                              Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@BranchId",
                                              Value=string.IsNullOrWhiteSpace(req.BranchId)?"":req.BranchId,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@BranchIdDb",
                                              Value=string.IsNullOrWhiteSpace(req.BranchIdDb)?"":req.BranchIdDb,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@VoucherNo",
                                              Value=string.IsNullOrWhiteSpace(req.VoucherNo)?"":req.VoucherNo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@CustNo",
                                              Value=string.IsNullOrWhiteSpace(req.CustNo)?"":req.CustNo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@SupNo",
                                              Value=string.IsNullOrWhiteSpace(req.SupNo)?"":req.SupNo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OrderType",
                                              Value=string.IsNullOrWhiteSpace(req.OrderType)?"":req.OrderType,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@Discount",
                                              Value=string.IsNullOrWhiteSpace(req.Discount)?"0":req.Discount,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@RealAmt",
                                              Value=string.IsNullOrWhiteSpace(req.RealAmt)?"0":req.RealAmt,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@PaidAmt",
                                              Value=string.IsNullOrWhiteSpace(req.PaidAmt)?"0":req.PaidAmt,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OperId",
                                              Value=string.IsNullOrWhiteSpace(req.OperId)?"":req.OperId,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OperDate",
                                              Value=string.IsNullOrWhiteSpace(req.OperDate)?null:req.OperDate,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OrderMan",
                                              Value=string.IsNullOrWhiteSpace(req.OrderMan)?"":req.OrderMan,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@TotalAmt",
                                              Value=string.IsNullOrWhiteSpace(req.TotalAmt)?"0":req.TotalAmt,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@Memo",
                                              Value=string.IsNullOrWhiteSpace(req.Memo)?"":req.Memo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@UpFlag",
                                              Value=string.IsNullOrWhiteSpace(req.UpFlag)?"":req.UpFlag,
                                          }
                                      };
            // Runs the INSERT text with ProcessRMType.SQL and returns the helper's
            // ReturnModel<string> unchanged. The method does not check for duplicate sheet numbers
            // or for matching detail rows.
            return this.GetDBHelper().ProcessRM(ProcessRMType.SQL, sbSql.ToString(), parmNames);
        }

        /// <summary>
        /// 新增验收单子表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public virtual ReturnModel<string> InsertReceivingNoteDetail(MaTReceivingNoteDetailReq req)
        {
            // Starts from the fourteen-column statement. It is kept only when the product code
            // matches none of the three branches below.
            StringBuilder sbSql = new StringBuilder();
            // Fourteen columns, and the fourteen parameters built next supply exactly these
            // placeholders.
            sbSql.Append(@"INSERT INTO ma_t_receiving_note_detail (FlowId,[SheetNo],[ItemId],[ItemSubno],[UnitNo],[UnitFactor],[OriginalPrice],[OriginalQty],[ActuralPrice],[ActuralQty],[SubAmt],[OldFlowId],[ProductDate],[SalePrice])
                 VALUES(@FlowId,@SheetNo,@ItemId,@ItemSubno,@UnitNo,@UnitFactor,@OriginalPrice,@OriginalQty,@ActuralPrice,@ActuralQty,@SubAmt,@OldFlowId,@ProductDate,@SalePrice)");

            // A List is used so the product branches can append extra parameters, such as Memo,
            // BranchId and VoucherItemSequence, for the columns they add.
            List<DbPars> lisPars = new List<DbPars>() {
                                           new DbPars()
                                          {
                                              // FlowId falls back to "0", while OldFlowId falls
                                              // back to "". UnitFactor, both prices, both
                                              // quantities, SubAmt and SalePrice fall back to "0",
                                              // and ProductDate falls back to null.
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@FlowId",
                                              Value=string.IsNullOrWhiteSpace(req.FlowId)?"0":req.FlowId,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@SheetNo",
                                              Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@ItemId",
                                              Value=string.IsNullOrWhiteSpace(req.ItemId)?"":req.ItemId,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@ItemSubno",
                                              Value=string.IsNullOrWhiteSpace(req.ItemSubno)?"":req.ItemSubno,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@UnitNo",
                                              Value=string.IsNullOrWhiteSpace(req.UnitNo)?"":req.UnitNo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@UnitFactor",
                                              Value=string.IsNullOrWhiteSpace(req.UnitFactor)?"0":req.UnitFactor,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OriginalPrice",
                                              Value=string.IsNullOrWhiteSpace(req.OriginalPrice)?"0":req.OriginalPrice,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OriginalQty",
                                              Value=string.IsNullOrWhiteSpace(req.OriginalQty)?"0":req.OriginalQty,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@ActuralPrice",
                                              Value=string.IsNullOrWhiteSpace(req.ActuralPrice)?"0":req.ActuralPrice,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@ActuralQty",
                                              Value=string.IsNullOrWhiteSpace(req.ActuralQty)?"0":req.ActuralQty,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@SubAmt",
                                              Value=string.IsNullOrWhiteSpace(req.SubAmt)?"0":req.SubAmt,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OldFlowId",
                                              Value=string.IsNullOrWhiteSpace(req.OldFlowId)?"":req.OldFlowId,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@ProductDate",
                                              Value=string.IsNullOrWhiteSpace(req.ProductDate)?null:req.ProductDate,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@SalePrice",
                                              Value=string.IsNullOrWhiteSpace(req.SalePrice)?"0":req.SalePrice,
                                          },

                                      };

            // The product code chooses both the column list and the extra parameters. The checks
            // run in order: the first list of five codes, then the second list of five, then "18";
            // any other code keeps the default statement. Example: "27" takes the first branch,
            // "4" the second, "18" the third and "3" none.
            if ((new string[] { "9", "2", "27", "5", "24" }).Contains(SystemSetConfigHelper.Current.SystemSetModel.Product.Code))
            {
                // The builder already holds the default statement. Without Clear, the command text
                // would contain the default INSERT followed straight away by this one.
                sbSql.Clear();
                // Sixteen columns: the base fourteen plus BranchId and Memo. Their placeholders
                // are supplied by the two Add calls below.
                sbSql.Append(@"INSERT INTO ma_t_receiving_note_detail (FlowId,[SheetNo],[ItemId],[ItemSubno],[UnitNo],[UnitFactor],[OriginalPrice],[OriginalQty],[ActuralPrice],[ActuralQty],[SubAmt],[OldFlowId],[ProductDate],[SalePrice],[BranchId],[Memo])
                 VALUES(@FlowId,@SheetNo,@ItemId,@ItemSubno,@UnitNo,@UnitFactor,@OriginalPrice,@OriginalQty,@ActuralPrice,@ActuralQty,@SubAmt,@OldFlowId,@ProductDate,@SalePrice,@BranchId,@Memo)");

                // BranchId is declared with size 200 here, while every other parameter in this
                // class uses 500. A blank BranchId becomes "".
                lisPars.Add(
                    new DbPars()
                    {
                        SqlDbType = SqlDbType.VarChar,
                        Size = 200,
                        ParameterName = "@BranchId",
                        Value = string.IsNullOrWhiteSpace(req.BranchId) ? "" : req.BranchId,
                    });
                // Memo is passed as received, with no blank fallback, whereas the master inserts
                // turn a blank memo into "".
                lisPars.Add(
                    new DbPars()
                    {
                        SqlDbType = SqlDbType.VarChar,
                        Size = 500,
                        ParameterName = "@Memo",
                        Value = req.Memo,
                    });
            }
            else if ((new string[] { "29", "15", "19", "21", "4" }).Contains(SystemSetConfigHelper.Current.SystemSetModel.Product.Code))
            {
                // Cleared for the same reason as in the first branch, so only this fifteen-column
                // statement remains.
                sbSql.Clear();
                // Fifteen columns: the base fourteen plus Memo. This list includes "15", the same
                // code for which Create returns ReceivingXWZXDI, so this branch is reached only if
                // that type keeps this method.
                sbSql.Append(@"INSERT INTO ma_t_receiving_note_detail (FlowId,[SheetNo],[ItemId],[ItemSubno],[UnitNo],[UnitFactor],[OriginalPrice],[OriginalQty],[ActuralPrice],[ActuralQty],[SubAmt],[OldFlowId],[ProductDate],[SalePrice],[Memo])
                 VALUES(@FlowId,@SheetNo,@ItemId,@ItemSubno,@UnitNo,@UnitFactor,@OriginalPrice,@OriginalQty,@ActuralPrice,@ActuralQty,@SubAmt,@OldFlowId,@ProductDate,@SalePrice,@Memo)");

                // Only Memo is added, because this statement has no BranchId placeholder, and it
                // is passed as received.
                lisPars.Add(
                    new DbPars()
                    {
                        SqlDbType = SqlDbType.VarChar,
                        Size = 500,
                        ParameterName = "@Memo",
                        Value = req.Memo,
                    });
            }
            else if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "18")
            {
                // Cleared again, so the text sent is only this variant.
                sbSql.Clear();
                // Sixteen columns: the base fourteen plus Memo and VoucherItemSequence, and both
                // values come from the two Add calls below.
                sbSql.Append(@"INSERT INTO ma_t_receiving_note_detail (FlowId,[SheetNo],[ItemId],[ItemSubno],[UnitNo],[UnitFactor],[OriginalPrice],[OriginalQty],[ActuralPrice],[ActuralQty],[SubAmt],[OldFlowId],[ProductDate],[SalePrice],[Memo],[VoucherItemSequence])
                 VALUES(@FlowId,@SheetNo,@ItemId,@ItemSubno,@UnitNo,@UnitFactor,@OriginalPrice,@OriginalQty,@ActuralPrice,@ActuralQty,@SubAmt,@OldFlowId,@ProductDate,@SalePrice,@Memo,@VoucherItemSequence)");

                // Memo is passed as received, as in the other branches.
                lisPars.Add(
                    new DbPars()
                    {
                        SqlDbType = SqlDbType.VarChar,
                        Size = 500,
                        ParameterName = "@Memo",
                        Value = req.Memo,
                    });
                // VoucherItemSequence is taken straight from the request, with no fallback or
                // conversion in this method.
                lisPars.Add(
                    new DbPars()
                    {
                        SqlDbType = SqlDbType.VarChar,
                        Size = 500,
                        ParameterName = "@VoucherItemSequence",
                        Value = req.VoucherItemSequence,
                    });
            }
            // Runs whatever statement the branches left in sbSql, with the accumulated parameter
            // list. Each branch changes the column list and the parameters together, and they stay
            // in step only as long as both are edited together.
            return this.GetDBHelper().ProcessRM(ProcessRMType.SQL, sbSql.ToString(), lisPars.ToArray());
        }
        /// <summary>
        /// 新增供应商退货主表信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertReceivingReturnMaster(MaPrInsertReceivingReturnMasterReq req)
        {
            // Same statement shape as InsertReceivingNoteMaster, but it targets
            // ma_t_receiving_return_master and takes its values from a
            // MaPrInsertReceivingReturnMasterReq.
            StringBuilder sbSql = new StringBuilder();
            // Sixteen columns and sixteen matching placeholders, in the same order as the
            // receiving note master insert.
            sbSql.Append(@"
                            INSERT INTO  ma_t_receiving_return_master 
                                       ([Sheetno]
                                       ,[BranchId]
                                       ,[BranchIdDb]
                                       ,[VoucherNo]
                                       ,[CustNo]
                                       ,[SupNo]
                                       ,[OrderType]
                                       ,[Discount]
                                       ,[RealAmt]
                                       ,[PaidAmt]
                                       ,[OperId]
                                       ,[OperDate]
                                       ,[OrderMan]
                                       ,[TotalAmt]
                                       ,[Memo]
                                       ,[UpFlag])
                                 VALUES
                                       (@Sheetno
                                       ,@BranchId
                                       ,@BranchIdDb
                                       ,@VoucherNo
                                       ,@CustNo
                                       ,@SupNo
                                       ,@OrderType
                                       ,@Discount
                                       ,@RealAmt
                                       ,@PaidAmt
                                       ,@OperId
                                       ,@OperDate
                                       ,@OrderMan
                                       ,@TotalAmt
                                       ,@Memo
                                       ,@UpFlag) 
                                ");

            // Defaults follow the master note insert: text becomes "", Discount, RealAmt, PaidAmt
            // and TotalAmt become "0", and OperDate becomes null when blank.
            DbPars[] parmNames ={
                                           new DbPars()
                                          {
                                              // Each value is VarChar with size 500, so amounts
                                              // and dates reach the database as text.
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@Sheetno",
                                              Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@BranchId",
                                              Value=string.IsNullOrWhiteSpace(req.BranchId)?"":req.BranchId,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@BranchIdDb",
                                              Value=string.IsNullOrWhiteSpace(req.BranchIdDb)?"":req.BranchIdDb,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@VoucherNo",
                                              Value=string.IsNullOrWhiteSpace(req.VoucherNo)?"":req.VoucherNo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@CustNo",
                                              Value=string.IsNullOrWhiteSpace(req.CustNo)?"":req.CustNo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@SupNo",
                                              Value=string.IsNullOrWhiteSpace(req.SupNo)?"":req.SupNo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OrderType",
                                              Value=string.IsNullOrWhiteSpace(req.OrderType)?"":req.OrderType,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@Discount",
                                              Value=string.IsNullOrWhiteSpace(req.Discount)?"0":req.Discount,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@RealAmt",
                                              Value=string.IsNullOrWhiteSpace(req.RealAmt)?"0":req.RealAmt,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@PaidAmt",
                                              Value=string.IsNullOrWhiteSpace(req.PaidAmt)?"0":req.PaidAmt,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OperId",
                                              Value=string.IsNullOrWhiteSpace(req.OperId)?"":req.OperId,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OperDate",
                                              Value=string.IsNullOrWhiteSpace(req.OperDate)?null:req.OperDate,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OrderMan",
                                              Value=string.IsNullOrWhiteSpace(req.OrderMan)?"":req.OrderMan,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@TotalAmt",
                                              Value=string.IsNullOrWhiteSpace(req.TotalAmt)?"0":req.TotalAmt,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@Memo",
                                              Value=string.IsNullOrWhiteSpace(req.Memo)?"":req.Memo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@UpFlag",
                                              Value=string.IsNullOrWhiteSpace(req.UpFlag)?"":req.UpFlag,
                                          }
                                      };
            // Runs the INSERT text with ProcessRMType.SQL and returns the helper's
            // ReturnModel<string> as is.
            return this.GetDBHelper().ProcessRM(ProcessRMType.SQL, sbSql.ToString(), parmNames);
        }

        /// <summary>
        /// 新增供应商退货子表信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertReceivingReturnDetail(MaPrInsertReceivingReturnDetailReq req)
        {
            // Unlike InsertReceivingNoteDetail, this method has one fixed statement with no
            // product-code branches, and it is not virtual.
            StringBuilder sbSql = new StringBuilder();
            // The same fourteen columns as the default receiving note detail insert, with no Memo,
            // BranchId or VoucherItemSequence.
            sbSql.Append(@"	 INSERT INTO  ma_t_receiving_return_detail 
                       ( FlowId
                       ,[SheetNo]
                       ,[ItemId]
                       ,[ItemSubno]
                       ,[UnitNo]
                       ,[UnitFactor]
                       ,[OriginalPrice]
                       ,[OriginalQty]
                       ,[ActuralPrice]
                       ,[ActuralQty]
                       ,[SubAmt]
                       ,[OldFlowId]
                       ,[ProductDate]
                       ,[SalePrice])
                 VALUES
                       ( @FlowId
                       ,@SheetNo 
                       ,@ItemId 
                       ,@ItemSubno 
                       ,@UnitNo 
                       ,@UnitFactor 
                       ,@OriginalPrice 
                       ,@OriginalQty 
                       ,@ActuralPrice 
                       ,@ActuralQty 
                       ,@SubAmt 
                       ,@OldFlowId 
                       ,@ProductDate
                       ,@SalePrice)");
            // A fixed array, because nothing is appended. The fallbacks match the receiving note
            // detail: FlowId becomes "0", numeric fields become "0", text becomes "" and
            // ProductDate becomes null.
            DbPars[] parmNames ={
                                           new DbPars()
                                          {
                                              // The names must match the @ placeholders in the
                                              // text above exactly, including the "Actural"
                                              // spelling used for the price and quantity columns.
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@FlowId",
                                              Value=string.IsNullOrWhiteSpace(req.FlowId)?"0":req.FlowId,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@SheetNo",
                                              Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@ItemId",
                                              Value=string.IsNullOrWhiteSpace(req.ItemId)?"":req.ItemId,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@ItemSubno",
                                              Value=string.IsNullOrWhiteSpace(req.ItemSubno)?"":req.ItemSubno,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@UnitNo",
                                              Value=string.IsNullOrWhiteSpace(req.UnitNo)?"":req.UnitNo,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@UnitFactor",
                                              Value=string.IsNullOrWhiteSpace(req.UnitFactor)?"0":req.UnitFactor,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OriginalPrice",
                                              Value=string.IsNullOrWhiteSpace(req.OriginalPrice)?"0":req.OriginalPrice,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OriginalQty",
                                              Value=string.IsNullOrWhiteSpace(req.OriginalQty)?"0":req.OriginalQty,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@ActuralPrice",
                                              Value=string.IsNullOrWhiteSpace(req.ActuralPrice)?"0":req.ActuralPrice,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@ActuralQty",
                                              Value=string.IsNullOrWhiteSpace(req.ActuralQty)?"0":req.ActuralQty,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@SubAmt",
                                              Value=string.IsNullOrWhiteSpace(req.SubAmt)?"0":req.SubAmt,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OldFlowId",
                                              Value=string.IsNullOrWhiteSpace(req.OldFlowId)?"":req.OldFlowId,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@ProductDate",
                                              Value=string.IsNullOrWhiteSpace(req.ProductDate)?null:req.ProductDate,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@SalePrice",
                                              Value=string.IsNullOrWhiteSpace(req.SalePrice)?"0":req.SalePrice,
                                          },

                                      };
            // Runs the INSERT with ProcessRMType.SQL and passes the ReturnModel<string> straight
            // back.
            return this.GetDBHelper().ProcessRM(ProcessRMType.SQL, sbSql.ToString(), parmNames);
        }

        /// <summary>
        /// 批量审核入库单
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public virtual ReturnModel<string> ApproveReceivingNote(string operId, string sheetNo)
        {
            // Two parameters, both turned into "" when blank. sheetNo is sent as one string, so
            // any handling of several sheets in one call happens inside
            // ma_pr_approve_receiving_note.
            DbPars[] parmNames ={
                                           new DbPars()
                                          {
                                              // The operator id is the first parameter, but the
                                              // procedure receives it by the name "@OperId".
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OperId",
                                              Value=string.IsNullOrWhiteSpace(operId)?"":operId,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@SheetNo",
                                              Value=string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo,
                                          }
                                      };
            // Runs the approval procedure through ProcessRMType.SqlStore and returns its
            // ReturnModel<string>. Because the method is virtual, a subclass can supply its own
            // approval.
            return this.GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_receiving_note", parmNames);
        }
        /// <summary>
        /// Mirrors ApproveReceivingNote for supplier return sheets: the same two parameters and
        /// blank handling, but a different procedure. It is also virtual.
        /// </summary>
        public virtual ReturnModel<string> ApproveReceivingReturn(string operId, string sheetNo)
        {
            // The operator id and the sheet number each fall back to "" when null or blank.
            DbPars[] parmNames ={
                                           new DbPars()
                                          {
                                              // "@OperId" and "@SheetNo" must match the parameter
                                              // names declared by ma_pr_approve_receiving_return.
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@OperId",
                                              Value=string.IsNullOrWhiteSpace(operId)?"":operId,
                                          },
                                           new DbPars()
                                          {
                                              SqlDbType=SqlDbType.VarChar,
                                              Size=500,
                                              ParameterName="@SheetNo",
                                              Value=string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo,
                                          }
                                      };
            // Runs through ProcessRMType.SqlStore and returns the helper's ReturnModel<string>
            // unchanged.
            return this.GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_receiving_return", parmNames);
        }
    }
}
