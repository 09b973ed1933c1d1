/*
 * Exposes the BegGoodsForm master and detail lists to the PDA, read through the local data layer
 * rather than an upstream service. Each method checks the request signature. It then asks
 * Data.PDA.BegGoodsForm for rows filtered by approve_date and branch_no, and serializes the
 * returned ReturnModel through Result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;
using Encoding = System.Text.Encoding;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// Derives from AccessTokenBaseBLL and does not use branchKey; all of its data comes from the
    /// local data-layer query.
    /// </summary>
    public class BegGoodsFormRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 订货单主表列表
        /// </summary>
        public Stream GetMasterList(BegGoodsFormRequest req)
        {
            // The empty list keeps Data non-null if the signature fails or an exception is thrown
            // before the query returns.
            var result = new ReturnModel<List<BegGoodsFormMaster>>(){ Data = new List<BegGoodsFormMaster>() };
            try
            {
             
                if (req.sig != EncryptHelper.ValidateSig(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }
                // The whole result is replaced by the data layer's model, so its Success, Message
                // and Data all come from there.
                result = new JalvaRen.Middleware.Data.PDA.BegGoodsForm().GetMasterList(req.approve_date, req.branch_no);

                return Result(result);
            }
            catch (Exception e)
            {
                ResultException(ref result, e, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(result);
            }
        }


        /// <summary>
        /// 订货单明细列表
        /// </summary>
        public Stream GetDetailList(BegGoodsFormRequest req)
        {
            var result = new ReturnModel<List<BegGoodsFormDetail>>() { Data = new List<BegGoodsFormDetail>() };
            try
            {

                if (req.sig != EncryptHelper.ValidateSig(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return Result(result);
                }
                // Uses the same two filters as GetMasterList; only the data-layer method differs.
                result = new JalvaRen.Middleware.Data.PDA.BegGoodsForm().GetDetailList(req.approve_date, req.branch_no);

                return Result(result);
            }
            catch (Exception e)
            {
                ResultException(ref result, e, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(result);
            }
        }
        
    }
}
