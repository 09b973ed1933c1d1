/*
 * Builds a sale order for the PDA from three data-layer readers keyed by req.flow_no: the sale
 * master, its sale detail lines and its payment detail. Each public method first asks the master
 * reader whether the order exists. When it does not, the method calls
 * MiniProgram.GetOrderInfoAndPayInfo with the branch, customer and order id before any read. Each
 * read fills its own two-slot output array, whose slots become the matching *_ret and *_msg
 * fields. GetOrderTicketNumber returns only the master, wrapped in a KmmResult. GetList and
 * GetList2 return all three parts and differ only in whether payment detail is one record or the
 * whole list.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
	public class SsPrPickSaleRemote : AccessTokenBaseBLL
	{
        /// <summary>
        /// Returns the sale master and its ret/msg output for one flow_no. Unlike the two list
        /// methods it never checks the ret flag, so it reports success whenever no exception
        /// occurs.
        /// </summary>
        public Stream GetOrderTicketNumber(SsPrPickSaleRequest req)
        {
            ReturnModel<Model.PDA.SaleMaster> result = new ReturnModel<Model.PDA.SaleMaster>() { Data = new Model.PDA.SaleMaster() };
            // kr is what the caller receives: kr.Success(results) on the normal path and kr.Error
            // with a fixed code in the catch block.
            KmmResult<SaleMaster> kr = new KmmResult<SaleMaster>();
            Model.PDA.SaleMaster results = new Model.PDA.SaleMaster();
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSaleMaster,   result:",$"GetSaleMaster,salemasterlist req:{JsonConvert.SerializeObject(req)}");
                // One master reader instance serves both the existence check and the GetList read
                // below.
                JalvaRen.Middleware.Data.PDA.SsPrPickSaleMaster m = new JalvaRen.Middleware.Data.PDA.SsPrPickSaleMaster();

                /*如果是小程序那边进来的，则需要先插订单数据*/
                if (!m.IsSalessMasterExisted(req.flow_no))
                {
                    // Built only when IsSalessMasterExisted reports no master for flow_no. The
                    // same flow_no is sent as OrderId together with branch_no and custid.
                    MiniProgramRequest miniProgramRequest = new MiniProgramRequest()
                    {
                        BranchNo = req.branch_no,
                        CustId = req.custid,
                        OrderId = req.flow_no
                    };
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSaleMaster,  ret:",$"GetSaleMaster,salemasterlist {JsonConvert.SerializeObject(miniProgramRequest)}");
                    // This runs before the master read and its return value is discarded. If it
                    // throws, the reads are skipped and the catch block builds the response.
                    new MiniProgram().GetOrderInfoAndPayInfo(miniProgramRequest);
                }
                // Slot 0 receives the ret flag and slot 1 the message. Both are copied with
                // ?.ToString(), so an empty slot stays null.
                object[] param_out = new object[2]
                 { null, null };
                var ret = m.GetList(req.flow_no, ref param_out);
                results.salemaster_ret = param_out[0]?.ToString();
                results.salemaster_msg = param_out[1]?.ToString();
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSaleMaster,salemasterlist result:", $"GetSaleMaster,salemasterlist result:{JsonConvert.SerializeObject(ret)},parm0:{param_out[0]},parm0:{param_out[1]}");
                // Only the first master row is taken. With no rows, results.salemaster is left as
                // the SaleMaster constructor made it.
                if (ret != null && ret.Data.Count() > 0)
                {
                    results.salemaster = ret?.Data?.FirstOrDefault();
                }
                result.SuccessResult1()
                    .SuccessResult2(results)
                    .SuccessResult3("成功")
                    .SuccessResult4("JalvaRen.Middleware.Business.PDA.Remote.GetSaleMaster", "GetSaleMaster")
                    .SuccessResult5("")
                    .SuccessResult6();
                kr.Success(results);

                // Result serializes kr, not result, into the returned Stream.
                return Result(kr);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                // On failure the caller sees kr with a fixed error code. The details
                // ResultException places in result are not part of this response.
                kr.Error("0002");
                return Result(kr);
            }
        }

		/// <summary>
		/// Returns the master, the detail lines and one payment record for flow_no. It reports a
		/// stored-procedure logic error when any of the three reads returns ret "0".
		/// </summary>
		public Stream GetList(SsPrPickSaleRequest req)
		{
			// All three parts are created up front. A read that returns no rows therefore leaves
			// an empty object or list in the response instead of null.
			ReturnModel<SsPrPickSale> result = new ReturnModel<SsPrPickSale>() { Data = new SsPrPickSale() { paydetail = new SsPrPickPayDetail(), saledetail = new List<SsPrPickSaleDetail>(), salemaster = new SsPrPickSaleMaster() } };
			try
			{
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrPickSale,   result:", $"SsPrPickSale,salemasterlist req:{JsonConvert.SerializeObject(req)}");
                // One master reader handles both the existence check and the master read.
                JalvaRen.Middleware.Data.PDA.SsPrPickSaleMaster m = new JalvaRen.Middleware.Data.PDA.SsPrPickSaleMaster();

                /*如果是小程序那边进来的，则需要先插订单数据*/
                if (!m.IsSalessMasterExisted(req.flow_no))
                {
                    MiniProgramRequest miniProgramRequest = new MiniProgramRequest()
                    {
                        BranchNo = req.branch_no,
                        CustId = req.custid,
                        OrderId = req.flow_no
                    };
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrPickSale,  ret:", $"SsPrPickSale,salemasterlist {JsonConvert.SerializeObject(miniProgramRequest)}");
                    // This must finish before the reads below, because they query the same
                    // flow_no.
                    new MiniProgram().GetOrderInfoAndPayInfo(miniProgramRequest);
                }
                object[] param_out = new object[2]
                 { null, null };
				// Reads run in the order master, detail, payment, all with the same flow_no. Each
				// read has its own output array, so one read's flags never overwrite another's.
				var ret = m.GetList(req.flow_no, ref param_out);
                result.Data.salemaster_ret = param_out[0]?.ToString();
                result.Data.salemaster_msg = param_out[1]?.ToString();
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrPickSale,salemasterlist result:", $"SsPrPickSale,salemasterlist result:{JsonConvert.SerializeObject(ret)},parm0:{param_out[0]},parm0:{param_out[1]}");
				if (ret!=null && ret.Data.Count() > 0)
				{
					// Only the first master row is kept, even if the reader returns several.
					result.Data.salemaster = ret.Data.FirstOrDefault();
				}
				JalvaRen.Middleware.Data.PDA.SsPrPickSaleDetail d = new JalvaRen.Middleware.Data.PDA.SsPrPickSaleDetail();
				object[] param_out2 = new object[2]
				 { null, null };
				// The detail reader is given the same flow_no and reports its own ret/msg pair in
				// param_out2.
				var ret2 = d.GetList(req.flow_no, ref param_out2);
				result.Data.saledetail_ret = param_out2[0]?.ToString();
				result.Data.saledetail_msg = param_out2[1]?.ToString();
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrPickSale,saledetaillist result:", $"SsPrPickSale,saledetaillist result:{JsonConvert.SerializeObject(ret2)},parm1:{param_out2[0]},parm1:{param_out2[1]}");
                if (ret2!=null && ret2.Data.Count() > 0)
				{
					// The whole detail collection replaces the empty pre-created list.
					result.Data.saledetail = ret2.Data;
				}
				JalvaRen.Middleware.Data.PDA.SsPrPickPayDetail p = new JalvaRen.Middleware.Data.PDA.SsPrPickPayDetail();
				object[] param_out3 = new object[2]
				 { null, null };
				// The payment reader reports through param_out3, which is kept apart from the
				// master and detail flags.
				var ret3 = p.GetList(req.flow_no, ref param_out3);
				result.Data.paydetail_ret = param_out3[0]?.ToString();
				result.Data.paydetail_msg = param_out3[1]?.ToString();
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrPickSale,paydetaillist result:", $"SsPrPickSale,paydetaillist result:{JsonConvert.SerializeObject(ret3)},parm21:{param_out3[0]},parm2:{param_out3[1]}");
                if (ret3!=null && ret3.Data.Count() > 0)
				{
					// Only the first payment row is kept. GetList2 keeps them all.
					result.Data.paydetail = ret3.Data.FirstOrDefault();
				}
				// A single "0" flag fails the whole call. Example: salemaster_ret "1",
				// saledetail_ret "0", paydetail_ret "1" takes this branch, and the message
				// returned is salemaster_msg, not the detail message. A null flag is not "0" and
				// does not fail the call.
				if (result.Data.salemaster_ret == "0" || result.Data.saledetail_ret == "0" || result.Data.paydetail_ret == "0")
				{
					// The error response still carries the partly filled Data, so the caller
					// receives whatever rows were read.
					result.CommonResult1(ReturnEnum.SQLServerStoreLogicError).CommonResult2(result.Data).CommonResult3(result.Data.salemaster_msg).CommonResult4("JalvaRen.Middleware.Business.PDA.SsPrPickSaleRemote", "GetList").CommonResult5("");
					return Result(result);
				}
				// Reached when no flag is "0", which includes the case where every read returned
				// no rows.
				result.SuccessResult1().SuccessResult2(result.Data).SuccessResult3("成功").SuccessResult4("JalvaRen.Middleware.Business.PDA.SsPrPickSaleRemote", "GetList").SuccessResult5("").SuccessResult6();
				return Result(result);
			}
			catch (Exception ex)
			{
				ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
				return Result(result);
			}
		}

        /// <summary>
        /// Follows the same sequence as GetList (existence check, master, detail, payment, then the
        /// flag test), except that every payment row is returned.
        /// </summary>
        public Stream GetList2(SsPrPickSaleRequest req)
        {
            // Here paydetail is a list, unlike the single SsPrPickPayDetail in GetList.
            ReturnModel<SsPrPickSale2> result = new ReturnModel<SsPrPickSale2>() { Data = new SsPrPickSale2() { paydetail = new List<SsPrPickPayDetail>(), saledetail = new List<SsPrPickSaleDetail>(), salemaster = new SsPrPickSaleMaster() } };
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrPickSale,   result:", $"SsPrPickSale,salemasterlist req:{JsonConvert.SerializeObject(req)}");
                JalvaRen.Middleware.Data.PDA.SsPrPickSaleMaster m = new JalvaRen.Middleware.Data.PDA.SsPrPickSaleMaster();

                /*如果是小程序那边进来的，则需要先插订单数据*/
                if (!m.IsSalessMasterExisted(req.flow_no))
                {
                    MiniProgramRequest miniProgramRequest = new MiniProgramRequest()
                    {
                        BranchNo = req.branch_no,
                        CustId = req.custid,
                        OrderId = req.flow_no
                    };
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrPickSale,  ret:", $"SsPrPickSale,salemasterlist {JsonConvert.SerializeObject(miniProgramRequest)}");
                    new MiniProgram().GetOrderInfoAndPayInfo(miniProgramRequest);
                }
                object[] param_out = new object[2]
                 { null, null };
                // Master read for the same flow_no, with flags copied to salemaster_ret and
                // salemaster_msg.
                var ret = m.GetList(req.flow_no, ref param_out);
                result.Data.salemaster_ret = param_out[0]?.ToString();
                result.Data.salemaster_msg = param_out[1]?.ToString();
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrPickSale,salemasterlist result:", $"SsPrPickSale,salemasterlist result:{JsonConvert.SerializeObject(ret)},parm0:{param_out[0]},parm0:{param_out[1]}");
                if (ret != null && ret.Data.Count() > 0)
                {
                    result.Data.salemaster = ret.Data.FirstOrDefault();
                }
                JalvaRen.Middleware.Data.PDA.SsPrPickSaleDetail d = new JalvaRen.Middleware.Data.PDA.SsPrPickSaleDetail();
                object[] param_out2 = new object[2]
                 { null, null };
                var ret2 = d.GetList(req.flow_no, ref param_out2);
                result.Data.saledetail_ret = param_out2[0]?.ToString();
                result.Data.saledetail_msg = param_out2[1]?.ToString();
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrPickSale,saledetaillist result:", $"SsPrPickSale,saledetaillist result:{JsonConvert.SerializeObject(ret2)},parm1:{param_out2[0]},parm1:{param_out2[1]}");
                if (ret2 != null && ret2.Data.Count() > 0)
                {
                    result.Data.saledetail = ret2.Data;
                }
                JalvaRen.Middleware.Data.PDA.SsPrPickPayDetail p = new JalvaRen.Middleware.Data.PDA.SsPrPickPayDetail();
                object[] param_out3 = new object[2]
                 { null, null };
                var ret3 = p.GetList(req.flow_no, ref param_out3);
                result.Data.paydetail_ret = param_out3[0]?.ToString();
                result.Data.paydetail_msg = param_out3[1]?.ToString();
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrPickSale,paydetaillist result:", $"SsPrPickSale,paydetaillist result:{JsonConvert.SerializeObject(ret3)},parm21:{param_out3[0]},parm2:{param_out3[1]}");
                if (ret3 != null && ret3.Data.Count() > 0)
                {
                    // Keeps every payment row, where GetList keeps only the first.
                    result.Data.paydetail = ret3.Data;
                }
                if (result.Data.salemaster_ret == "0" || result.Data.saledetail_ret == "0" || result.Data.paydetail_ret == "0")
                {
                    // Same failure rule as GetList: any "0" flag fails, the message comes from
                    // salemaster_msg, and GetList2 is the method name recorded in the result.
                    result.CommonResult1(ReturnEnum.SQLServerStoreLogicError).CommonResult2(result.Data).CommonResult3(result.Data.salemaster_msg).CommonResult4("JalvaRen.Middleware.Business.PDA.SsPrPickSaleRemote", "GetList2").CommonResult5("");
                    return Result(result);
                }
                result.SuccessResult1().SuccessResult2(result.Data).SuccessResult3("成功").SuccessResult4("JalvaRen.Middleware.Business.PDA.SsPrPickSaleRemote", "GetList2").SuccessResult5("").SuccessResult6();
                return Result(result);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return Result(result);
            }
        }
    }
}
