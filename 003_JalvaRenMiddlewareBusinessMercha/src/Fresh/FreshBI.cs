/*
 * Exposes a set of request handlers that each pass a request to a data-access object resolved from
 * the request's MELROVANCustId, then reshape the DataSet it returns into a ReturnModel. Most
 * handlers turn table 0 into JSON, either as one row object or as an array of all rows. The batch
 * handlers first build one TransResp per detail line and then run them together through
 * ExecuteSqlStoreTrans. GetFreashPrBillPurchaseBill joins item rows with their per-branch lines
 * across tables. In every handler, any exception goes to DBHelper.Instance.ResultException with
 * the same ret, and that ret is returned instead of the exception being rethrown.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.FreashDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Fresh
{
    /// <summary>
    /// Keeps no fields of its own. Each method resolves its data-access object per call from the
    /// request, so no call depends on another having run first.
    /// </summary>
    public class FreshBI : AccessTokenBaseBLL
    {

        // 鲜食三期

        /// <summary>
        ///  获取采购单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBill(GetFreashPrBillReq req)
        {
            // Data is set before the try block, so ret already carries a non-null payload when the
            // catch block hands it to ResultException.
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                // ds.Data is expected to be a DataSet whose first table holds the result. A
                // DataSet with no tables makes Tables[0] throw, and the catch block handles it.
                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBill(req);
                // Newtonsoft writes a DataTable as a JSON array with one object per row, keyed by
                // column name, and reparsing that text gives a JArray. Example: one row with
                // columns A and B becomes [{"A":...,"B":...}].
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0])) as JArray;
                // Only the first row is returned and any later rows are dropped. With zero rows
                // the JArray is empty and FirstOrDefault gives null, so an empty JObject is sent
                // instead and callers see {} rather than null.
                return ret.SuccessResult1()
                    .SuccessResult2(list?.FirstOrDefault() != null ? list?.FirstOrDefault() : new JObject())
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);

            }
            catch (Exception ex)
            {
                // Any failure lands here, including a null ds or a missing table 0. ret goes by
                // reference together with the type and method names, and the same instance is
                // returned to the caller.
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }



        /// <summary>
        ///  获取采购单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillBranch(GetFreashPrBillBranchReq req)
        {
            // Data starts as an empty list, matching the list-shaped payload this method returns
            // on success.
            var ret = new ReturnModel<object>() { Data = new List<object>() };
            try
            {
                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillBranch(req);
                // There is no cast to JArray here. The whole table is returned as an array of row
                // objects with every row kept, and an empty table yields [].
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0]));


                // Unlike the single-row handlers, this one passes the class name and method name
                // into SuccessResult4.
                return ret.SuccessResult1()
                    .SuccessResult2(list)
                    .SuccessResult3("成功")
                    .SuccessResult4(GetType().ToString(), MethodBase.GetCurrentMethod().Name)
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        ///   获取采购单状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillStatus(GetFreashPrBillStatusReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillStatus(req);
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0])) as JArray;
                // Uses the same first-row-or-{} rule as GetFreashPrBill.
                return ret.SuccessResult1()
                    .SuccessResult2(list?.FirstOrDefault() != null ? list?.FirstOrDefault() : new JObject())
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);

            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        /// Takes UpdateFreashPrBillSystemSetReq, the same request type that
        /// UpdateFreashPrBillSystemSet takes. It returns the first row of table 0, or {} when that
        /// table is empty.
        /// </summary>
        public ReturnModel<object> GetFreashPrBillSystemSet(UpdateFreashPrBillSystemSetReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillSystemSet(req);
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0])) as JArray;
                return ret.SuccessResult1()
                    .SuccessResult2(list?.FirstOrDefault() != null ? list?.FirstOrDefault() : new JObject())
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }

        public ReturnModel<object> UpdateFreashPrBillSystemSet(UpdateFreashPrBillSystemSetReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                // Passes the whole request to the data layer's update call and echoes back the
                // first row of the table it returns, or {} when that table has no rows.
                var ds = AbsFreashDI.Create(req.MELROVANCustId).UpdateFreashPrBillSystemSet(req);
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0])) as JArray;
                return ret.SuccessResult1()
                    .SuccessResult2(list?.FirstOrDefault() != null ? list?.FirstOrDefault() : new JObject())
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }

        /// <summary>
        /// 调用公共储存过程  返回DataSet类型
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataSet> RunErpProcedureCommonFunc(RunErpProcedureCommonFuncReq req)
        {
            // Data starts as an empty DataSet. On success it is replaced by the DataSet the
            // procedure produced, with all its tables.
            var ret = new ReturnModel<DataSet>() { Data = new() };
            try
            {
                // One parameter is built for each top-level property of the JSON in req.Parms, in
                // the order the properties appear.
                List<DbPars> parmList = new List<DbPars>();

                // Parms must be a JSON object string, and text that is not an object fails to
                // convert to JObject, which ends in the catch block. The JSON literal null
                // deserializes to null, so the dictionary check skips the loop and the procedure
                // runs with no parameters.
                IDictionary<string, JToken> dictionary = JsonConvert.DeserializeObject<JObject>(req.Parms);
                if (dictionary != null)
                {
                    foreach (KeyValuePair<string, JToken> kvp in dictionary)
                    {
                        // Size is twice the character count of the value's string form. Example:
                        // "0123" gives 8. A non-string token is measured by its text, so 5 gives
                        // "5" and true gives "True".
                        var length = (kvp.Value).ToString().Length * 2;
                        // Every value is sent as VarChar whatever its JSON type, and the key gets
                        // an @ prefix. Example: {"BranchNo":"001"} becomes @BranchNo = "001" with
                        // Size 6. A nested object or array is passed as its JSON text.
                        parmList.Add(new DbPars()
                        {
                            SqlDbType = SqlDbType.VarChar,
                            Size = length,
                            ParameterName = "@" + kvp.Key,
                            Value = (kvp.Value).ToString()
                        });
                    }
                }


                // ProName names the procedure to run. The parameter array keeps the order of the
                // properties in Parms, and the final "0" argument is passed through to the data
                // layer as is.
                var ds = AbsFreashDI.Create(req.MELROVANCustId).RunErpProcedureCommonFunc(req.ProName, parmList.ToArray(), "0");

                // The DataSet is passed through unchanged, so callers get every table and not just
                // the first.
                return ret.SuccessResult1()
                    .SuccessResult2(ds.Data)
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        ///   获取仓库列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPsBranch(GetFreashPrBillPsBranchReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPsBranch(req);
                // All rows of table 0 are returned as an array, and an empty table yields [].
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0]));

                return ret.SuccessResult1()
                    .SuccessResult2(list)
                    .SuccessResult3("成功")
                    .SuccessResult4(GetType().ToString(), MethodBase.GetCurrentMethod().Name)
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }

        /// <summary>
        /// 获取采购单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPrDetail(GetFreashPrBillPrDetailReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPrDetail(req);
                // Returns the detail rows of table 0 as an array, one object per row.
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0]));
                return ret.SuccessResult1()
                    .SuccessResult2(list)
                    .SuccessResult3("成功")
                    .SuccessResult4(GetType().ToString(), MethodBase.GetCurrentMethod().Name)
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        /// 保存采购单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> InsertFreashPrBillPrDetail(InsertFreashPrBillPrDetailReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                // A null req short-circuits the first test before DetailList is touched. A null or
                // empty DetailList throws as well, so the catch block reports the error and
                // nothing is built or executed.
                if (req == null || req?.DetailList == null || req?.DetailList.Count == 0)
                {
                    throw new Exception($"记录不能为空");

                }

                // Collects one TransResp per detail so that all rows are handed over in a single
                // ExecuteSqlStoreTrans call at the end.
                var list = new List<TransResp>();
                for (int i = 0; i < req.DetailList.Count; i++)
                {
                    // Each detail is stamped with the batch size and a 1-based sequence number
                    // before its parameters are built. Example: with 3 details, each gets Count 3
                    // and FlowId 1, 2 and 3 in list order. These writes change the caller's
                    // request objects in place.
                    req.DetailList[i].Count = req.DetailList.Count;
                    req.DetailList[i].FlowId = i + 1;

                    // This only builds the statement for this detail; nothing runs until the loop
                    // ends. A new data-access object is resolved from MELROVANCustId on every
                    // pass.
                    list.Add(AbsFreashDI.Create(req.MELROVANCustId).GetInsertFreashPrBillPrDetailParms(req.DetailList[i]));
                }
                // Runs every collected statement in one call. If it throws, control goes to the
                // catch block and no success result is built.
                AbsFreashDI.Create(req.MELROVANCustId).ExecuteSqlStoreTrans(list);

                // On success an empty object is returned, and nothing from the store is echoed
                // back.
                return ret.SuccessResult1()
               .SuccessResult2(new())
               .SuccessResult3("成功")
               .SuccessResult4("", "")
               .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        /// 获取采购单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPiDetail(GetFreashPrBillPiDetailReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPiDetail(req);
                // Returns every row of table 0 as an array.
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0]));
                return ret.SuccessResult1()
                    .SuccessResult2(list)
                    .SuccessResult3("成功")
                    .SuccessResult4(GetType().ToString(), MethodBase.GetCurrentMethod().Name)
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        /// 保存采购单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> InsertFreashPrBillPiDetail(InsertFreashPrBillPiDetailReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                // Follows the same batch steps as InsertFreashPrBillPrDetail: reject an empty
                // list, stamp Count and a 1-based FlowId, collect the statements, then run them
                // together.
                if (req == null || req?.DetailList == null || req?.DetailList.Count == 0)
                {
                    throw new Exception($"记录不能为空");

                }
                var list = new List<TransResp>();

                for (int i = 0; i < req.DetailList.Count; i++)
                {
                    req.DetailList[i].Count = req.DetailList.Count;
                    req.DetailList[i].FlowId = i + 1;
                    // Statements come from GetInsertFreashPrBillPiDetailParms, and each is built
                    // from a detail already stamped with its Count and FlowId.
                    list.Add(AbsFreashDI.Create(req.MELROVANCustId).GetInsertFreashPrBillPiDetailParms(req.DetailList[i]));
                }
                AbsFreashDI.Create(req.MELROVANCustId).ExecuteSqlStoreTrans(list);

                return ret.SuccessResult1()
               .SuccessResult2(new())
               .SuccessResult3("成功")
               .SuccessResult4("", "")
               .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        ///修改采购店明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> UpdateFreashPrBillBranchDetail(UpdateFreashPrBillBranchDetailReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {

                // Applies the same empty-list rule as the insert handlers, so a null req or an
                // empty DetailList ends in the catch block with nothing sent.
                if (req == null || req?.DetailList == null || req?.DetailList.Count == 0)
                {
                    throw new Exception($"记录不能为空");
                }

                var list = new List<TransResp>();
                for (int i = 0; i < req.DetailList.Count; i++)
                {
                    req.DetailList[i].Count = req.DetailList.Count;
                    req.DetailList[i].FlowId = i + 1;
                    // Statements come from GetUpdateFreashPrBillBranchDetailParmList, and all of
                    // them are executed together after the loop.
                    list.Add(AbsFreashDI.Create(req.MELROVANCustId).GetUpdateFreashPrBillBranchDetailParmList(req.DetailList[i]));
                }
                AbsFreashDI.Create(req.MELROVANCustId).ExecuteSqlStoreTrans(list);

                return ret.SuccessResult1()
               .SuccessResult2(new())
               .SuccessResult3("成功")
               .SuccessResult4("", "")
               .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }

        /// <summary>
        /// 获取流量单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPsDetail(GetFreashPrBillPsDetailReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPsDetail(req);
                // Returns every row of table 0 as an array.
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0]));
                return ret.SuccessResult1()
                    .SuccessResult2(list)
                    .SuccessResult3("成功")
                    .SuccessResult4(GetType().ToString(), MethodBase.GetCurrentMethod().Name)
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }

        /// <summary>
        /// 获取采购申领单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPurchaseBill(GetFreashPrBillPurchaseBillReq req)
        {
            // Data starts with empty ItemList and BranchList, so the response keeps its shape even
            // before the query runs.
            var ret = new ReturnModel<object>() { Data = new GetFreashPrBillPurchaseBillResp() { ItemList = new(), BranchList = new List<object>() } };
            try
            {
                // The DataSet is read as three tables: table 0 holds item rows, table 1 holds
                // per-branch lines keyed by ItemId, and table 2 holds the branch list.
                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPurchaseBill(req);

                // A null ds, or a table 0 with no rows, returns early with empty lists, so tables
                // 1 and 2 are never read. A DataSet with no tables still throws on Tables[0].
                if (ds?.Data?.Tables[0]?.Rows == null || ds?.Data?.Tables[0]?.Rows.Count == 0)
                {
                    return ret.SuccessResult1()
                          .SuccessResult2(new GetFreashPrBillPurchaseBillResp() { ItemList = new(), BranchList = new List<GetFreashPrBillPurchaseBillResp4>() })
                          .SuccessResult3("成功")
                          .SuccessResult4("", "")
                          .SuccessResult5(0);
                }

                // Every column is read with Field<string>, so each must be a string column: a
                // numeric column throws InvalidCastException, and DBNull becomes null. ItemId is
                // trimmed so it matches the trimmed ItemId from table 1. Example: "A01  " and
                // "A01" both become "A01".
                var itemList = ds?.Data?.Tables[0].AsEnumerable().Select(t => new GetFreashPrBillPurchaseBillResp1()
                {
                    ItemId = t.Field<string>("ItemId")?.Trim(),
                    ItemName = t.Field<string>("ItemName"),
                    UnitNo = t.Field<string>("UnitNo"),
                    StockQty = t.Field<string>("StockQty"),
                    RequestQty = t.Field<string>("RequestQty"),
                    YPurchaseQty = t.Field<string>("YPurchaseQty"),
                    PurchaseQty = t.Field<string>("PurchaseQty"),
                    ReceiveQty = t.Field<string>("ReceiveQty"),
                    StatusName = t.Field<string>("StatusName"),
                    SupId = t.Field<string>("SupId"),
                    SupName = t.Field<string>("SupName"),
                    LastPurchasePrice = t.Field<string>("LastPurchasePrice"),
                    StockUnitNo = t.Field<string>("StockUnitNo"),
                    SaleQty = t.Field<string>("SaleQty"),
                    PyStr = t.Field<string>("PyStr"),
                    DeliverQty = t.Field<string>("DeliverQty"),
                    PsSpec = t.Field<string>("PsSpec"),
                    UnitFactor = t.Field<string>("UnitFactor")

                }).ToList();

                // Table 1 is read into one entry per row, taking BranchNo, BranchName, the trimmed
                // ItemId, RequestQty and SaleQty. These entries are attached to items in the loop
                // below.
                var itemExtInfo = ds?.Data?.Tables[1].AsEnumerable().Select(t => new GetFreashPrBillPurchaseBillResp2()
                {
                    BranchNo = t.Field<string>("BranchNo"),
                    BranchName = t.Field<string>("BranchName"),
                    ItemId = t.Field<string>("ItemId")?.Trim(),
                    RequestQty = t.Field<string>("RequestQty"),
                    SaleQty = t.Field<string>("SaleQty")
                }).ToList();



                // Builds a new result object instead of filling ret.Data, so the placeholder set
                // above is only returned on failure.
                var result = new GetFreashPrBillPurchaseBillResp() { BranchList = new List<object>(), ItemList = new() };

                // Each item row becomes a Resp3 entry carrying the same fields plus its branch
                // lines, and output order follows table 0.
                foreach (var item in itemList)
                {
                    // ItemExtInfo is filled by scanning all of table 1 for entries with an equal
                    // ItemId, so the work grows with items times branch lines. Matching is exact
                    // and case-sensitive after trimming, and an item with no match gets an empty
                    // list.
                    result.ItemList.Add(new GetFreashPrBillPurchaseBillResp3()
                    {
                        ItemId = item.ItemId,
                        ItemName = item.ItemName,
                        PurchaseQty = item.PurchaseQty,
                        ReceiveQty = item.ReceiveQty,
                        RequestQty = item.RequestQty,
                        StatusName = item.StatusName,
                        StockQty = item.StockQty,
                        UnitNo = item.UnitNo,
                        YPurchaseQty = item.YPurchaseQty,
                        LastPurchasePrice = item.LastPurchasePrice,
                        SupId = item.SupId,
                        SupName = item.SupName,
                        StockUnitNo = item.StockUnitNo,
                        ItemExtInfo = itemExtInfo?.Where(r => r.ItemId == item.ItemId).ToList() ?? new(),
                        SaleQty = item.SaleQty,
                        PyStr = item.PyStr,
                        DeliverQty = item.DeliverQty,
                        PsSpec = item.PsSpec,
                        UnitFactor = item.UnitFactor,
                    });
                }

                // Table 2 is returned untyped as an array of row objects. If deserialization
                // yields null, BranchList falls back to an empty list.
                var obj1 = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[2]));
                result.BranchList = obj1 != null ? obj1 : new List<object>();


                return ret.SuccessResult1()
                    .SuccessResult2(result)
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }

        /// <summary>
        ///  获取采购单订单号
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPurchaseOrder(GetFreashPrBillPurchaseOrderReq req)
        {
            var ret = new ReturnModel<object>() { Data = new List<object>() };
            try
            {

                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPurchaseOrder(req);
                // Returns every row of table 0 as an array; an empty table gives [].
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0]));
                return ret.SuccessResult1()
                    .SuccessResult2(list)
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);

            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }

        /// <summary>
        ///    获取流量单订单号
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPipsOrder(GetFreashPrBillPipsOrderReq req)
        {
            var ret = new ReturnModel<object>() { Data = new List<object>() };
            try
            {

                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPipsOrder(req);
                // Returns every row of table 0 as an array; an empty table gives [].
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0]));

                return ret.SuccessResult1()
                    .SuccessResult2(list)
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        ///  鲜食采购下单  pr
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> InsertFreashPrBillPr(InsertFreashPrBillPrReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };

            try
            {

                // Passes the whole request to InsertFreashPrBillPr and returns the first row of
                // table 0, or {} when the data layer returns no rows.
                var ds = AbsFreashDI.Create(req.MELROVANCustId).InsertFreashPrBillPr(req);

                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0])) as JArray;
                return ret.SuccessResult1()
                    .SuccessResult2(list?.FirstOrDefault() != null ? list?.FirstOrDefault() : new JObject())
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);

            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }

        /// <summary>
        ///  鲜食采购下单  pips
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> InsertFreashPrBillPips(InsertFreashPrBillPipsReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                // Passes the whole request to InsertFreashPrBillPips and returns the first row of
                // table 0, or {} when that table is empty.
                var ds = AbsFreashDI.Create(req.MELROVANCustId).InsertFreashPrBillPips(req);
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0])) as JArray;
                return ret.SuccessResult1()
                    .SuccessResult2(list?.FirstOrDefault() != null ? list?.FirstOrDefault() : new JObject())
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);

            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        /// 物流核对
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillCpReport(GetFreashPrBillCpReportReq req)
        {
            var result = new object();
            var result1 = new List<object>();
            var result2 = new List<object>();
            var result3 = new List<object>();
            var result4 = new List<object>();
            // The placeholders give ret a Data with the same five property names the success path
            // returns, so a failed call still carries that shape.
            var ret = new ReturnModel<object>() { Data = new { HeadInfo = result, ItemList = result1, itemExtInfo = result2, branchList = result1, itemExtInfo2 = result4 } };

            try
            {


                // Five tables are read by index, 0 to 4. A DataSet with fewer tables makes the
                // indexer throw, and the catch block handles it.
                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillCpReport(req);


                // Table 0 is the head, and only its first row is used.
                var obj = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0])) as JArray;

                // Tables 1 to 4 are passed through as arrays of row objects. If deserialization
                // yields null, the matching empty list stands in.
                var obj1 = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds?.Data?.Tables[1])) ?? result1;

                var obj2 = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds?.Data?.Tables[2])) ?? result2;

                var obj3 = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds?.Data?.Tables[3])) ?? result3;

                var obj4 = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds?.Data?.Tables[4])) ?? result4;



                // The property names, including the lower-case itemExtInfo, branchList and
                // itemExtInfo2, are the keys of the returned object, so renaming any of them
                // changes what callers receive.
                return ret.SuccessResult1()
                    .SuccessResult2(new
                    {
                        HeadInfo = obj?.FirstOrDefault() != null ? obj?.FirstOrDefault() : new JObject(),
                        ItemList = obj1,
                        itemExtInfo = obj2,
                        branchList = obj3,
                        itemExtInfo2 = obj4
                    })
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);

            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        ///  更改采购单状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> UpdateFreashPrBillStatus(UpdateFreashPrBillStatusReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                var ds = AbsFreashDI.Create(req.MELROVANCustId).UpdateFreashPrBillStatus(req);
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0])) as JArray;
                // Returns the first row the status update hands back, or {} when table 0 is empty.
                return ret.SuccessResult1()
                    .SuccessResult2(list?.FirstOrDefault() != null ? list?.FirstOrDefault() : new JObject())
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        ///   物流核对列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillCpReportList(GetFreashPrBillCpReportListReq req)
        {
            var ret = new ReturnModel<object>() { Data = new List<object>() };
            try
            {

                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillCpReportList(req);
                // Returns every row of table 0 as an array.
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0]));

                return ret.SuccessResult1()
                    .SuccessResult2(list)
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);

            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        ///   物流核对单据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillCpReportBill(GetFreashPrBillCpReportBillReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillCpReportBill(req);
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0])) as JArray;
                // Returns the first row of table 0, or {} when no rows come back.
                return ret.SuccessResult1()
                    .SuccessResult2(list?.FirstOrDefault() != null ? list?.FirstOrDefault() : new JObject())
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


        /// <summary>
        /// 获取采购单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPurchaseBillCls(GetFreashPrBillPurchaseBillReq req)
        {
            var ret = new ReturnModel<object>() { Data = new() };
            try
            {
                var ds = AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPurchaseBillCls(req);
                // Takes the same request type as GetFreashPrBillPurchaseBill but returns table 0
                // as is, with no merging of item rows and branch lines.
                var list = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0]));
                return ret.SuccessResult1()
                    .SuccessResult2(list)
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }


    }
}
