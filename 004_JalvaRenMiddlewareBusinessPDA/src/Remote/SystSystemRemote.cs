/*
 * Returns system settings rows after a signature check. The query variant is chosen by the
 * configured product code, and neither query takes request parameters. Log lines are written to
 * the Pda log at entry, after the check and after the query. Which of these lines appear shows how
 * far a call progressed: a signature mismatch stops after the first, and an exception in the query
 * stops after the second. The result is always returned as a Stream, including when
 * ResultException handles an exception.
 */
using System;
using System.IO;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class SystSystemRemote : AccessTokenBaseBLL
    {
        public Stream GetList(SystSystemRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SystSystemRemote GetList:", "SystSystemRemote GetList begin:");

            ReturnModel<System.Collections.Generic.List<SystSystem>> result = new ReturnModel<System.Collections.Generic.List<SystSystem>>()
            {
                Data = new System.Collections.Generic.List<SystSystem>()
            };
            try
            {
                // On mismatch Data stays the empty list built above, and the caller gets Success
                // false.
                if (EncryptHelper.ValidateSig(req) != req.sig)
                {
                    result.Success = false;
                    result.Message = "签名错误";
                    return Result(result);
                }

                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SystSystemRemote GetList:", "SystSystemRemote GetList begin1:");
                // Same product-code routing as SatOperatorRemote.GetList; the five codes listed go
                // to the Dwt query.
                switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
                {
                    case "18":
                    case "4":
                    case "19":
                    case "21":
                    case "29":
                        result = new JalvaRen.Middleware.Data.PDA.SystSystem().GetForDwtListByPage();
                        break;
                    default:
                        // Every other product code uses the plain query.
                        result = new JalvaRen.Middleware.Data.PDA.SystSystem().GetListByPage();
                        break;
                }
                // Written only if the selected query returned without throwing.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SystSystemRemote GetList:", "SystSystemRemote begin1 end:");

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
}
