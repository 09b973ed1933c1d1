/*
 * Serves the branch list to PDA clients. GetList compares the request's sig with the value
 * EncryptHelper.ValidateSig computes for the same request, then hands off to GetBranchInfoList,
 * logs the serialized result and returns it as a Stream through the inherited Result.
 * GetBranchInfoList chooses one of three data-layer queries from the configured product code and
 * passes on only row_version. It records failures with ResultException and rethrows them, so
 * GetList's catch builds the error response.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class BitBranchInfoRemote : BaseBLL
    {
        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(BitBranchInfoRequest req)
        {
            // Data starts as an empty list, so both the signature-failure path and a failed query
            // still return a list.
            ReturnModel<System.Collections.Generic.List<BitBranchInfo>> result = new ReturnModel<System.Collections.Generic.List<BitBranchInfo>> { Data = new System.Collections.Generic.List<BitBranchInfo>() };

            try
            {
                #region 参数验证

                // On a mismatch the call ends here with Success false and the signature-error
                // message, and no query runs.
                if (req.sig != JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig<BitBranchInfoRequest>(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return this.Result(result);
                }
                #endregion
                // The data layer's model replaces the placeholder entirely, so Success and Message
                // come from there.
                result = GetBranchInfoList(req);
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText
                             (AllowLogType.Pda, "PDA:BitBranchInfoRemote:",
                           "BitBranchInfoRemote,  result:" + JsonConvert.SerializeObject(result));
                return this.Result(result);
            }
            catch (Exception ex)
            {

                // Reached when GetBranchInfoList rethrows; result still holds the empty
                // placeholder. The method name is read by reflection for ResultException.
                ResultException(ref result, ex, this.GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

                return this.Result(result);
            }
        }
        public ReturnModel<System.Collections.Generic.List<BitBranchInfo>> GetBranchInfoList(BitBranchInfoRequest req)
        {
              ReturnModel<System.Collections.Generic.List<BitBranchInfo>> result = new ReturnModel<System.Collections.Generic.List<BitBranchInfo>> { Data = new System.Collections.Generic.List<BitBranchInfo>() };
            try
            {
                // The product code from system settings picks the query. "22" uses GetYuDingList,
                // the five grouped codes share GetForDwtList, and every other code goes to
                // GetList; a null code also falls to default.
                switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
                {

                    case "22":
                        result = new JalvaRen.Middleware.Data.PDA.BitBranchInfo().GetYuDingList(req.row_version);
                        break;
                    case "18":
                    case "4":
                    case "19":
                    case "21":
                    case "29":
                        result = new JalvaRen.Middleware.Data.PDA.BitBranchInfo().GetForDwtList(req.row_version);
                        break;
                    default:
                        result = new JalvaRen.Middleware.Data.PDA.BitBranchInfo().GetList(req.row_version);
                        break;
                       
                }
                return result;
            }
            catch (Exception ex)
            {

                ResultException(ref result, ex, this.GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

                // Rethrowing after ResultException gives the caller the exception, not the model;
                // GetList depends on this to produce its error reply.
                throw ex;
            }
        }
    }
}
