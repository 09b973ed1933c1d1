/*
 * Fetches a member's basic details by vip_no. When HttpRequestZT.IsCyraVia() is true, the request
 * goes to GetListZT, which reads the member through HttpRequestZT and fills the model by hand.
 * Otherwise an empty vip_no is rejected, the implementation returned by AbsGetVipDetailDI.Create()
 * is queried, and the out array is logged. Both paths turn exceptions into error payloads with
 * ResultException and return a Stream from Result.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Model.PDA;
using System;
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.Reflection;
using JalvaRen.Middleware.REST.Util;

using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.PDA.GetVipDetail;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 获取会员的基本信息
    /// </summary>
    public class SsPrGetVipDetailRemote : BaseBLL
    {
        /// <summary>
        /// 获取会员的基本信息..
        /// </summary>
        /// <returns></returns>
        public Stream GetList(SsPrGetVipDetailRequest req)
        {
            // This branch is taken before the blank vip_no check, so the ZT path runs even when
            // vip_no is empty.
            if (JalvaRen.Middleware.Data.PDA.HttpRequestZT.IsCyraVia())
            {
                return GetListZT(req);
            }

            ReturnModel<SsPrGetVipDetail> ret = new ReturnModel<SsPrGetVipDetail>
            {
                Data = new SsPrGetVipDetail()
            };
            // A null, empty or whitespace-only vip_no returns status "-16" with no data call.
            if (string.IsNullOrWhiteSpace(req.vip_no))
            {
                CommonDealReturnModel.Fail<SsPrGetVipDetail>(ret, "-16", "请求参数为空", null);
                return Result(ret);
            }
            try
            {
                object[] obj = new object[2];
                // The out argument replaces the two-element array with whatever the implementation
                // assigns. Its first two entries are logged next.
                ret = AbsGetVipDetailDI.Create().GetVipDetail(req.vip_no, out obj);

                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetVipDetailRemote,  GetList result:", "SsPrGetVipDetail ,obj[0]: " + obj[0] + "  ,obj[1]: " + obj[1]);
                return Result(ret);
            }
            catch (Exception ex)
            {
                ResultException(ref ret, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(ret);
            }
        }

       

        /// <summary>
        /// Returns the ZT-side member model, a different type from the one GetList builds. The
        /// response shape therefore depends on which path was taken.
        /// </summary>
        private Stream GetListZT(SsPrGetVipDetailRequest req)
        {
            ReturnModel<SsPrGetVipDetailZT> ret = new ReturnModel<SsPrGetVipDetailZT>
            {
                Data = new SsPrGetVipDetailZT()
            };
            try
            {
                // Nothing assigns into this array, so obj[0] and obj[1] stay null. CommonResult3
                // receives null, and the log line shows empty values.
                object[] obj = new object[2];
                var dataZT = JalvaRen.Middleware.Data.PDA.HttpRequestZT.CreateInstance().CyraViaGetVipDetail(req.vip_no);
               
                // Any ret other than "1" is reported as NoRecordError. The data from dataZT is
                // then left out of the response.
                if (dataZT.ret != "1")
                {
                    ret.CommonResult1(REST.Util.Enum.ReturnEnum.NoRecordError).CommonResult2(ret.Data ?? new SsPrGetVipDetailZT()).CommonResult3(obj[1]?.ToString()).CommonResult4("JalvaRen.Middleware.Data.PDA.SsPrGetVipDetail", "GetList").CommonResult5("");
                }
                else {
                    // On success the fields are set directly instead of through the CommonResult
                    // chain: StatusNo "-100" and RecordCount 1 for the single member.
                    ret.Data = dataZT;
                    ret.Message = "GetListResult<T1>执行成功";
                    ret.ExtInfo = "成功";
                    ret.StatusNo = "-100";
                    ret.RecordCount = 1;
                }
               
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetVipDetailRemote,  GetList result:", "SsPrGetVipDetail ,obj[0]: " + obj[0] + "  ,obj[1]: " + obj[1]);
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
