/*
 * Looks up a register value for ss_no and returns it as a string. Which service call is used
 * depends on the configured product code: code "22" uses GetYunDingList with ss_no and branch_no,
 * and any other code uses GetList with ss_no alone. Both calls fill a one-element object array by
 * ref, and its first element, converted with ToString, becomes Data. SsPrRegeditCashRemote returns
 * the Stream directly. SsPrRegeditCashSelfBuyRemote routes the same logic through GetPosNo, which
 * rethrows so the outer GetList builds the error Stream.
 */
using System;
using System.IO;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class SsPrRegeditCashRemote : BaseBLL
    {
        /// <summary>
        /// One service instance is held per remote object and reused across its calls.
        /// </summary>
        private SsPrRegeditCash servive = new SsPrRegeditCash();
        public Stream GetList(SsPrRegeditCashRequest req)
        {
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            try
            {
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "22")
                {
                    var list = new object[1];
                    // The service's ReturnModel is kept for Success and Message, but its Data is
                    // overwritten on the next line.
                    result = servive.GetYunDingList(req.ss_no, req.branch_no, ref list);
                    // If list[0] is still null after the call, Data becomes null rather than an
                    // empty string.
                    result.Data = list[0]?.ToString();
                    return Result(result);
                }

                var list1 = new object[1];
                // Non-"22" products look up by ss_no only; branch_no is ignored.
                result = servive.GetList(req.ss_no, ref list1);
                result.Data = list1[0]?.ToString();
                return Result(result);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod()
                .Name);

                return Result(result);
            }
        }
    }

    /// <summary>
    /// Same lookup as SsPrRegeditCashRemote, but it derives from AccessTokenBaseBLL and keeps the
    /// lookup in a separate GetPosNo method that returns a ReturnModel instead of a Stream.
    /// </summary>
    public class SsPrRegeditCashSelfBuyRemote : AccessTokenBaseBLL
    {
        public Stream GetList(SsPrRegeditCashRequest req)
        {
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            try
            {
                // If GetPosNo throws, result keeps the initial Data "" when the catch below builds
                // the Stream.
                result = GetPosNo(req);

                return Result(result);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod()
                .Name);

                return Result(result);
            }
        }

        //获取pos机器号
        public ReturnModel<string> GetPosNo(SsPrRegeditCashRequest req)
        {
            ReturnModel<string> result = new ReturnModel<string>();
            try
            {
                // A fresh service is created per call here, unlike the shared field in
                // SsPrRegeditCashRemote.
                SsPrRegeditCash servive = new SsPrRegeditCash();

                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "22")
                {
                    var list = new object[1];
                    result = servive.GetYunDingList(req.ss_no, req.branch_no, ref list);
                    result.Data = list[0]?.ToString();
                    return result;
                }
                else
                {
                    var list = new object[1];
                    result = servive.GetList(req.ss_no, ref list);
                    result.Data = list[0]?.ToString();
                    return result;
                }
            }
            catch (Exception ex)
            {
                // The failure is passed to ResultException against a local result and then
                // rethrown, so the caller's catch passes it to ResultException a second time for
                // its own result.
                ResultException(ref result, ex, "JalvaRen.Middleware.Business.PDA.Remote.SsPrRegeditCashSelfBuyRemote:", "GetPosNo");
                throw ex;
            }
        }
    }
}
