/*
 * Serves item price data to a PDA client. GetList pulls BitItemPrice rows by row_version and
 * branch. GetAllList returns one page of BitItemPrice2 rows inside BitItemPrice3, along with
 * paging figures. After the signature check against req.sig, GetAllList copies Success, Message
 * and StatusNo from the data layer's result and fills the page only when that result succeeded.
 * Failures and exceptions are serialized through base.Result, just like successes.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.IO;
namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class BitItemPriceRemote : AccessTokenBaseBLL
    {
        public Stream GetList(BitItemPriceRequest req)
        {
            ReturnModel<List<BitItemPrice>> model = new ReturnModel<List<BitItemPrice>>() { Data = new List<BitItemPrice>() };
            try
            {
                if (JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req) != req.sig)
                {
                    model.Message = "签名错误";
                    model.Success = false;
                    return base.Result(model);
                }
                // Besides row_version, req.branch_no is passed to the data layer, so the rows are
                // scoped to that branch.
                model = new JalvaRen.Middleware.Data.PDA.BitItemPrice().GetList(req.row_version, req.branch_no);
                return base.Result(model);
            }
            catch (Exception ex)
            {
                base.ResultException(ref model, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return base.Result(model);
            }
        }

        public Stream GetAllList(BitItemPriceRequest2 req)
        {
            // Set through ref by GetAllList: index 0 holds the total page count and index 1 the
            // total record count.
            object[] pager = null;
            ReturnModel<BitItemPrice3> ret = new ReturnModel<BitItemPrice3>()
            {
                Data = new BitItemPrice3(),
            };
            try
            {
                if (JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Success = false;
                    ret.Message = "签名错误";
                    return base.Result(ret);
                }

                ReturnModel<List<BitItemPrice2>> l = new JalvaRen.Middleware.Data.PDA.BitItemPrice().GetAllList(req, ref pager);
                ret.Success = l.Success;
                ret.Message = l.Message;
                ret.StatusNo = l.StatusNo;
                if (l != null && l.Success == true)
                {
                    // A null or empty result leaves the itemlist that BitItemPrice3 was
                    // constructed with instead of overwriting it.
                    if (l.Data != null && l.Data.Count > 0)
                    {
                        ret.Data.itemlist = l.Data;
                    }
                    // Paging values are filled only on success, so a failed query returns them at
                    // their initial values. A null index or size reads as 0, and non-numeric text
                    // throws FormatException, which is caught below.
                    ret.Data.curpageindex = int.Parse(req?.currpageindex == null ? "0" : req.currpageindex.ToString());
                    ret.Data.curpagesize = int.Parse(req?.pagesize == null ? "0" : req.pagesize.ToString());
                    ret.Data.totalpage = int.Parse(pager[0] == null ? "0" : pager[0].ToString());
                    ret.Data.totalrecord = int.Parse(pager[1] == null ? "0" : pager[1].ToString());
                    // RecordCount mirrors totalrecord; for example, pager holding {5, 93} yields
                    // totalpage 5, totalrecord 93 and RecordCount 93.
                    ret.RecordCount = ret.Data.totalrecord;
                }
                return base.Result(ret);
            }
            catch (Exception ex)
            {
                base.ResultException(ref ret, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return base.Result(ret);
            }
        }
    }
}
