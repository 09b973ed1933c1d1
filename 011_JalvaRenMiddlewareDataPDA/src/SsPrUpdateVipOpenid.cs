/*
 * Calls the ss_pr_update_vip_openid stored procedure with a vip_no and an openid, then turns its
 * two output values, ret and msg, into a typed ReturnModel. Process passes inputs and output slots
 * to DBHelper and reads the outputs back through the caller's obj array. It then picks a result
 * chain based on ret, and any exception is routed to the helper's exception handler instead.
 */
using System;
using JalvaRen.Middleware.REST.Util;
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Data.PDA
{
    public class SsPrUpdateVipOpenid
    {
        /// <summary>
        /// obj is passed by ref for the helper to fill, and obj[0] and obj[1] are read afterwards.
        /// An array with fewer than two slots therefore ends in the catch block.
        /// </summary>
        public ReturnModel<Model.PDA.SsPrUpdateVipOpenid> Process(SsPrUpdateVipOpenidRequest req, ref object[] obj)
        {

            ReturnModel<Model.PDA.SsPrUpdateVipOpenid> rtvResult = new ReturnModel<Model.PDA.SsPrUpdateVipOpenid> { Data = new Model.PDA.SsPrUpdateVipOpenid() };
            try
            {
                // Blank vip_no and openid go out as empty strings, and the two output parameters
                // start as "" with an explicit Size of 255.
                DbPars[] paras = new DbPars[]
                {
                    new DbPars { SqlDbType = SqlDbType.VarChar,  ParameterName ="@vip_no",Value= string.IsNullOrWhiteSpace(req.vipno)?"":req.vipno },
                    new DbPars { SqlDbType = SqlDbType.VarChar,  ParameterName ="@openid",Value= string.IsNullOrWhiteSpace(req.openid)?"":req.openid},
                    new DbPars { SqlDbType = SqlDbType.VarChar,Size=255, Direction=ParameterDirection.Output, ParameterName ="@ret",Value =""},
                    new DbPars { SqlDbType = SqlDbType.VarChar, Size = 255,  Direction = ParameterDirection.Output,ParameterName ="@msg",Value =""},
                };
                DBHelper.Instance.ProcessRM("ss_pr_update_vip_openid", paras, ref obj);
                // Any obj[0] other than the string "0", including null, runs the success chain,
                // while exactly "0" is reported as ReturnEnum.SQLServerStoreLogicError. Both
                // branches copy ret and msg into Data and pass msg as the result message.
                if (obj[0]?.ToString() != "0")
                {
                    return rtvResult.SuccessResult1().SuccessResult2(new Model.PDA.SsPrUpdateVipOpenid
                    {
                        ret = obj[0]?.ToString(),
                        msg = obj[1]?.ToString()
                    }).SuccessResult3(obj[1]?.ToString()).SuccessResult4("JalvaRen.Middleware.Data.PDA.SsPrUpdateVipOpenid", "Process").SuccessResult5("成功");
                }
                else
                {
                    return rtvResult.CommonResult1(ReturnEnum.SQLServerStoreLogicError).CommonResult2(new Model.PDA.SsPrUpdateVipOpenid
                    {
                        ret = obj[0]?.ToString(),
                        msg = obj[1]?.ToString()
                    }).CommonResult3(obj[1]?.ToString()).CommonResult4("JalvaRen.Middleware.Data.PDA.SsPrUpdateVipOpenid", "Process").CommonResult5("");
                }
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref rtvResult, "ss_pr_update_vip_openid", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            // This return is reached only after an exception and carries whatever ResultException
            // wrote into rtvResult.
            return rtvResult;
        }
    }
}
