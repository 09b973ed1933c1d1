/*
 * Assembles the basic information a device needs, drawing on several sources in a fixed order. The
 * signature and imei checks come first. DeviceImei then yields the base response, whose BranchNo
 * and CustId feed the later lookups for branch name and payment account. The POS number is looked
 * up by imei and the request's branchno. Every lookup after GetMachineCode2 is read through
 * null-conditionals, so a null result leaves its field null.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class SelfBuyBasicNecessaryInfoRemote : BaseBLL
    {
        public Stream GetSelfBuyBasicNecessaryInfo(SelfBuyBasicNecessaryInfoRequest req)
        {
            var model = new ReturnModel<SelfBuyBasicNecessaryInfoResponse>()
            {
                Data = new SelfBuyBasicNecessaryInfoResponse()
            };
            try
            {
                if (EncryptHelper.ValidateSig<SelfBuyBasicNecessaryInfoRequest>(req) != req.sig)
                {
                    model.Message = "签名错误";
                    model.Success = false;
                    return Result(model);
                }

                    if (string.IsNullOrWhiteSpace(req.imei))
                    {
                        // The exception is thrown inside the try, so it reaches the client as a
                        // failed envelope through ResultException rather than escaping the method.
                        throw new Exception("获取设备编号时，imei不能为空");
                    }
                
                SelfBuyBasicNecessaryInfoResponse obj= new DeviceImei().GetMachineCode2(req);
                var res = new SsPrRegeditCashSelfBuyRemote().GetPosNo(new SsPrRegeditCashRequest()
                {
                    access_token = req.access_token,
                    branch_no = req.branchno,
                    sig = req.sig,
                    ss_no = req.imei
                });
                obj.PosId = res?.Data;
                var bitBranchInfo= new BitBranchInfoRemote().GetBranchInfoList(new BitBranchInfoRequest {row_version = "-1",access_token = req.access_token,sig = ""});
                // The branch name is matched against obj.BranchNo, not req.branchno. The first
                // match wins, and the name stays null if no branch matches.
                obj.BranchName = bitBranchInfo?.Data?.Where(r => r.branch_no == obj.BranchNo).FirstOrDefault()?.branch_name;
                // This call must run after GetMachineCode2, because CustId comes from obj. Any
                // exception it rethrows is caught by this method's catch.
                var payAcctSetPostData = new PayAccountRemote().PayAccountAndLogoSelfBuy(new PayAccountRequest() { access_token = req.access_token, BranchNo = req.branchno, CustId = obj.CustId, sig = "" });
                obj.MchId = payAcctSetPostData?.MchId;
                obj.CustLogo = payAcctSetPostData?.CustLogo;

                // obj enters the envelope through SuccessResult2, after all lookups have filled
                // its fields.
                model.SuccessResult1().SuccessResult2(obj).SuccessResult3("成功")
                    .SuccessResult4(" JalvaRen.Middleware.Business.PDA.Remote.SelfBuyBasicNecessaryInfoRemote", "GetSelfBuyBasicNecessaryInfo").SuccessResult5("").SuccessResult6(1);
                return Result(model);
            }
            catch (Exception ex)
            {
                ResultException(ref model, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(model);
            }
        }
    }
}
