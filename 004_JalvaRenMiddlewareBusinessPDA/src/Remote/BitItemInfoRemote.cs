/*
 * Exposes item master data to a PDA client in four request shapes: an incremental list by
 * row_version, a paged list, a record count, and a list keyed by item number or flow id. Three of
 * them choose between two data-layer calls by the configured product code, taking the alternate
 * path when it is 18, 4, 19, 21 or 29. Every method checks the request signature against req.sig
 * first. Exceptions go to base.ResultException and are still answered as a serialized Stream. The
 * paged, count and by-number methods write begin and end markers to the PDA log, so a missing end
 * entry shows where a call stopped.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class BitItemInfoRemote : AccessTokenBaseBLL
    {
        public Stream GetItemList(BitItemInfoRequest req)
        {
            ReturnModel<List<BitItemInfo>> model = new ReturnModel<List<BitItemInfo>>() { Data = new List<BitItemInfo>() };
            try
            {
                if (JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req) != req.sig)
                {
                    model.Message = "签名错误";
                    model.Success = false;
                    return base.Result(model);
                }
                // The code is read once into param here, while the methods below re-read the
                // setting for each comparison.
                string param= SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
                if (param == "18" || param == "4" || param == "19" || param == "21" || param == "29")
                {
                    // For the listed codes the rows come from GetForDwtList, otherwise from
                    // GetList. Both use the shared BitItemInfoDI.Instance rather than a new data
                    // object, and both receive only row_version.
                    model = BitItemInfoDI.Instance.GetForDwtList(req.row_version);
                }
                else
                {
                    model = BitItemInfoDI.Instance.GetList(req.row_version);
                }
                return base.Result(model);
            }
            catch (Exception ex)
            {
                base.ResultException(ref model, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return base.Result(model);
            }
        }

        public Stream GetAllItemInfoList(BitItemInfoRequest2 req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList :", "GetAllItemList begin:");
            // Filled by GetAllList through ref, with the total page count at index 0 and the total
            // record count at index 1. It must hold both entries before the indexing below, or the
            // catch block produces the response.
            object[] pager = null;
            ReturnModel<BitItemInfo3> ret = new ReturnModel<BitItemInfo3>()
            {
                Data = new BitItemInfo3(),
            };
            try
            {
                if (JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req) != req.sig)
                {
                    ret.Success = false;
                    ret.Message = "签名错误";
                    return base.Result(ret);
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList :", "GetAllItemList begin1");
                // Data is taken regardless of the returned Success flag; Success is set true
                // further down as long as nothing throws.
                ret.Data.itemlist = new BitItemInfoDI().GetAllList(req, ref pager).Data;
                // A null page index or size is treated as 0. For example, currpageindex "2" with
                // pagesize null gives curpageindex 2 and curpagesize 0. Non-numeric text throws
                // FormatException.
                ret.Data.curpageindex = int.Parse(req?.currpageindex == null ? "0" : req.currpageindex.ToString());
                ret.Data.curpagesize = int.Parse(req?.pagesize == null ? "0" : req.pagesize.ToString());
                ret.Data.totalpage = int.Parse(pager[0] == null ? "0" : pager[0].ToString());
                ret.Data.totalrecord = int.Parse(pager[1] == null ? "0" : pager[1].ToString());
                // RecordCount on the envelope mirrors totalrecord, so the total is readable
                // without opening Data.
                ret.RecordCount = ret.Data.totalrecord;
                ret.Success = true;
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList :", "GetAllItemList end");
                return base.Result(ret);
            }
            catch (Exception ex)
            {
                base.ResultException(ref ret, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return base.Result(ret);
            }
        }

        public Stream GetItemCount(BitItemInfoRequest4 req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemCount:", "GetCount begin:");
            ReturnModel<string> model = new ReturnModel<string>() { Data = "" };
            try
            {
                if (JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req) != req.sig)
                {
                    model.Success = false;
                    model.Message = "签名错误";
                    return base.Result(model);
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemCount:", "GetCount begin1:");

                BitItemInfoDI n = new BitItemInfoDI();
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "18" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "4" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "19" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "21" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "29")
                {
                    // For the listed product codes the count is restricted by req.branch_no. The
                    // other branch calls GetCount with no arguments, so branch_no is ignored
                    // there.
                    model = n.GetCountForMeltaZo(req.branch_no);
                }
                else
                {
                    model = n.GetCount();
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemCount:", "GetCount end");
                return base.Result(model);
            }
            catch (Exception ex)
            {
                base.ResultException(ref model, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return base.Result(model);
            }
        }

        public Stream GetItemListByItemNo(BitItemInfoRequest3 req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetListByItemNo:", "GetListByItemNo begin:");
            ReturnModel<List<BitItemInfo2>> model = new ReturnModel<List<BitItemInfo2>>() { Data = new List<BitItemInfo2>() };
            try
            {
                if (JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig(req) != req.sig)
                {
                    model.Success = false;
                    model.Message = "签名错误";
                    return base.Result(model);
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetListByItemNo:", "begin1");
                BitItemInfoDI n = new BitItemInfoDI();
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "18" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "4" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "19" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "21" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "29")
                {
                    // The listed codes look rows up by req.flow_id and req.branch_no, while other
                    // codes use req.itemno alone.
                    model = n.GetListByItemNoForMeltaZo(req.flow_id, req.branch_no);
                    // ExtInfo carries the key of the last returned row: flow_id here and item_no
                    // in the else branch. It is null when Data is null or empty, because
                    // LastOrDefault gives null and the ?. chain stops.
                    model.ExtInfo = model?.Data?.LastOrDefault()?.flow_id;
                }
                else
                {
                    model = n.GetListByItemNo(req.itemno);
                    model.ExtInfo = model?.Data?.LastOrDefault()?.item_no;
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetListByItemNo:", "GetListByItemNo end");
                // Success goes out through ResultNoLog, while the signature and exception paths
                // use Result.
                return base.ResultNoLog(model);
            }
            catch (Exception ex)
            {
                base.ResultException(ref model, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return base.Result(model);
            }
        }
    }
}
