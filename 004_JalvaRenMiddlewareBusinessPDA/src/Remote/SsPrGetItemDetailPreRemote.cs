/*
 * Stores an uploaded sales sheet and returns its preview lines. All existing master and detail
 * rows for the sheet number are deleted first. The master row is inserted next, then each detail
 * row one at a time. The sheet is read back by sheet_no through the same data-layer object. An
 * exception at any step ends the upload and is turned into an error payload by the outer catch.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Model.PDA;
using System;
using System.Collections.Generic;
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System.Reflection;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
#pragma warning disable CS0168 // 声明了变量“ex”，但从未使用过

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class SsPrGetItemDetailPreRemote : BaseBLL
    {
        /// <summary>
        /// 获取商品预览列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream Upload(SsPrGetItemDetailPreRequest req)
        {
            ReturnModel<List<SsPrGetItemDetailPre>> ret = new ReturnModel<List<SsPrGetItemDetailPre>>
            {
                Data = new List<SsPrGetItemDetailPre>()
            };
            try
            {
                //删除之前的数据
                var ssPrGetItemDetailPre = new JalvaRen.Middleware.Data.PDA.SsPrGetItemDetailPre();
                // Clearing both tables for this sheet_no first makes a repeated upload of the same
                // sheet replace its rows instead of adding duplicates.
                ssPrGetItemDetailPre.Delete(req.master.sheet_no, "pos_t_saless_master");
                ssPrGetItemDetailPre.Delete(req.master.sheet_no, "pos_t_saless_detail");

                // The master is inserted before any detail row, so the header exists even when the
                // detail list is empty.
                ssPrGetItemDetailPre.InsertPosTSalessMaster(req.master);

                #region 表体
                // A null or empty detail list skips the loop, and the sheet is read back with only
                // its master row.
                if (req.detail != null && req.detail.Count > 0)
                {
                    foreach (var item in req.detail)
                    {
                        // A failing detail row is logged with its stack trace and message, then
                        // rethrown. The outer catch turns it into the response. Rows deleted or
                        // inserted before the failure are not restored by this method.
                        try
                        {
                            ssPrGetItemDetailPre.InsertPosTSalessDetail(item);
                        }
                        catch (Exception ex)
                        {
                            LogWriter.Current.WriteText(AllowLogType.Pda, "SsPrGetItemDetailPreRemote", "SsPrGetItemDetailPreRemote" + ex.StackTrace + ex.Message);
                            throw ex;
                        }
                    }
                }
                #endregion

                // The response comes from re-reading the stored sheet, not from echoing the
                // request back.
                ret = ssPrGetItemDetailPre.GetList(req.master.sheet_no);

                return Result(ret);
            }
            catch (Exception ex)
            {
                ResultException(ref ret, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(ret);
            }
        }
    }
}
