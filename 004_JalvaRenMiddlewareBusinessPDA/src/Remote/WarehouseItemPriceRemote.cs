/*
 * Serves warehouse item-price data to PDA clients. GetCount reports a count for a branch_no.
 * GetList returns the rows the data layer selects for the request and puts the item_no of the last
 * row into ExtInfo. Both methods compare req.sig with EncryptHelper.ValidateSig over the request,
 * return Success false with the signature-error message on a mismatch, and log begin and end
 * markers around the data call. Results and errors alike leave as a Stream through the inherited
 * Result.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class WarehouseItemPriceRemote : BaseBLL
    {
        /// <summary>
        /// 获取前置库商品数据条数
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCount(WarehouseItemPriceCountRequest req)
        {
            LogWriter.Current.WriteText
               (AllowLogType.Pda, "PDA:WarehouseItemPriceRemote GetList:",
             "WarehouseItemPriceRemote GetCount begin:");
            // The count comes back as a string in Data, matching the ReturnModel<string> the data
            // layer returns.
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };
            try
            {
                #region 参数验证

                // Nothing is queried or logged beyond the begin marker when the signature does not
                // match.
                if (req.sig != EncryptHelper.ValidateSig<WarehouseItemPriceCountRequest>(req))
                {
                    result.Success = false;
                    result.Message = "签名错误";
                    return this.Result(result);
                }
                #endregion

                LogWriter.Current.WriteText
               (AllowLogType.Pda, "PDA:WarehouseItemPriceRemote GetList:",
              "WarehouseItemPriceRemote GetCount begin1:");
                // Only branch_no reaches the count query; the data layer's model replaces the
                // placeholder.
                result = new JalvaRen.Middleware.Data.PDA.WarehouseItemPrice().GetCount(req.branch_no);
                LogWriter.Current.WriteText
               (AllowLogType.Pda, "PDA:WarehouseItemPriceRemote GetList:",
              "WarehouseItemPriceRemote GetCount end:");
                return this.Result(result);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

                return this.Result(result);
            }
        }




        /// <summary>
        /// 按照门店获取商品数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(WarehouseItemPriceRequest req)
        {
            LogWriter.Current.WriteText
               (AllowLogType.Pda, "PDA:WarehouseItemPriceRemote GetList:",
             " WarehouseItemPriceRemote GetList begin:");
            // Data starts as an empty list, so the rejected and exception paths still return a
            // list.
            ReturnModel<System.Collections.Generic.List<WarehouseItemPrice>> result = new ReturnModel<System.Collections.Generic.List<WarehouseItemPrice>> { Data = new System.Collections.Generic.List<WarehouseItemPrice>() };
           
            try
            {
                #region 参数验证

                if (req.sig != EncryptHelper.ValidateSig<WarehouseItemPriceRequest>(req))
                {
                    result.Success = false;
                    result.Message = "签名错误";
                    return this.Result(result);
                }
                #endregion

                LogWriter.Current.WriteText
               (AllowLogType.Pda, "PDA:WarehouseItemPriceRemote GetList:",
             "WarehouseItemPriceRemote GetList begin1:");
                // Unlike GetCount, this passes the whole request object, so every field of the
                // request is available to the query.
                result = new JalvaRen.Middleware.Data.PDA.WarehouseItemPrice().GetList(req);
                // If Data is null or empty, LastOrDefault and the null-conditional chain leave
                // ExtInfo null. Otherwise ExtInfo is the last element's item_no: rows ending A01,
                // A02, A07 give A07.
                result.ExtInfo = result?.Data?.LastOrDefault()?.item_no;
                LogWriter.Current.WriteText
               (AllowLogType.Pda, "PDA:WarehouseItemPriceRemote GetList:",
             "WarehouseItemPriceRemote GetList end:");
                return this.Result(result);

            }
            catch (Exception ex)
            {
                // Exceptions from the query or from setting ExtInfo are both turned into the
                // returned model here.
                ResultException(ref result, ex, this.GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

                return this.Result(result);
            }
        }
    }
}
