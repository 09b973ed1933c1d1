/*
 * Reports a store's deposit switch settings for a given BranchNo. The data-layer
 * SsPrGetBranchInfo.GetObj returns the model plus an out array of extra values. The first two
 * elements of that array are written to the PDA log before the model is turned into the response
 * Stream. Exceptions are converted into an error payload by ResultException.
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
#pragma warning disable CS0168 // 声明了变量“e”，但从未使用过

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 获得门店预订金开关
    /// </summary>
    public class SsPrGetBranchInfoRemote : BaseBLL
    {
        /// <summary>
        /// 获取预订金情况
        /// </summary>
        /// <returns></returns>
        public Stream GetList(SsPrGetBranchInfoRequest req)
        {
            ReturnModel<SsPrGetBranchInfo> ret = new ReturnModel<SsPrGetBranchInfo>
            {
                Data = new SsPrGetBranchInfo()
            };

            try
            {
                // This three-element array is only a placeholder. The out parameter of GetObj
                // overwrites the reference, so whatever array GetObj assigns is what gets logged.
                object[] obj = new object[3];
                var execSsPrGetBranchInfo = new JalvaRen.Middleware.Data.PDA.SsPrGetBranchInfo();
                ret = execSsPrGetBranchInfo.GetObj(req.BranchNo, out obj);

                // Only obj[0] and obj[1] are logged. They are concatenated as strings, so a null
                // element shows up as empty text.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetBranchInfoRemote,  GetList result:", "SsPrGetBranchInfo ,obj[0]: " + obj[0] + "  ,obj[1]: " + obj[1]);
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
