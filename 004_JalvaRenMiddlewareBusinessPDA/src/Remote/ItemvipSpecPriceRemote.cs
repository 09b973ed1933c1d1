/*
 * Returns vip-specific item prices: after the signature check it queries the data layer by
 * select_content, branch_no and vip_no and streams the envelope that comes back.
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


namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class ItemvipSpecPriceRemote : AccessTokenBaseBLL
    {
        public Stream GetList(ItemvipSpecPriceRequest req)
        {
            // An empty list is preset, so a signature failure or exception returns no rows instead
            // of null.
            var resp = new ReturnModel<List<ItemvipSpecPriceResponse>> { Data = new List<ItemvipSpecPriceResponse>() };
            try
            {
                // The operands are the other way round from the sibling endpoints, but the
                // equality test is the same. A mismatch returns the failure envelope without
                // querying.
                if(req.sig!=EncryptHelper.ValidateSig<ItemvipSpecPriceRequest>(req))
                {
                    resp.Success = false;
                    resp.Message = "签名错误";
                    return Result(resp);
                }
                var dal = new ItemvipSpecPrice();
                resp =dal.GetList(req.select_content, req.branch_no, req.vip_no);
                return Result(resp);
            }
            catch (Exception ex)
            {
                this.ResultException<List<ItemvipSpecPriceResponse>>(ref resp, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(resp);
            }

        }
    }
}
