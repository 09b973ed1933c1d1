/*
 * Serves a stock-list request by checking the request signature, choosing one of two data-layer
 * queries from the configured product code, and serializing the resulting envelope to a stream
 * through the base class's Result. Exceptions are turned into a failure envelope by
 * ResultException, so the caller receives a stream on every path.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class ItemStockRemote : AccessTokenBaseBLL
    {
        public Stream GetItemStockList(ItemStockRequest req)
        {
            // Data starts as an empty list, so a rejected signature or a thrown exception still
            // returns an empty collection rather than null.
            var resp = new ReturnModel<List<ItemStockReponse>> { Data = new List<ItemStockReponse>() };
            try
            {
           
                // The signature recomputed from the request must equal the caller's sig; on a
                // mismatch no query runs and a failure envelope is returned.
                if(EncryptHelper.ValidateSig<ItemStockRequest>(req)!=req.sig)
                {
                    resp.Message = "签名错误";
                    resp.Success = false;
                    return Result(resp);
                }       
                var dal1 = new ItemStock();
                var productType = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
                // Five product codes use GetForDwtStockList; every other code, including an
                // unrecognized one, falls through to GetStockList.
                if(productType == "18" || productType == "4" || productType=="19" || productType == "21" || productType == "29")
                {
                    resp = dal1.GetForDwtStockList(req);

                }
                else
                {
                    resp = dal1.GetStockList(req);
                }
                return Result(resp);
            }
            catch (Exception ex)
            {
                this.ResultException<List<ItemStockReponse>>(ref resp, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(resp);
            }
        }

    }
}
