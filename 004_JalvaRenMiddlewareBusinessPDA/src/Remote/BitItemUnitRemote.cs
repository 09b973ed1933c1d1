/*
 * Serves two signed unit-list endpoints. GetList reads the configured product code from the system
 * settings and picks one of two data-layer queries by it, passing only row_version. GetAllItemList
 * sends the whole request to the data layer with an object array by reference, copies that call's
 * status into its own response and, on success, adds paging values and the totals that the data
 * layer wrote into the array. A request whose recomputed signature differs from req.sig is
 * answered without any query.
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
    public class BitItemUnitRemote : AccessTokenBaseBLL
    {
        public Stream GetList(BitItemUnitRequest req)
        {
            ReturnModel<List<BitItemUnit>> result = new ReturnModel<List<BitItemUnit>>()
            {
                Data = new List<BitItemUnit>()
            };
            try
            {
                if (EncryptHelper.ValidateSig<BitItemUnitRequest>(req) != req.sig)
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result<ReturnModel<List<BitItemUnit>>>(result);
                }
                // The product code is read on every call, so a change to the system settings takes
                // effect on the next request.
                string productCode = Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
                // Plain string equality: "19" takes the GetForDwtListByPage branch, "5" falls
                // through to GetListByPage, and a value such as "04" would not match "4".
                if (productCode == "18" || productCode == "4" || productCode == "19" || productCode == "21" || productCode == "29")
                {
                    result = new JalvaRen.Middleware.Data.PDA.BitItemUnit().GetForDwtListByPage(req.row_version);

                }
                else
                {
                    result=new JalvaRen.Middleware.Data.PDA.BitItemUnit().GetListByPage(req.row_version);
                }
                return Result<ReturnModel<List<BitItemUnit>>>(result);
            }
            catch (Exception ex)
            {
                ResultException<List<BitItemUnit>>(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result<ReturnModel<List<BitItemUnit>>>(result);
            }


        }

        public Stream GetAllItemList(BitItemUnitRequest2 req)
        {
            // The data layer fills this array through the ref argument: element 0 becomes
            // totalpage and element 1 becomes totalrecord.
            object[] obj =null;
            ReturnModel<BitItemUnit3> result = new ReturnModel<BitItemUnit3>()
            {
                Data = new BitItemUnit3()
            };
            try
            {
                if (EncryptHelper.ValidateSig<BitItemUnitRequest2>(req) != req.sig)
                {
                    result.Success = false;
                    result.Message = "签名错误";
                    return Result<ReturnModel<BitItemUnit3>>(result);
                }
                var data = new JalvaRen.Middleware.Data.PDA.BitItemUnit().GetAllList(req,ref obj);
                // Unlike the supplier version, the data layer's Success, Message and StatusNo are
                // carried into the response, so a failed query is reported as failed.
                result.Success = data.Success;
                result.Message = data.Message;
                result.StatusNo = data.StatusNo;
                if (data != null && data.Success) 
                {
                    // An empty or null list from the data layer leaves itemlist as it was when the
                    // BitItemUnit3 was created above.
                    if (data.Data!=null && data.Data.Count>0)
                    {
                        result.Data.itemlist = data.Data;
                    }
                    // Paging fields are set only on success; after a failed query they keep their
                    // initial values. Null request values become 0. Example: currpageindex 1,
                    // pagesize 50 and obj {3, 120} give totalpage 3, totalrecord 120 and
                    // RecordCount 120.
                    result.Data.curpageindex =  int.Parse(req?.currpageindex == null ? "0" : req.currpageindex.ToString());
                    result.Data.curpagesize = int.Parse( req?.pagesize == null ? "0" : req.pagesize.ToString());
                    result.Data.totalpage = int.Parse(obj[0] == null ? "0" : obj[0].ToString());
                    result.Data.totalrecord = int.Parse(obj[1]==null ? "0" : obj[1].ToString());
                    result.RecordCount = result.Data.totalrecord;
                }
                return Result<ReturnModel<BitItemUnit3>>(result);
            }
            catch (Exception ex)
            {
                ResultException<BitItemUnit3>(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result<ReturnModel<BitItemUnit3>>(result);
            }

        }
    }
}
