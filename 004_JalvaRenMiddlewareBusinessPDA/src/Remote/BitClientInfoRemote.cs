/*
 * Provides two signed PDA operations on device records: listing them by row_version and uploading
 * one. Each method compares req.sig with EncryptHelper.ValidateSig over the same request. On a
 * mismatch it answers with Success false and the signature-error message; otherwise it calls the
 * Data.PDA.BitClientInfo data class. Every outcome, including one filled by ResultException,
 * leaves as a Stream through the inherited Result. The class derives from AccessTokenBaseBLL
 * rather than BaseBLL.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class BitClientInfoRemote : AccessTokenBaseBLL
    {
        /// <summary>
        /// 获取设备信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(BitClientInfoRequest req)
        {
            // Data starts as an empty list, so the rejected and exception paths still return a
            // list.
            ReturnModel<System.Collections.Generic.List<BitClientInfo>> result = new ReturnModel<System.Collections.Generic.List<BitClientInfo>> { Data = new System.Collections.Generic.List<BitClientInfo>() };

            try
            {
                #region 参数验证

                if (req.sig != JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.ValidateSig<BitClientInfoRequest>(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return this.Result(result);
                }
                #endregion

                // Only row_version from the request reaches the query, and the returned model
                // replaces the placeholder.
                result = new JalvaRen.Middleware.Data.PDA.BitClientInfo().GetList(req.row_version);
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText
                             (AllowLogType.Pda, "PDA:Unbind:",
                           "Unbind,  result:" + JsonConvert.SerializeObject(result));
                return this.Result(result);
            }
            catch (Exception ex)
            {

                ResultException(ref result, ex, this.GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

                return this.Result(result);
            }
        }





        /// <summary>
        /// 上传设备信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream Upload(BitClientInfo_InsertRequest req)
        {
            // Data starts as an empty string, so a rejected upload still carries a non-null
            // payload.
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };

            try
            {
                #region 参数验证

                if (req.sig !=
                    JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper.
                    ValidateSig<BitClientInfo_InsertRequest>(req))
                {
                    result.Message = "签名错误";
                    result.Success = false;
                    return this.Result(result);
                }
                #endregion

                // Add receives the whole request object. On success control falls out of the try
                // block to the final return.
                result = new JalvaRen.Middleware.Data.PDA.BitClientInfo().Add(req);
            }
            catch (Exception ex)
            {
                // result keeps the empty-string placeholder here because the failed Add never
                // assigned it.
                ResultException(ref result, ex, this.GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

                return this.Result(result);
            }
            return this.Result(result);

        }
    }
}
