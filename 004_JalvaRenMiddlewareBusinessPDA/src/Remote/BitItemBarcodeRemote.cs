/*
 * Returns item barcode data to a PDA client in two ways. GetList pulls BitItemBarcode rows by
 * row_version. GetAllItemList returns one page wrapped in BitItemBarcode3 together with paging
 * figures. Both reject a request whose recomputed signature differs from req.sig before touching
 * the data layer. Both serialize the result, or the exception handed to base.ResultException, with
 * base.Result.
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
    public class BitItemBarcodeRemote : AccessTokenBaseBLL
    {
        public Stream GetList(BitItemBarcodeRequest req)
        {
            ReturnModel<List<BitItemBarcode>> model = new ReturnModel<List<BitItemBarcode>>() { Data = new List<BitItemBarcode>() };
            try
            {
                if (JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req) != req.sig)
                {
                    model.Message = "签名错误";
                    model.Success = false;
                    return base.Result(model);
                }
                model = new JalvaRen.Middleware.Data.PDA.BitItemBarcode().GetList(req.row_version);
                return base.Result(model);
            }
            catch (Exception ex)
            {
                base.ResultException(ref model, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return base.Result(model);
            }
        }

        public Stream GetAllItemList(BitItemBarcodeRequest2 req)
        {
            // Starts null and is filled by the data layer through ref; index 0 is read as the page
            // count and index 1 as the record count.
            object[] pager = null;
            ReturnModel<BitItemBarcode3> ret = new ReturnModel<BitItemBarcode3>()
            {
                Data = new BitItemBarcode3(),
            };
            try
            {
                if (JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Success = false;
                    ret.Message = "签名错误";
                    return base.Result(ret);
                }
                BitItemBarcode3 m = new BitItemBarcode3();
                // Data is taken without looking at the returned Success flag, so a failed query
                // only shows up as whatever list that model carries.
                m.itemlist = new JalvaRen.Middleware.Data.PDA.BitItemBarcode().GetAllList(req, ref pager).Data;
                // A missing page index or size becomes 0 and a value such as "3" parses to 3.
                // Non-numeric text throws FormatException, and the catch block answers instead.
                m.curpageindex = int.Parse(req?.currpageindex == null ? "0" : req.currpageindex.ToString());
                m.curpagesize = int.Parse(req?.pagesize == null ? "0" : req.pagesize.ToString());
                // Relies on GetAllList having set pager to an array of at least two entries;
                // otherwise this indexing throws and the exception response is returned.
                m.totalpage = int.Parse(pager[0] == null ? "0" : pager[0].ToString());
                m.totalrecord = int.Parse(pager[1] == null ? "0" : pager[1].ToString());
                // The SuccessResult1 to SuccessResult6 chain receives m, a status text, the class
                // and method names, an empty string and the total record count, in that order.
                ret.SuccessResult1().SuccessResult2(m).SuccessResult3("成功")
                .SuccessResult4(this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name)
                .SuccessResult5(string.Empty).SuccessResult6(m.totalrecord);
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
