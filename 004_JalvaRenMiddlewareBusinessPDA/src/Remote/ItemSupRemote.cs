/*
 * Provides two signature-checked endpoints that read item supplier data from the data layer and
 * return the serialized result as a stream. GetCount chooses its query from the configured product
 * code, while GetList chooses from the network product type that CommonFun reports. Both write
 * begin and end markers to the PDA log. Both turn any exception into a failure envelope through
 * ResultException.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class ItemSupRemote : BaseBLL
    {
        public  Stream GetCount(ItemSupCountRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: ItemSupRemote GetCount:", "ItemSupRemote GetCount begin:");
            // Data starts as an empty string, so a rejected or failed call returns "" instead of
            // null.
            var resp = new ReturnModel<string> { Data = "" };
            try
            {
                // A signature mismatch returns before the data layer is created or the second log
                // marker is written.
                if(EncryptHelper.ValidateSig<ItemSupCountRequest>(req)!=req.sig)
                {
                    resp.Success = false;
                    resp.Message = "签名错误";
                    return Result(resp);
                }      
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCount:", "ItemSupRemote GetCount begin1:");
                var dal = new JalvaRen.Middleware.Data.PDA.ItemSup();
                var productCode = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
                // The same five product codes as the stock endpoint select GetForDwtCount, and any
                // other code uses GetCount. Both queries are keyed only by branch_no, so the rest
                // of the request matters only to the signature check.
                if (productCode == "18" || productCode == "4" || productCode == "19" || productCode == "21" || productCode == "29")
                {
                    resp = dal.GetForDwtCount(req.branch_no);
                }
                else
                {
                    resp = dal.GetCount(req.branch_no);
                }
              
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCount:", "ItemSupRemote GetCount end:");
                return Result(resp);
            }
            catch (Exception ex)
            {
                this.ResultException<string>(ref resp, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(resp);
            }
        }

        public Stream GetList(ItemSupRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ItemSupRemote GetList:", " ItemSupRemote GetList begin:");
            var resp = new ReturnModel<List<ItemSup>> { Data = new List<ItemSup>()};
            try
            {
                if(EncryptHelper.ValidateSig<ItemSupRequest>(req)!=req.sig)
                {
                    resp.Success=false;
                    resp.Message = "签名错误";
                    return Result(resp);
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ItemSupRemote GetList:", " ItemSupRemote GetList begin1:");
                var dal = new JalvaRen.Middleware.Data.PDA.ItemSup();
                var productCode = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
                //20181120新增 判定当前网点登陆的是什么系统*
                var productType = CommonFun.GetMsNetProductType();
                // Only the Tris product type uses GetTrisList, and any other value uses GetList.
                // Both receive the whole request.
                if (productType == MsNetProductType.Tris)
                {
                    resp = dal.GetTrisList(req);
                }
                else
                {
                    resp = dal.GetList(req);
                }
                // ExtInfo carries the item_no of the last row returned, so for rows A, B, C it
                // holds C's item_no. The null-conditionals give null instead of throwing when
                // resp, its Data or the last row is null, and LastOrDefault gives null for an
                // empty list.
                resp.ExtInfo = resp?.Data?.LastOrDefault()?.item_no;
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ItemSupRemote GetList:", " ItemSupRemote GetList end:");
                // The success path uses ResultNoLog, while the signature-failure and exception
                // paths use Result.
                return ResultNoLog(resp);
            }
            catch (Exception ex)
            {
                this.ResultException<List<ItemSup>>(ref resp, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(resp);
            }

        }
    }
}
