/*
 * Serves customer price rows to a PDA client as a serialized Stream, in two shapes: a BitCustPrice
 * list and a BitCustPriceForMeltaZo list. Each method first recomputes the request signature and
 * compares it to req.sig. It then hands req.row_version to the BitCustPrice data class and wraps
 * whatever model comes back with base.Result. Exceptions are caught and passed to
 * base.ResultException before the same serialization, so every shown path ends in a Stream.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class BitCustPriceRemote : AccessTokenBaseBLL
    {
        public Stream GetList(BitCustPriceRequest req)
        {
            // The empty list is only what a signature-failure or exception response carries; on
            // success the data layer's model replaces this object entirely.
            ReturnModel<List<BitCustPrice>> model = new ReturnModel<List<BitCustPrice>>() { Data = new List<BitCustPrice>() };
            try
            {
                // A mismatch ends the call here with Success false, so no data query runs when the
                // signature does not match.
                if (JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req) != req.sig)
                {
                    model.Message = "签名错误";
                    model.Success = false;
                    return base.Result(model);
                }
                model = new JalvaRen.Middleware.Data.PDA.BitCustPrice().GetList(req.row_version);
                return base.Result(model);
            }
            catch (Exception ex)
            {
                base.ResultException(ref model, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return base.Result(model);
            }
        }

        /// <summary>
        /// This variant returns BitCustPriceForMeltaZo rows. Unlike the item handlers, it does
        /// not check the edition code itself, so the caller must pick the right endpoint.
        /// </summary>
        public Stream GetListForMeltaZo(BitCustPriceRequest req)
        {
            ReturnModel<List<BitCustPriceForMeltaZo>> model = new ReturnModel<List<BitCustPriceForMeltaZo>>() { Data = new List<BitCustPriceForMeltaZo>() };
            try
            {
                if (JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req) != req.sig)
                {
                    model.Message = "签名错误";
                    model.Success = false;
                    return base.Result(model);
                }
                // Same flow as GetList; only the data method called and the row type it returns
                // differ.
                model = new JalvaRen.Middleware.Data.PDA.BitCustPrice().GetListForMeltaZo(req.row_version);
                return base.Result(model);
            }
            catch (Exception ex)
            {
                base.ResultException(ref model, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return base.Result(model);
            }
        }
    }
}
