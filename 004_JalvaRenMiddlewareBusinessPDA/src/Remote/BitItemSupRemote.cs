/*
 * Exposes two signed list endpoints over the same data class. GetList passes row_version and
 * branch_no straight to the data layer and returns its model unchanged. GetAllList passes the
 * whole request plus an object array by reference; the data layer fills that array with page
 * totals, which are combined with the requested paging values into one BitItemSup3. Both methods
 * reject a request whose recomputed signature differs from req.sig before any query runs.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class BitItemSupRemote : AccessTokenBaseBLL
    {
        public Stream GetList(BitItemSupRequest req)
        {
            // The empty list is what a caller sees on a signature mismatch or when the query
            // throws before assigning result.
            ReturnModel<List<BitItemSup>> result = new ReturnModel<List<BitItemSup>>()
            {
                Data = new List<BitItemSup>()
            };
            try
            {
                if (EncryptHelper.ValidateSig<BitItemSupRequest>(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result<ReturnModel<List<BitItemSup>>>(result);
                }
                // The data layer's own Success, Message and Data become the response unchanged.
                result = new JalvaRen.Middleware.Data.PDA.BitItemSup().GetListByPage(req.row_version, req.branch_no);
                return Result<ReturnModel<List<BitItemSup>>>(result);
            }
            catch (Exception ex)
            {
                ResultException<List<BitItemSup>>(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result<ReturnModel<List<BitItemSup>>>(result);
            }
        }

        public Stream GetAllList(BitItemSupRequest2 req)
        {
            // Left null here and filled by the data layer through the ref argument; index 0 is
            // read as the total page count and index 1 as the total record count.
            object[] obj = null;
            ReturnModel<BitItemSup3> result = new ReturnModel<BitItemSup3>()
            {
                Data = new BitItemSup3()
            };
            try
            {
                if (EncryptHelper.ValidateSig<BitItemSupRequest2>(req) != req.sig)
                {
                    result.Success = false;
                    result.Message = "签名错误";
                    return Result<ReturnModel<BitItemSup3>>(result);
                }
                BitItemSup3 items = new BitItemSup3();
                // Only Data is taken from the data layer's model; its Success and Message are not
                // copied into the response.
                items.itemlist = new JalvaRen.Middleware.Data.PDA.BitItemSup().GetAllList(req,ref obj).Data;
                // A null page index or page size in the request becomes "0" and parses to 0.
                // Example: currpageindex 2, pagesize 20 and obj {5, 93} give curpageindex 2,
                // curpagesize 20, totalpage 5 and totalrecord 93.
                items.curpageindex = int.Parse(req?.currpageindex == null ? "0" : req.currpageindex.ToString());
                items.curpagesize = int.Parse(req?.pagesize == null ? "0" : req.pagesize.ToString());
                items.totalpage = int.Parse(obj[0] == null ? "0" : obj[0].ToString());
                items.totalrecord = int.Parse(obj[1] == null ? "0" : obj[1].ToString());
                // SuccessResult2 builds a fresh model around items, replacing the one created
                // above, so RecordCount has to be set on the new object afterwards; with the
                // example it is 93.
                result = new ReturnModel<BitItemSup3>().SuccessResult2(items);
                result.RecordCount = int.Parse(obj[1] == null ? "0" : obj[1]?.ToString());
                return Result<ReturnModel<BitItemSup3>>(result);
            }
            catch (Exception ex)
            {
                ResultException<BitItemSup3>(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result<ReturnModel<BitItemSup3>>(result);
            }

        }
    }
}
